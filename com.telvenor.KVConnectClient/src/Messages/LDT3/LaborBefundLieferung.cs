/*
 * Defines the LDT lab-result delivery and its validator. The message holds an LDT result file and
 * an optional PDF, exposed together through Attachments. The constructor presets the subject,
 * Dienstkennung, body and an MDN request to match what the validator registers.
 */
using com.telvenor.KVConnectClient.Validate;
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.LDT3
{
    public class LaborBefundLieferungValidator : MessageValidator
    {
        public LaborBefundLieferungValidator() : base()
        {
            // Two description rules: "LDT-Labor-Befund" as text/plain with count arguments 1,1,
            // and "PDF-Labor-Befund" as application/pdf with 0,1.
            RegisterValidator(new AttachmentContentDescriptionValidator(new []{ "LDT-Labor-Befund" }, "text/plain", 1,1));
            RegisterValidator(new AttachmentContentDescriptionValidator(new []{ "PDF-Labor-Befund" }, "application/pdf", 0, 1));
            RegisterValidator(new DienstkennungValidator("LDT-Befund;Lieferung;V1.0"));
            RegisterValidator(new SenderSystemValidator());
            RegisterValidator(new SubjectValidator("LDT-Laborbefund"));
       
        }
    }

    public class LaborBefundLieferung : Message, ITextSupport, IAttachmentSupport
    {

        public override string Anwendung
        {
            get
            {
                return "LDT-Befund";
            }
        }

        public string Text { get; set; }

        public BefundLDT BefundLDT { get; set; }

        public BefundPDF BefundPDF { get; set; }

        public List<Attachment> Attachments
        {

            // The list is built anew on each read from the two properties, LDT first and then PDF,
            // skipping nulls. Adding to the returned list does not change the message; set
            // BefundLDT or BefundPDF instead.
            get
            {
                List<Attachment> attachments = new List<Attachment>();

                if (BefundLDT != null)
                {
                    attachments.Add(BefundLDT);
                }
                if (BefundPDF != null)
                {
                    attachments.Add(BefundPDF);
                }

                return attachments;
            }
        }

        public LaborBefundLieferung() : base()
        {
            Subject = "LDT-Laborbefund";
            Dienstkennung = "LDT-Befund;Lieferung;V1.0";
            Text = "Body des LDT-Befundes";

            // Asks the receiver for an MDN. GetMimeMessage then adds Disposition-Notification-To
            // and Return-Path headers carrying the From address.
            RequestMDN = true;
        }
    }
}
