/*
 * Converts between Message objects and MIME bytes, adds or removes signing and encryption on those
 * bytes, and reports whether bytes are signed or encrypted.
 */
using com.telvenor.KVConnectClient.Messages;

namespace com.telvenor.KVConnectClient.Mime
{
    /// <summary>
    /// Interface für die Fabrik für Aufbau von Mime.
    /// </summary>
    public interface IMimeFactory
    {
        byte[] CreateMimeMessage(Message message);

        Message CreateMessage(byte[] mimeMessage);

        byte[] Sign(byte[] mimeMessage);

        bool IsSigned(byte[] mimeMessage);

        byte[] Unsign(byte[] mimeMessage);

        byte[] Encrypt(byte[] mimeMessage);

        bool IsEncrypted(byte[] mimeMessage);

        byte[] Decrypt(byte[] mimeMessage);
    }
}
