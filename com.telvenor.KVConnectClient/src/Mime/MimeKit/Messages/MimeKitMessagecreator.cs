/*
 * Base for the MimeKit converters between Message objects and MIME bytes. Subclasses implement the
 * typed CreateMessage and CreateMimeMessage, and the non-generic IBaseMessageCreateor members cast
 * and forward to them. GetMimeMessage(Message) builds the shared envelope with an empty Multipart
 * body that subclasses fill or replace. UpdateMessageBase copies the shared headers back into a
 * Message when parsing.
 */
using MimeKit;
using System;
using System.IO;
using System.Linq;
using com.telvenor.KVConnectClient.Messages;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
    public abstract class MimeKitMessageCreator<T> : IMessageCreator<T>, IBaseMessageCreateor where T : Message
    {
        public abstract T CreateMessage(byte[] mimeMessage);

        public abstract byte[] CreateMimeMessage(T message);

        /// <summary>
        /// The cast throws InvalidCastException when the message is not a T.
        /// </summary>
        public byte[] CreateMimeMessage(Message message)
        {
            return CreateMimeMessage((T)message);
        }

        Message IBaseMessageCreateor.CreateMessage(byte[] mimeMessage)
        {
            return CreateMessage(mimeMessage);
        }

        public MimeMessage GetMimeMessage(byte[] mimeMessage)
        {
            // Parses the whole byte array as one MIME message.
            return MimeMessage.Load(new MemoryStream(mimeMessage));
        }

        public MimeMessage GetMimeMessage(Message msg)
        {
            MimeMessage mimeMsg = new MimeMessage();

            if (!String.IsNullOrEmpty(msg.MessageId))
            {
                mimeMsg.MessageId = msg.MessageId;
            }
            // From and To are added unconditionally, each as a single mailbox with no display
            // name.
            mimeMsg.From.Add(new MailboxAddress(string.Empty, msg.From));
            mimeMsg.To.Add(new MailboxAddress(string.Empty, msg.To));
            if(msg.SendDate.HasValue)
            {
                mimeMsg.Date = msg.SendDate.Value;
            }
            if(!String.IsNullOrEmpty(msg.Subject))
            {
                mimeMsg.Subject = msg.Subject;
            }

            if (!String.IsNullOrEmpty(msg.SenderSystem))
            {
                mimeMsg.Headers.Add(new Header("X-KVC-Sendersystem", msg.SenderSystem));
            }
            if (!String.IsNullOrEmpty(msg.Dienstkennung))
            {
                mimeMsg.Headers.Add(new Header("X-KVC-Dienstkennung", msg.Dienstkennung));
            }

            // Both headers point at the From address; the DispositionNotificationTo and ReturnPath
            // properties are not used when writing.
            if (msg.RequestMDN)
            {
                mimeMsg.Headers.Add(new Header(HeaderId.DispositionNotificationTo, msg.From));
                mimeMsg.Headers.Add(new Header(HeaderId.ReturnPath, msg.From));
            }


            // Subclasses reach this part through MimeKitHelper.GetParts and add to it, or swap the
            // body as MDNMessageCreator does.
            var multipart = new Multipart();

            mimeMsg.Body = multipart;

            return mimeMsg;
        }

        public void UpdateMessageBase(MimeMessage mimeMsg, Message kvcMessage)
        {
            kvcMessage.MessageId = mimeMsg.MessageId;
            // Addresses are joined with ", " after duplicates are removed, so two identical From
            // mailboxes give one address.
            kvcMessage.From = String.Join(", ", mimeMsg.From.Mailboxes.Select(x => x.Address).Distinct());
            kvcMessage.To = String.Join(", ", mimeMsg.To.Mailboxes.Select(x => x.Address).Distinct());
            // Takes the DateTime of the DateTimeOffset, which drops the time-zone offset.
            kvcMessage.SendDate = mimeMsg.Date.DateTime;
            kvcMessage.SenderSystem = MimeKitHelper.GetHeaderValue(mimeMsg, "X-KVC-Sendersystem");
            kvcMessage.DispositionNotificationTo = MimeKitHelper.GetHeaderValue(mimeMsg, "Disposition-Notification-To");
            kvcMessage.ReturnPath = MimeKitHelper.GetHeaderValue(mimeMsg, "Return-Path");

            // Original-Message-ID is preferred and In-Reply-To is the fallback; an id that is
            // already set is kept.
            if(kvcMessage is IOriginalMessageIdSupport)
            {
                var supp = (IOriginalMessageIdSupport)kvcMessage;
                if(String.IsNullOrEmpty(supp.OriginalMessageId))
                {
                    supp.OriginalMessageId = MimeKitHelper.GetHeaderValue(mimeMsg.Headers,"Original-Message-ID");
                }
                if(String.IsNullOrEmpty(supp.OriginalMessageId))
                {
                    supp.OriginalMessageId = MimeKitHelper.GetHeaderValue(mimeMsg.Headers, "In-Reply-To");
                }
            }

            // Second lookup through the header list when the lookup on the message found nothing.
            if(String.IsNullOrEmpty(kvcMessage.SenderSystem))
            {
                kvcMessage.SenderSystem = MimeKitHelper.GetHeaderValue(mimeMsg.Headers, "X-KVC-Sendersystem");
            }
        }
    }
}
