using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zenlabex.Core.Cryptography
{
    /// <summary>
    /// Provides cryptography utility for symmertic encryption.
    /// </summary>
    public static class CryptographyUtility
    {
        /// <summary>
        /// Symmetric key.
        /// </summary>
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_32_BYTES_LONG_00");

        /// <summary>
        /// Symmetric vector.
        /// </summary>
        private static readonly byte[] Vector = Encoding.UTF8.GetBytes("IV_PLACEHOLDER16");

        /// <summary>
        /// Encrypts plain text.
        /// </summary>
        /// <param name="plainText">Plain text.</param>
        /// <returns>Encrypted byte array.</returns>
        public static byte[] Encrypt(string plainText)
        {
            // AES requires a 16, 24 or 32 byte key and a 16 byte vector. Encrypt and Decrypt must
            // share both to round-trip.
            using var aesAlg = Aes.Create();
            using ICryptoTransform encryptor = aesAlg.CreateEncryptor(Key, Vector);
            using var msEncrypt = new MemoryStream();
            using var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            // Closing the writer flushes through the CryptoStream and writes the final padded
            // block. ToArray must come after this block, or the output is cut short.
            using(var swEncrypt = new StreamWriter(csEncrypt)) {
                swEncrypt.Write(plainText);
            }

            return msEncrypt.ToArray();
        }

        /// <summary>
        /// Decrypts encrypted byte array.
        /// </summary>
        /// <param name="cryptedText">Crypted text as byte array.</param>
        /// <returns>Decrypted text.</returns>
        public static string Decrypt(byte[] cryptedText)
        {
            using var aesAlg = Aes.Create();
            using ICryptoTransform decryptor = aesAlg.CreateDecryptor(Key, Vector);
            using var msDecrypt = new MemoryStream();
            // Throws on null input.
            msDecrypt.Write(cryptedText, 0, cryptedText.Length);
            // Writing leaves the position at the end; without the rewind the CryptoStream would
            // read nothing.
            msDecrypt.Position = 0;
            using var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
            using var srDecrypt = new StreamReader(csDecrypt);
            return srDecrypt.ReadToEnd();
        }
    }
}
