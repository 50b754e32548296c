/*
 * Extends the client library's MessageMetaInfo with a processing state and an attachment count.
 * The copy constructor takes ten header fields from a plain MessageMetaInfo.
 */
using com.telvenor.KVConnectClient.Messages;
using System;

namespace fenlaNex.Connect.KVConnect.BL.Models
{
    public class MessageMetaInfoWithState : MessageMetaInfo
    {
        public MessageState State { get; set; }

        public int AttachmentCount { get; set; }

        public MessageMetaInfoWithState() : base()
        {
              
        }
        
        /// <summary>
        /// State and AttachmentCount are not copied, so they keep their defaults (Eingegangen and
        /// 0) until a caller sets them.
        /// </summary>
        public MessageMetaInfoWithState(MessageMetaInfo msg) : this()
        {
            // A null source is rejected before any field is read.
            if (msg == null)
            {
                throw new ArgumentNullException(nameof(msg));
            }
            this.ContentDisposition = msg.ContentDisposition;
            this.ContentTransferEncoding = msg.ContentTransferEncoding;
            this.ContentType = msg.ContentType;
            this.Date = msg.Date;
            this.From = msg.From;
            this.KVCDienstkennung = msg.KVCDienstkennung;
            this.KVCSenderSystem = msg.KVCSenderSystem;
            this.MessageId = msg.MessageId;
            this.Subject = msg.Subject;
            this.To = msg.To;
        }


        public enum MessageState
        {
            Eingegangen,

            Empfangen,

            Versendet,

            VersendetMdn
        }

    }
}
