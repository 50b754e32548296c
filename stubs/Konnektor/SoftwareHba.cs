// The software HBA of the Konnektor stand-in: an RSA key and a self-signed certificate made at
// start for tests (a real HBA holds its QES key on the card). PDFs are signed as PAdES
// (ETSI.CAdES.detached) by PDFsharp with a CMS signature from BouncyCastle.
using System;
using System.IO;
using System.Threading.Tasks;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace Konnektor
{
    /// <summary>
    /// Implements PDFsharp's IDigitalSigner with a key pair and self-signed certificate made in the
    /// constructor. SignPdf has PDFsharp add an invisible signature, and PDFsharp calls
    /// GetSignatureAsync for a detached CMS over the streamed bytes, reserving the size that
    /// GetSignatureSizeAsync reports.
    /// </summary>
    public class SoftwareHba : IDigitalSigner
    {
        private readonly AsymmetricCipherKeyPair key;

        public SoftwareHba(string holderName)
        {
            HolderName = holderName;
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            key = generator.GenerateKeyPair();

            var name = new X509Name($"CN={holderName}, O=Software-HBA (Test), C=DE");
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddYears(5));
            builder.SetPublicKey(key.Public);
            Certificate = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", key.Private));
        }

        public string HolderName { get; }

        public X509Certificate Certificate { get; }

        public string CertificateName => HolderName;

        public byte[] SignPdf(byte[] pdf)
        {
            using (var input = new MemoryStream(pdf))
            using (var document = PdfReader.Open(input, PdfDocumentOpenMode.Modify))
            using (var output = new MemoryStream())
            {
                DigitalSignatureHandler.ForDocument(document, this, new DigitalSignatureOptions
                {
                    Reason = "Qualifizierte elektronische Signatur",
                    Location = "Konnektor stand-in",
                    AppName = "Konnektor stand-in",
                    Rectangle = new XRect(0, 0, 0, 0),
                    AppearanceHandler = new NoAppearance()
                });
                document.Save(output);
                return output.ToArray();
            }
        }

        public Task<byte[]> GetSignatureAsync(Stream stream)
        {
            byte[] content;
            using (var copy = new MemoryStream())
            {
                // Stream.CopyTo asks for Position, which PDFsharp's RangedStream refuses.
                stream.Position = 0; // PDFsharp hands it over at the end of the written file
                var buffer = new byte[81920];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) copy.Write(buffer, 0, read);
                content = copy.ToArray();
            }

            var generator = new CmsSignedDataGenerator();
            generator.AddSigner(key.Private, Certificate, CmsSignedGenerator.DigestSha256);
            generator.AddCertificate(Certificate);
            var signed = generator.Generate(new CmsProcessableByteArray(content), false);
            return Task.FromResult(signed.GetEncoded());
        }

        public Task<int> GetSignatureSizeAsync() => Task.FromResult(8192);

        private class NoAppearance : IAnnotationAppearanceHandler
        {
            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
            }
        }
    }
}
