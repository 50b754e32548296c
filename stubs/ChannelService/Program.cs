// Stand-in for the CGM CHANNEL service (see ChannelServer.cs). Start: mono ChannelService.exe [port];
// the port comes from the setting Port otherwise. The service speaks HTTPS, because the plugin's
// binding requires it: the certificate for 127.0.0.1 is made once (channel.pfx, channel.pem in
// the setting CertificateFolder) and handed to Mono's trust store of the user with
// "cert-sync --user channel.pem", so that clients of this user accept it.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace ChannelService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            var port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(settings["Port"] ?? "8097");
            var folder = string.IsNullOrEmpty(settings["CertificateFolder"])
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ChannelService")
                : settings["CertificateFolder"];
            var certificate = LoadOrCreateCertificate(folder);
            Trust(Path.Combine(folder, "channel.pem"));
            using (var server = new ChannelServer(port, certificate, (settings["Accounts"] ?? "").Split(';'), (settings["Tests"] ?? "").Split(';'), settings["LaboratoryId"] ?? "", settings["LaboratoryName"] ?? ""))
            {
                server.Start();
                Console.WriteLine($"CGM CHANNEL stand-in: https://127.0.0.1:{port}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private static void Trust(string pemFile)
        {
            try
            {
                using (var process = Process.Start(new ProcessStartInfo("cert-sync", $"--quiet --user \"{pemFile}\"") { UseShellExecute = false }))
                {
                    process.WaitForExit();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine($"cert-sync --user {pemFile} failed ({exception.Message}); clients must trust that certificate.");
            }
        }

        /// <summary>
        /// The certificate (with key) for CN=127.0.0.1 in folder\channel.pfx, made with a new RSA key
        /// on first use; folder\channel.pem holds the certificate alone.
        /// </summary>
        public static X509Certificate2 LoadOrCreateCertificate(string folder)
        {
            var pfxFile = Path.Combine(folder, "channel.pfx");
            if (!File.Exists(pfxFile))
            {
                Directory.CreateDirectory(folder);
                var random = new SecureRandom();
                var generator = new RsaKeyPairGenerator();
                generator.Init(new KeyGenerationParameters(random, 2048));
                var key = generator.GenerateKeyPair();
                var name = new X509Name("CN=127.0.0.1, O=CGM CHANNEL (Stand-in)");
                var builder = new X509V3CertificateGenerator();
                builder.SetSerialNumber(BigInteger.ProbablePrime(120, random));
                builder.SetIssuerDN(name);
                builder.SetSubjectDN(name);
                builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
                builder.SetNotAfter(DateTime.UtcNow.AddYears(5));
                builder.SetPublicKey(key.Public);
                builder.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.IPAddress, "127.0.0.1")));
                var certificate = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", key.Private));

                // 3DES for key and certificate: Mono's BoringSSL reads no RC2 or AES PKCS#12.
                var store = new Pkcs12StoreBuilder().SetKeyAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc)
                    .SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
                var entry = new X509CertificateEntry(certificate);
                store.SetKeyEntry("channel", new AsymmetricKeyEntry(key.Private), new[] { entry });
                using (var stream = File.Create(pfxFile))
                {
                    store.Save(stream, "channel".ToCharArray(), random);
                }
                using (var writer = new StreamWriter(Path.Combine(folder, "channel.pem")))
                {
                    new PemWriter(writer).WriteObject(certificate);
                }
            }
            return new X509Certificate2(pfxFile, "channel", X509KeyStorageFlags.Exportable);
        }
    }
}
