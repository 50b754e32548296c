/*
 * Encrypts and decrypts strings with a passphrase. PasswordDeriveBytes stretches the passphrase to
 * a 256-bit key without salt, and Rijndael in CBC mode runs with the fixed initVectorBytes. Text
 * from Encrypt is Base64 and decrypts only with the same passphrase, because both methods derive
 * the key the same way.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public static class StringCipher
    {
        // Key size in bits.
        private const int keysize = 256;


        public static string Encrypt(string plainText, string passPhrase)
        {
            // Text is UTF-8 encoded here and decoded the same way in Decrypt.
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (RijndaelManaged symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC })
                {
                    using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                                // FlushFinalBlock pads and writes the last block before the buffer
                                // is read. Example: 5 plain bytes become one 16-byte block, which
                                // is 24 Base64 characters.
                                cryptoStream.FlushFinalBlock();
                                byte[] cipherTextBytes = memoryStream.ToArray();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Text that is not Base64 throws FormatException here, before any key is derived.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (RijndaelManaged symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC })
                {
                    using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // Once padding is removed, the plaintext is never longer than the
                                // ciphertext, so a buffer of ciphertext length suffices. Only
                                // decryptedByteCount bytes become text.
                                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These 16 bytes form one 128-bit Rijndael block, as CBC needs. Because the IV and key
        /// derivation are fixed, the same text and passphrase always give the same ciphertext.
        /// </summary>
        static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("tu89geji340t89u2");
    }
}
