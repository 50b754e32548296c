/*
 * Non-generic message creator that turns a Message into MIME bytes and parses MIME bytes back into
 * a Message.
 */
using com.telvenor.KVConnectClient.Messages;

namespace com.telvenor.KVConnectClient.Mime
{
    /// <summary>
    /// Generische Basisinterface ohne Typisierung.
    /// </summary>
    public interface IBaseMessageCreateor
    {
        byte[] CreateMimeMessage(Message message);

        Message CreateMessage(byte[] mimeMessage);
    }
}
