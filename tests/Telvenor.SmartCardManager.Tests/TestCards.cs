/*
 * Builds software cards as folders under one root. Each reader is a subfolder with a random
 * suffix, holding an ATR file and an application folder whose files carry the card data. The
 * static constructor clears the root and points SOFTWARE_CARD_READERS at it before any card is
 * written. eGK data is gzipped and framed with big-endian length and offset words, and every eHBA
 * shares one generated RSA key and certificate.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Telvenor.SmartCardManager.Tests
{
    /// <summary>
    /// Writes software cards (see stubs/SoftwareCardReader) into reader folders under one root that the PCSC
    /// stand-in finds through SOFTWARE_CARD_READERS. Key and certificate are made here, for tests only.
    /// </summary>
    internal static class TestCards
    {
        public const string Pin = "123456";
        public const string Puk = "12345678";
        public static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "software-card-readers");

        /// <summary>
        /// Lazy, so the 2048-bit key is made once, on the first Ehba call; ToXmlString(true) keeps
        /// the private parameters for the card's key file.
        /// </summary>
        private static readonly Lazy<(string key, byte[] cert)> QesKey = new Lazy<(string, byte[])>(() =>
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                var keys = DotNetUtilities.GetRsaKeyPair(rsa);
                var generator = new X509V3CertificateGenerator();
                generator.SetSerialNumber(BigInteger.One);
                generator.SetIssuerDN(new X509Name("CN=Test HBA-qCA"));
                generator.SetSubjectDN(new X509Name("CN=Dr. Test Arzt"));
                // Starting a day back keeps the current time inside the validity period.
                generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
                generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
                generator.SetPublicKey(keys.Public);
                var cert = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private));
                return (rsa.ToXmlString(true), cert.GetEncoded());
            }
        });

        /// <summary>
        /// Runs before TestCards is first used, so the variable is set and folders of earlier runs
        /// are gone before any reader folder is made.
        /// </summary>
        static TestCards()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("SOFTWARE_CARD_READERS", Root);
        }

        public static string EmptyReader()
        {
            // The suffix keeps reader names unique across tests; a folder without an ATR file
            // stands for an empty reader.
            var name = "Leerer Leser " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(Path.Combine(Root, name));
            return name;
        }

        /// <summary>
        /// D001.01 is a two-byte length followed by the gzipped PD. D002.02 starts with four words:
        /// the first and last byte offsets of VD and of GVD, counted from the file start, past the
        /// 8-byte header. Example: a 100-byte vdZ and a 60-byte gvdZ give 8, 107, 108 and 167.
        /// </summary>
        public static string Egk(string pd, string vd, string gvd)
        {
            var name = "Software eGK " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var hca = Directory.CreateDirectory(Path.Combine(Root, name, "D27600000102")).FullName;
            File.WriteAllText(Path.Combine(Root, name, "ATR"), "3BD396FF81B1FE451F078081052D");
            byte[] pdZ = Gzip(pd), vdZ = Gzip(vd), gvdZ = Gzip(gvd);
            File.WriteAllBytes(Path.Combine(hca, "D001.01"), Word(pdZ.Length).Concat(pdZ).ToArray());
            int vdStart = 8, gvdStart = 8 + vdZ.Length;
            var offsets = Word(vdStart).Concat(Word(gvdStart - 1)).Concat(Word(gvdStart)).Concat(Word(gvdStart + gvdZ.Length - 1));
            File.WriteAllBytes(Path.Combine(hca, "D002.02"), offsets.Concat(vdZ).Concat(gvdZ).ToArray());
            return name;
        }

        public static string Ehba()
        {
            var name = "Software eHBA " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var qes = Directory.CreateDirectory(Path.Combine(Root, name, "D27600006601")).FullName;
            File.WriteAllText(Path.Combine(Root, name, "ATR"), "3BD497FF81B1FE451F078081052D04");
            File.WriteAllBytes(Path.Combine(qes, "C000.10"), QesKey.Value.cert);
            File.WriteAllText(Path.Combine(qes, "PRK.04.xml"), QesKey.Value.key);
            // One key=value per line: the PIN with three tries, and the PUK with ten.
            File.WriteAllLines(Path.Combine(qes, "PIN.01"), new[] { "pin=" + Pin, "retries=3", "max=3", "puk=" + Puk, "pukretries=10" });
            return name;
        }

        /// <summary>
        /// Big-endian 16-bit word; only the low 16 bits are kept, so values must stay below 65536.
        /// </summary>
        private static byte[] Word(int value) => new[] { (byte)(value >> 8), (byte)value };

        private static byte[] Gzip(string xml)
        {
            using (var output = new MemoryStream())
            {
                // The gzip stream is disposed before ToArray so that its trailer is written into
                // output.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(xml);
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }
    }
}
