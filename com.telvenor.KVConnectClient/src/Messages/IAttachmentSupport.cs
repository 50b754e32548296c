using com.telvenor.KVConnectClient.Messages.Attachments;
using System.Collections.Generic;

namespace com.telvenor.KVConnectClient.Messages
{
    /// <summary>
    /// Interface für Nachricht, die Attachments haben.
    /// </summary>
    public interface IAttachmentSupport
    {
        /// <summary>
        /// Liste der Attachments
        /// </summary>
        List<Attachment> Attachments { get; }
    }
}
