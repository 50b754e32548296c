// Stand-in for a card reader's inserted smart card (an eGK or eHBA is a device that cannot be had here).
// The card is a folder:
//   ATR                 the ATR as hex text; the card counts as inserted only while this file exists
//   <AID>/              one folder per application, selected by SELECT with its AID (hex)
//   <AID>/<FID>.<SFI>   a transparent EF (raw bytes), e.g. D27600000102/D001.01 = EF.PD
//   <AID>/PIN.<ref>     a password: lines pin=, retries=, max=, puk=, pukretries= (written back on change)
//   <AID>/PRK.<ref>.xml an RSA private key (.NET XML) used by PSO COMPUTE DIGITAL SIGNATURE
// It answers SELECT (by AID), READ BINARY (SFI / offset), GET PIN STATUS, VERIFY, CHANGE REFERENCE DATA,
// RESET RETRY COUNTER, MSE SET and PSO COMPUTE DIGITAL SIGNATURE (signPKCS1_V1_5 over a SHA-256 DigestInfo).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace SoftwareCardReader
{
    public class SoftwareCard
    {
        private static readonly byte[] Sha256DigestInfo = { 0x30, 0x31, 0x30, 0x0D, 0x06, 0x09, 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01, 0x05, 0x00, 0x04, 0x20 };

        private readonly string folder;
        private string df;
        private string ef;
        private byte keyRef;
        private readonly HashSet<string> verified = new HashSet<string>();

        private SoftwareCard(string folder) { this.folder = folder; }

        /// <summary>The card in the reader folder, or null when no card is inserted.</summary>
        public static SoftwareCard Open(string readerFolder)
        {
            return IsInserted(readerFolder) ? new SoftwareCard(readerFolder) : null;
        }

        public static bool IsInserted(string readerFolder) => File.Exists(Path.Combine(readerFolder, "ATR"));

        public byte[] Atr => Hex(File.ReadAllText(Path.Combine(folder, "ATR")));

        public void Reset()
        {
            df = null;
            ef = null;
            keyRef = 0;
            verified.Clear();
        }

        public byte[] Transmit(byte[] apdu)
        {
            byte cla = apdu[0], ins = apdu[1], p1 = apdu[2], p2 = apdu[3];
            byte[] data = new byte[0];
            int le = -1;
            if (apdu.Length == 5) le = apdu[4] == 0 ? 256 : apdu[4];
            else if (apdu.Length > 5)
            {
                data = apdu.Skip(5).Take(apdu[4]).ToArray();
                if (apdu.Length > 5 + apdu[4]) le = apdu[5 + apdu[4]] == 0 ? 256 : apdu[5 + apdu[4]];
            }

            if (ins == 0xA4) return Select(p1, data);
            if (ins == 0xB0) return ReadBinary(p1, p2, le);
            if (ins == 0x20 && cla == 0x80) return PinStatus(p2);
            if (ins == 0x20) return Verify(p2, data);
            if (ins == 0x24) return ChangeReferenceData(p2, data);
            if (ins == 0x2C) return ResetRetryCounter(p1, p2, data);
            if (ins == 0x22) return ManageSecurityEnvironment(data);
            if (ins == 0x2A && p1 == 0x9E && p2 == 0x9A) return ComputeDigitalSignature(data);
            return Sw(0x6D00);
        }

        private byte[] Select(byte p1, byte[] aid)
        {
            var path = Path.Combine(folder, BitConverter.ToString(aid).Replace("-", ""));
            if (p1 != 0x04 || !Directory.Exists(path)) return Sw(0x6A82);
            if (df != path) verified.Clear();
            df = path;
            ef = null;
            return Sw(0x9000);
        }

        private byte[] ReadBinary(byte p1, byte p2, int le)
        {
            int offset;
            if ((p1 & 0x80) != 0)
            {
                if (df == null) return Sw(0x6A82);
                ef = Directory.GetFiles(df, "*." + (p1 & 0x1F).ToString("X2")).FirstOrDefault();
                if (ef == null) return Sw(0x6A82);
                offset = p2;
            }
            else
            {
                if (ef == null) return Sw(0x6986);
                offset = (p1 << 8) | p2;
            }
            var content = File.ReadAllBytes(ef);
            if (offset > content.Length) return Sw(0x6B00);
            var part = content.Skip(offset).Take(le < 0 ? 256 : le).ToArray();
            return Concat(part, Sw(part.Length < le ? 0x6282 : 0x9000));
        }

        private byte[] PinStatus(byte p2)
        {
            var pin = LoadPin(p2);
            if (pin == null) return Sw(0x6A88);
            if (int.Parse(pin["retries"]) == 0) return Sw(0x6983);
            return verified.Contains(PinKey(p2)) ? Sw(0x9000) : Sw(0x63C0 | int.Parse(pin["retries"]));
        }

        private byte[] Verify(byte p2, byte[] data)
        {
            var pin = LoadPin(p2);
            if (pin == null) return Sw(0x6A88);
            var sw = Check(p2, pin, "pin", "retries", Format2(data));
            if (sw == 0x9000) verified.Add(PinKey(p2));
            return Sw(sw);
        }

        private byte[] ChangeReferenceData(byte p2, byte[] data)
        {
            var pin = LoadPin(p2);
            if (pin == null) return Sw(0x6A88);
            if (data.Length != 16) return Sw(0x6A80);
            var sw = Check(p2, pin, "pin", "retries", Format2(data.Take(8).ToArray()));
            if (sw == 0x9000)
            {
                pin["pin"] = Format2(data.Skip(8).ToArray());
                SavePin(p2, pin);
            }
            return Sw(sw);
        }

        private byte[] ResetRetryCounter(byte p1, byte p2, byte[] data)
        {
            var pin = LoadPin(p2);
            if (pin == null) return Sw(0x6A88);
            var sw = Check(p2, pin, "puk", "pukretries", Format2(data.Take(8).ToArray()));
            if (sw != 0x9000) return Sw(sw);
            // The PUK may be used only a limited number of times: each use counts down.
            pin["pukretries"] = (int.Parse(pin["pukretries"]) - 1).ToString();
            pin["retries"] = pin["max"];
            if (p1 == 0x00) pin["pin"] = Format2(data.Skip(8).ToArray());
            SavePin(p2, pin);
            return Sw(0x9000);
        }

        private byte[] ManageSecurityEnvironment(byte[] data)
        {
            // Tag 84 carries the key reference (DF-specific, bit 8 set); only signPKCS1_V1_5 ('80 01 02') is offered.
            int i = Array.IndexOf(data, (byte)0x84);
            if (i < 0 || i + 2 >= data.Length || df == null || !File.Exists(KeyPath(data[i + 2]))) return Sw(0x6A88);
            keyRef = data[i + 2];
            return Sw(0x9000);
        }

        private byte[] ComputeDigitalSignature(byte[] digestInfo)
        {
            if (keyRef == 0) return Sw(0x6985);
            if (!verified.Any(x => x.StartsWith(df + "|"))) return Sw(0x6982);
            if (digestInfo.Length != Sha256DigestInfo.Length + 32 || !digestInfo.Take(Sha256DigestInfo.Length).SequenceEqual(Sha256DigestInfo)) return Sw(0x6A80);
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(File.ReadAllText(KeyPath(keyRef)));
                var signature = rsa.SignHash(digestInfo.Skip(Sha256DigestInfo.Length).ToArray(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                // One signature per PIN entry (SSEC 1): the PIN's security status ends here.
                verified.RemoveWhere(x => x.StartsWith(df + "|"));
                return Concat(signature, Sw(0x9000));
            }
        }

        private int Check(byte p2, Dictionary<string, string> pin, string secret, string counter, string given)
        {
            int retries = int.Parse(pin[counter]);
            if (retries == 0) return 0x6983;
            if (given == null) return 0x6A80;
            if (given == pin[secret])
            {
                if (counter == "retries") pin[counter] = pin["max"];
                SavePin(p2, pin);
                return 0x9000;
            }
            pin[counter] = (--retries).ToString();
            SavePin(p2, pin);
            return 0x63C0 | retries;
        }

        // Format-2 PIN block: '2' | length, the digits as nibbles, padded with 'F' to 8 bytes.
        private static string Format2(byte[] block)
        {
            if (block.Length != 8 || (block[0] >> 4) != 2) return null;
            int length = block[0] & 0x0F;
            var nibbles = BitConverter.ToString(block.Skip(1).ToArray()).Replace("-", "");
            return length < 4 || length > 12 ? null : nibbles.Substring(0, length);
        }

        private string PinKey(byte p2) => df + "|" + p2.ToString("X2");
        private string PinPath(byte p2) => df == null ? null : Path.Combine(df, "PIN." + (p2 & 0x1F).ToString("X2"));
        private string KeyPath(byte reference) => Path.Combine(df, "PRK." + (reference & 0x1F).ToString("X2") + ".xml");

        private Dictionary<string, string> LoadPin(byte p2)
        {
            var path = PinPath(p2);
            if (path == null || !File.Exists(path)) return null;
            return File.ReadAllLines(path).Where(l => l.Contains("=")).ToDictionary(l => l.Split('=')[0].Trim(), l => l.Split('=')[1].Trim());
        }

        private void SavePin(byte p2, Dictionary<string, string> pin) => File.WriteAllLines(PinPath(p2), pin.Select(x => x.Key + "=" + x.Value));

        private static byte[] Sw(int sw) => new[] { (byte)(sw >> 8), (byte)sw };

        private static byte[] Concat(byte[] a, byte[] b) => a.Concat(b).ToArray();

        private static byte[] Hex(string hex)
        {
            hex = new string(hex.Where(Uri.IsHexDigit).ToArray());
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
