/*
 * General message of unknown application that carries free text and any number of attachments. It
 * lets callers set Subject and RequestMDN, which Message only exposes through protected setters.
 */
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages
{
    public class RAWMessage : Message, ITextSupport, IAttachmentSupport
    {
        public override string Anwendung
        {
            get   
            {
                return "unbekannt";
            }
        }

        public List<Attachment> Attachments { get; set; }

        public RAWMessage()
        {
            Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Hides the base property to add a public setter. Both read the same base storage, so code
        /// holding a Message reference sees the same value.
        /// </summary>
        public new bool RequestMDN
        {
            get
            {
                return base.RequestMDN;
            }
            set
            {
                base.RequestMDN = value;
            }
        }

        public new string Subject
        {
            get
            {
                return base.Subject;
            }
            set
            {
                base.Subject = value;
            }
        }
        
        public string Text { get; set; }
    }
}
