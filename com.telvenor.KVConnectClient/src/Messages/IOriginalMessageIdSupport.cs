namespace com.telvenor.KVConnectClient.Messages
{
    /// <summary>
    /// Interface für Nachrichten, die sich auf eine andere Nachricht beziehen.
    /// </summary>
    public interface IOriginalMessageIdSupport
    {
        /// <summary>
        /// Message-ID der originalen Nachricht.
        /// </summary>
        string OriginalMessageId { get; set; }
    }
}
