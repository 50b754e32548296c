using System.IO;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509;
using Telvenor.Core.Service;

namespace Telvenor.Core.Security.Service
{
    /// <summary>
    /// Makes a detached CMS signature (PKCS#7, as a PDF signature holds it) over the given data: signed attributes
    /// with the SHA-256 digest, signed through the factory, and the signer certificate.
    /// </summary>
    public class CmsSignService : ISignService
    {
        private readonly SignaturFactoryService signaturFactory;
        private readonly X509Certificate certificate;

        public CmsSignService(SignaturFactoryService signaturFactory, byte[] certData)
        {
            this.signaturFactory = signaturFactory;
            certificate = new X509CertificateParser().ReadCertificate(certData);
        }

        public byte[] Sign(Stream data)
        {
            var content = new MemoryStream();
            // Read to the end without Position: ranged PDF streams do not support it.
            var buffer = new byte[81920];
            int read;
            while ((read = data.Read(buffer, 0, buffer.Length)) > 0) content.Write(buffer, 0, read);

            var generator = new CmsSignedDataGenerator();
            generator.AddSignerInfoGenerator(new SignerInfoGeneratorBuilder().Build(signaturFactory, certificate));
            generator.AddCertificate(certificate);
            return generator.Generate(new CmsProcessableByteArray(content.ToArray()), false).GetEncoded();
        }
    }
}
