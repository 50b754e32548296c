using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages
{
    /// <summary>
    /// Interface für den Zugriff auf die allgemeinen Elemente einer Nachricht
    /// </summary>
    public interface IMessageValueAccess
    {
        /// <summary>
        /// Betreff
        /// </summary>
        string Subject { get; }

        /// <summary>
        /// Dienstkennung
        /// </summary>
        string Dienstkennung { get; }

        /// <summary>
        /// Absendersystem
        /// </summary>
        string SenderSystem { get; }

        /// <summary>
        /// Originale Nachricht-ID. Bei IDN leer.
        /// </summary>
        string OriginalMessageId { get; }

        /// <summary>
        /// In Antwort auf. Bei IDN/IDC leer.
        /// </summary>
        string InReplyTo { get; }

        /// <summary>
        /// Anhänge
        /// </summary>
        List<IAttachmentValueAccess> Attachments { get; }


        /// <summary>
        /// Liste der Empfänger.
        /// </summary>
        List<string> To { get; }
    }
}
