/*
 * A SoldaVia delivery carrying body text and form PDFs. The constructor sets the subject and
 * identifier that SoldaViaLieferungValidator checks, a default text, and an empty Muster list.
 */
using System.Collections.Generic;

using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
    /// <summary>
    /// Nachricht Liefung SoldaVia
    /// </summary>
    public class SoldaViaLieferung : Message, ITextSupport, IAttachmentSupport
    {
        /// <summary>
        /// Anwendung
        /// </summary>
        public override string Anwendung => SoldaViaConstants.APPLICATON;

        /// <summary>
        /// Nachrichtenanteil
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Anhänge
        /// </summary>
        public List<MusterPDF> Muster { get; set; }
        /// <summary>
        /// Forwards reads and writes to the base property and exposes them under this type.
        /// </summary>
        public new bool RequestMDN { get => base.RequestMDN; set => base.RequestMDN = value; }

        /// <summary>
        /// Builds a new list on every read, so items added to it do not reach Muster. A null Muster
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        public List<Attachment> Attachments
        {
            get
            {
                var retVal = new List<Attachment>();

                retVal.AddRange(Muster);

                return retVal;
            }
        }

        //Konstruktor
        public SoldaViaLieferung()
        {
            Subject = SoldaViaConstants.SUBJECT_SOLDAVIA_LIEFERUNG;

            Dienstkennung = SoldaViaConstants.KVC_DK_SOLDAVIA_LIEFERUNG_V1_0;

            // The default text still contains the REPLACE_PDF_COUNT token, as in "#COUNT_PDF# PDF
            // im Anhang".
            Text = SoldaViaConstants.DEFAULT_TEXT_ANTEIL;
			Muster = new List<MusterPDF>();
		}
    }
}
