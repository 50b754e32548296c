using com.telvenor.KVConnectClient.Messages;

namespace com.telvenor.KVConnectClient.Mime
{
    /// <summary>
    /// Interface von dem Implementierungen für Bau einer konkreten KVC-Mime-Nachrichten implementiert werden.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IMessageCreator<T>: IBaseMessageCreateor  where T : Message
    {
        byte[] CreateMimeMessage(T message);

        /// <summary>
        /// new hides the base CreateMessage so the typed interface returns T. Implementations must
        /// still provide the untyped variant.
        /// </summary>
        new T CreateMessage(byte[] mimeMessage);
    }
}
