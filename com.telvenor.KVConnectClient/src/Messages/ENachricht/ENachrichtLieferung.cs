/*
 * An eNachricht delivery message carrying body text and a list of attachments. The constructor
 * sets the subject and service identifier that ENachrichtLieferungValidator checks, and starts
 * with an empty list.
 */
using System.Collections.Generic;

using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.ENachricht
{
    /// <summary>
    /// Nachricht Liefung eNachricht
    /// </summary>
    public class ENachrichtLieferung : Message, ITextSupport, IAttachmentSupport
    {
        /// <summary>
        /// Anwendung
        /// </summary>
        public override string Anwendung => ENachrichtConstants.APPLICATON;

        public string Text { get; set; }

        /// <summary>
        /// Anhänge
        /// </summary>
        public List<Attachment> Anhaenge { get; set; }

        /// <summary>
        /// Returns the same list object as Anhaenge, so additions through either are seen by both.
        /// Replacing Anhaenge with null makes this null.
        /// </summary>
        public List<Attachment> Attachments => Anhaenge;
        /// <summary>
        /// Forwards reads and writes to the base property and exposes them under this type.
        /// </summary>
        public new bool RequestMDN { get => base.RequestMDN; set => base.RequestMDN = value; }

        //Konstruktor
        public ENachrichtLieferung()
        {
            Subject = ENachrichtConstants.SUBJECT_ENACHRICHT_LIEFERUNG;

            Dienstkennung = ENachrichtConstants.KVC_DK_ENACHRICHT_LIEFERUNG_V2_0;

			Anhaenge = new List<Attachment>();
		}
    }
}
