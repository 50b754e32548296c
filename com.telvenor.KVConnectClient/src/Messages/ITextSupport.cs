namespace com.telvenor.KVConnectClient.Messages
{
    /// <summary>
    /// Interface für Nachrichten, die einen Text haben.
    /// </summary>
    public interface ITextSupport
    {
        /// <summary>
        /// Text der Nachricht für Text/Plain-Part in der MIME-Nachricht
        /// </summary>
        string Text { get; set; }
    }
}
