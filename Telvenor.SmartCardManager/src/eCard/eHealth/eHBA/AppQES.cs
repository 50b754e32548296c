using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Telvenor.Core.Service;
using Telvenor.SmartCardManager.Exceptions;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA.Responses;

namespace Telvenor.SmartCardManager.eCard.eHealth.eHBA
{
    /// <summary>
    /// The QES application of an eHBA (DF.QES, gemSpec_HBA_ObjSys): PIN.QES (password 01 in DF.QES), the
    /// certificate EF.C.HP.QES.R2048 (SFI 10) and the signing key PrK.HP.QES.R2048 (key 04), used with
    /// signPKCS1_V1_5 over a SHA-256 DigestInfo. Signing verifies Pin first, since every QES needs its PIN entry.
    /// </summary>
    public class AppQES : ISCApp, ISignaturService
    {
        private const byte PinQes = 0x81;
        private const byte PrkQes = 0x84;
        private const byte SignPkcs1V15 = 0x02;
        private const int CertificateSfi = 0x10;
        private const int PinRetries = 3;
        private static readonly byte[] Sha256DigestInfo = { 0x30, 0x31, 0x30, 0x0D, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 };

        private readonly ISmartCardManager reader;

        public AppQES(ISmartCardManager reader)
        {
            this.reader = reader;
        }

        /// <summary>The PIN that signing verifies.</summary>
        public string Pin { get; set; }

        public string AlgorithmName => "SHA256withRSA";

        /// <summary>
        /// GET PIN STATUS first, so a blocked PIN is reported without a VERIFY; then VERIFY. A right PIN resets
        /// the counter to its start value.
        /// </summary>
        public PinStatusResponse CheckPin(string pin)
        {
            var block = CardCommands.Format2PinBlock(pin);
            CardCommands.SelectOrThrow(reader, CardTypes.AidQES);
            var status = reader.SendAPDU(new byte[] { 0x80, 0x20, 0x00, PinQes }, null, -1);
            if (status.SW == 0x6983)
            {
                return new PinStatusResponse { Correct = false, TryCounter = 0 };
            }
            var result = reader.SendAPDU(new byte[] { 0x00, 0x20, 0x00, PinQes }, block, -1);
            if (result.IsSuccess)
            {
                return new PinStatusResponse { Correct = true, TryCounter = PinRetries };
            }
            if ((result.SW & 0xFFF0) == 0x63C0 || result.SW == 0x6983)
            {
                return new PinStatusResponse { Correct = false, TryCounter = result.SW == 0x6983 ? 0 : result.SW & 0x0F };
            }
            throw new SmartcardException($"VERIFY: {result.SW:X4}");
        }

        /// <summary>CHANGE REFERENCE DATA with the old and the new PIN.</summary>
        public void ChangePin(string oldPin, string newPin)
        {
            var data = CardCommands.Format2PinBlock(oldPin).Concat(CardCommands.Format2PinBlock(newPin)).ToArray();
            CardCommands.SelectOrThrow(reader, CardTypes.AidQES);
            Check(reader.SendAPDU(new byte[] { 0x00, 0x24, 0x00, PinQes }, data, -1), "CHANGE REFERENCE DATA");
        }

        /// <summary>RESET RETRY COUNTER with the PUK only (P1 = 01): the PIN stays, its counter is reset.</summary>
        public void ResetRetryCounter(string puk)
        {
            var block = CardCommands.Format2PinBlock(puk);
            CardCommands.SelectOrThrow(reader, CardTypes.AidQES);
            Check(reader.SendAPDU(new byte[] { 0x00, 0x2C, 0x01, PinQes }, block, -1), "RESET RETRY COUNTER");
        }

        /// <summary>The QES certificate (DER), read from EF.C.HP.QES.R2048.</summary>
        public byte[] Certificate
        {
            get
            {
                CardCommands.SelectOrThrow(reader, CardTypes.AidQES);
                var head = CardCommands.ReadBinary(reader, CertificateSfi, 0, 4);
                // DER SEQUENCE: 30 82 hh ll (or 30 81 ll / 30 ll) gives the whole length.
                int length = head[1] == 0x82 ? 4 + ((head[2] << 8) | head[3]) : head[1] == 0x81 ? 3 + head[2] : 2 + head[1];
                return CardCommands.ReadBinary(reader, 0, 0, length);
            }
        }

        /// <summary>
        /// Hashes data with SHA-256 and has the card sign it: VERIFY Pin, MSE SET (key PrK.HP.QES, signPKCS1_V1_5),
        /// PSO COMPUTE DIGITAL SIGNATURE with the DigestInfo.
        /// </summary>
        public byte[] GenerateSignature(Stream data)
        {
            byte[] hash;
            using (var sha = SHA256.Create())
            {
                hash = sha.ComputeHash(data);
            }
            var block = CardCommands.Format2PinBlock(Pin);
            CardCommands.SelectOrThrow(reader, CardTypes.AidQES);
            Check(reader.SendAPDU(new byte[] { 0x00, 0x20, 0x00, PinQes }, block, -1), "VERIFY");
            Check(reader.SendAPDU(new byte[] { 0x00, 0x22, 0x41, 0xB6 }, new byte[] { 0x84, 0x01, PrkQes, 0x80, 0x01, SignPkcs1V15 }, -1), "MSE SET");
            var signature = reader.GetBuffer(Utils.APDUCommandUtils.BuildAPDU(new byte[] { 0x00, 0x2A, 0x9E, 0x9A }, Sha256DigestInfo.Concat(hash).ToArray(), 0));
            Check(signature, "PSO COMPUTE DIGITAL SIGNATURE");
            return signature.Data;
        }

        /// <summary>Checks a signature from GenerateSignature against the card's certificate.</summary>
        public bool VerifySignature(byte[] signature, Stream data)
        {
            using (var rsa = new X509Certificate2(Certificate).GetRSAPublicKey())
            {
                return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        private static void Check(TransmitResult result, string command)
        {
            if (!result.IsSuccess)
            {
                throw new SmartcardException($"{command}: {result.SW:X4}");
            }
        }
    }
}
