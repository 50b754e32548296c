using fenlaNex.Connect.KVConnect.BL.Models;
using MimeKit.Utils;
using System;

namespace fenlaNex.Connect.KVConnect.BL.Wrapper
{
    /// <summary>
    /// One row of a postbox list. The public properties are the list's columns in this order; the
    /// first one only carries the attachment symbol.
    /// </summary>
    public class MessageInfoWrapper : IDisplayWrapper<MessageMetaInfoWithState>
    {
        private readonly MessageMetaInfoWithState messageInfo;

        public MessageInfoWrapper(MessageMetaInfoWithState messageInfo)
        {
            this.messageInfo = messageInfo ?? throw new ArgumentNullException(nameof(messageInfo));
        }

        public string Attachments => "";

        public string From => messageInfo.From;

        public string Subject => messageInfo.Subject;

        /// <summary>
        /// The date text as the server (RFC 822) or the archive ("yyyy-MM-dd HH:mm:ss zzz") gives it;
        /// null when it cannot be read.
        /// </summary>
        public DateTime? Date
        {
            get
            {
                if (DateUtils.TryParse(messageInfo.Date ?? "", out DateTimeOffset date))
                {
                    return date.LocalDateTime;
                }
                return DateTime.TryParse(messageInfo.Date, out DateTime localDate) ? localDate : (DateTime?)null;
            }
        }

        public string To => messageInfo.To;

        public MessageMetaInfoWithState.MessageState State => messageInfo.State;

        public string KVCServiceIdentifier => messageInfo.KVCDienstkennung;

        public string KVCSendingSystem => messageInfo.KVCSenderSystem;

        public string MessageId => messageInfo.MessageId;

        public MessageMetaInfoWithState GetObject() => messageInfo;

        public override string ToString() => Subject ?? base.ToString();
    }
}
