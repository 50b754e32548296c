namespace com.telvenor.KVConnectClient.Messages.Attachments
{
    /// <summary>
    /// Interface für den Zugriff auf den Wert eines Attachments
    /// </summary>
    public interface IAttachmentValueAccess
    {
        /// <summary>
        /// Contenttype.
        /// </summary>
        string ContentType { get; }

        /// <summary>
        /// Contentbeschreibung.
        /// </summary>
        string ContentDescription { get; }
    }
}
