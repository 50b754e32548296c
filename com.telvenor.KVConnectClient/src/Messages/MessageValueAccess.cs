/*
 * Exposes an in-memory Message through IMessageValueAccess, the same view that
 * MimeMessageValueAccess gives over parsed MIME. Each property reads the wrapped message live.
 * Optional values come from the IOriginalMessageIdSupport and IAttachmentSupport interfaces and
 * are null when the message does not implement them.
 */
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages
{
    public class MessageValueAccess : IMessageValueAccess
    {
        public Message Message { get; private set; }

        public MessageValueAccess(Message message)
        {
            this.Message = message;
        }

        public string Subject
        {
            get 
            {
                return Message.Subject;
            }
        }

        public string Dienstkennung
        {
            get
            {
                return Message.Dienstkennung;
            }
        }

        public string SenderSystem
        {
            get
            {
                return Message.SenderSystem;
            }
        }

        public string OriginalMessageId
        {
            get
            {
                if(Message is IOriginalMessageIdSupport)
                {
                    return ( (IOriginalMessageIdSupport)Message).OriginalMessageId;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Also read from OriginalMessageId, since Message has no separate In-Reply-To value.
        /// MDNMessageCreator writes that same id as the In-Reply-To header.
        /// </summary>
        public string InReplyTo
        {
            get
            {
                if (Message is IOriginalMessageIdSupport)
                {
                    return ((IOriginalMessageIdSupport)Message).OriginalMessageId;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Null when the message has no attachment support. When it has support, the result is an
        /// empty list if there are no attachments or the list is null. Each attachment is wrapped
        /// anew on every read.
        /// </summary>
        public List<IAttachmentValueAccess> Attachments
        {
            get
            {
                if(Message is IAttachmentSupport)
                {
                    List<IAttachmentValueAccess> list = new List<IAttachmentValueAccess>();

                    IAttachmentSupport supp = (IAttachmentSupport)Message;

                    if(supp.Attachments!=null)
                    {
                        foreach(Attachment att in supp.Attachments)
                        {
                            list.Add(new AttachmentValueAccess(att));
                        }
                    }
                    
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Always a one-element list holding Message.To as it is, even when To is null or a ",
        /// "-joined string of several addresses as produced by UpdateMessageBase.
        /// </summary>
        public List<string> To
        {
            get
            {
                List<string> to = new List<string>();
                to.Add(Message.To);
                return to;
            }
        }
    }
}
