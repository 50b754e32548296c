/*
 * Builds PKCS#10 certificate signing requests from a map of subject name attributes and a key
 * pair, and writes BouncyCastle objects as PEM text to a stream. The CSR is signed with the
 * private key and carries the public key.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace com.telvenor.KVConnectClient.Base
{
    public class X509Util
    {
        /// <summary>
        /// Erzeugen eines CSR
        /// </summary>
        /// <param name="nameInfos"></param>
        /// <param name="pair"></param>
        /// <param name="signAlg"></param>
        /// <returns></returns>
        public static Pkcs10CertificationRequest GenerateCSR(Dictionary<DerObjectIdentifier, string> nameInfos, AsymmetricCipherKeyPair pair, string signAlg)
        {
            // Two parallel lists keep each attribute and its value at the same index, which is how
            // X509Name pairs them. The order of the name parts follows the dictionary's
            // enumeration order.
            List<DerObjectIdentifier> namesList = new List<DerObjectIdentifier>();
            List<string> valuesList = new List<string>();

            foreach (KeyValuePair<DerObjectIdentifier, string> kvp in nameInfos)
            {
                namesList.Add(kvp.Key);
                valuesList.Add(kvp.Value);
            }

            X509Name subjectDN = new X509Name(namesList, valuesList);

            // signAlg is a name such as CryptoUtil.SHA256WITHRSA and must fit the key type of
            // pair.
            ISignatureFactory signatureFactory = new Asn1SignatureFactory(signAlg, pair.Private);
            // Passing null for the attributes means the request carries no extension request.
            Pkcs10CertificationRequest pkcs10CertificationRequest = new Pkcs10CertificationRequest(signatureFactory, subjectDN, pair.Public, null);
            
            return pkcs10CertificationRequest;


        }

        public static void SavePEM(Stream outputStream, object obj)
        {
            // The PEM text is rendered into a string first, then written to the stream as bytes.
            StringBuilder sb = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(sb))
            {
                PemWriter pemWriter = new PemWriter(stringWriter);
                pemWriter.WriteObject(obj);
                pemWriter.Writer.Flush();

                // PEM output is plain ASCII text. outputStream is flushed but not closed, so it
                // stays with the caller.
                var bytes = Encoding.ASCII.GetBytes(sb.ToString());
                outputStream.Write(bytes, 0, bytes.Length);
                outputStream.Flush();

            };
        }
    }
}
