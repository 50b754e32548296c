/*
 * Creates, saves and loads PKCS#12 key stores and generates RSA or DSA key pairs with
 * BouncyCastle. CreatePkcs12Store writes an empty store to disk at once, so the file exists before
 * any entry is added. LoadPkcs12Store reads an existing store from a stream. GenerateKeyPair picks
 * the generator from the algorithm name and turns any name other than RSA or DSA into an
 * exception.
 */
using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1;
using System.IO;
using Org.BouncyCastle.Security.Certificates;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto.Digests;

namespace com.telvenor.KVConnectClient.Base
{
    /// <summary>
    /// Utilities zum Erzeugen von Keypairs und Keystores
    /// </summary>
    public class CryptoUtil
    {
        public const string PKCS12 = "PKCS12";
        /// <summary>
        /// Compared by exact, case-sensitive string equality in GenerateKeyPair, so a lower-case
        /// "rsa" is not accepted.
        /// </summary>
        public const string ALGHORITM_RSA = "RSA";
        public const string ALGHORITM_DSA = "DSA";

        /// <summary>
        /// Signature algorithm name in BouncyCastle form, suitable as the signAlg argument of
        /// X509Util.GenerateCSR.
        /// </summary>
        public const string SHA256WITHRSA = "SHA256withRSA";

        /// <summary>
        /// Erstellung eines Store (PKCS12)
        /// </summary>
        /// <param name="keyStoreFileName"></param>
        /// <param name="ksPassword"></param>
        /// <returns></returns>
        public static Pkcs12Store CreatePkcs12Store(string keyStoreFileName, string ksPassword)
        {
            Pkcs12Store ks = new Pkcs12StoreBuilder().Build();            
            // FileMode.Create overwrites any existing file with this name.
            using (FileStream s = new FileStream(keyStoreFileName, FileMode.Create))
            {
                // ksPassword must not be null, since ToCharArray is called on it.
                ks.Save(s, ksPassword.ToCharArray(), new SecureRandom());
            }

            // The returned store is only in memory; entries added later reach the file only if the
            // store is saved again.
            return ks;
        }

        /// <summary>
        /// Laden eines Store (PKCS12)
        /// </summary>
        public static Pkcs12Store LoadPkcs12Store(Stream input, char[] password)
        {
            Pkcs12Store ks = new Pkcs12StoreBuilder().Build();
            // The caller keeps ownership of input; this method does not close it.
            ks.Load(input, password);
            return ks;
        }


        /// <summary>
        /// Erstellung von Keypair mit angegebenem Alghoritmus und Keysize (1024, 2048, 4096)
        /// </summary>
        /// <param name="alghoritm"></param>
        /// <param name="keysize"></param>
        /// <returns></returns>
        public static AsymmetricCipherKeyPair GenerateKeyPair(string alghoritm, int keysize)
        {
            // A null or empty algorithm name falls back to RSA.
            if(string.IsNullOrEmpty(alghoritm))
            {
                alghoritm = ALGHORITM_RSA;
            }

            if(alghoritm.Equals(ALGHORITM_RSA))
            {
                RsaKeyPairGenerator rsaKeyPairGenerator = new RsaKeyPairGenerator();
                // keysize is passed on unchecked, so 2048 yields a 2048-bit modulus.
                rsaKeyPairGenerator.Init(new KeyGenerationParameters(new SecureRandom(), keysize));

                AsymmetricCipherKeyPair keys = rsaKeyPairGenerator.GenerateKeyPair();

                return keys;
            } 
            
            if(alghoritm.Equals(ALGHORITM_DSA))
            {
                SecureRandom random = new SecureRandom();
                DsaParametersGenerator dsaParametersGenerator;
                // Above 1024 bits, parameters are generated with SHA-256 and a 256-bit subgroup,
                // so keysize 2048 gives L=2048, N=256; at 1024 or below the generator's default
                // digest and the short Init overload are used.
                if (keysize > 1024)
                {
                    dsaParametersGenerator = new DsaParametersGenerator(new Sha256Digest());
                    dsaParametersGenerator.Init(new DsaParameterGenerationParameters(keysize, 256, 80, random));
                }
                else
                {
                    dsaParametersGenerator = new DsaParametersGenerator();
                    dsaParametersGenerator.Init(keysize, 80, random);
                }
                DsaKeyPairGenerator rsaKeyPairGenerator = new DsaKeyPairGenerator();
                // The same SecureRandom instance serves both parameter and key generation.
                rsaKeyPairGenerator.Init(new DsaKeyGenerationParameters(random, dsaParametersGenerator.GenerateParameters()));

                AsymmetricCipherKeyPair keys = rsaKeyPairGenerator.GenerateKeyPair();

                return keys;
            } else
            {
                // Any other name, such as "EC", ends here with the name as the exception message.
                throw new NotImplementedException(alghoritm);
            }

        }

    }

}
