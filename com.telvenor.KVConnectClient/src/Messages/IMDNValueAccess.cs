namespace com.telvenor.KVConnectClient.Messages
{
    /// <summary>
    /// Interface für den Zugriff auf die Werte einer MDN.
    /// </summary>
    public interface IMDNValueAccess
    {
        /// <summary>
        /// Return-Path
        /// </summary>
        string ReturnPath { get; }

        /// <summary>
        /// Disposition-Notification-To
        /// </summary>
        string DispositionNotificationTo { get; }
    }
}
