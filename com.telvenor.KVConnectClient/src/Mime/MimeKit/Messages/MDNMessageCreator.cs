/*
 * Converts receipt confirmations to and from MIME. Writing builds a multipart/report of type
 * disposition-notification that holds the UTF-8 text and a notification part. The confirmed
 * message's id goes into both the In-Reply-To header and the notification part. Reading creates an
 * instance of T, fills the base fields and the text, then looks for the original id in the
 * report's notification part, or in the top-level headers when there is no report.
 */
using System;
using MimeKit;
using com.telvenor.KVConnectClient.Messages;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
    public class MDNMessageCreator<T> : MimeKitMessageCreator<T> where T : MDNMessage
    {
        public override byte[] CreateMimeMessage(T message)
        {
            var mimeMsg = GetMimeMessage(message);

            if(!String.IsNullOrEmpty(message.OriginalMessageId))
            {
                mimeMsg.Headers.Add("In-Reply-To", message.OriginalMessageId);
            }


            // Replaces the empty Multipart body that GetMimeMessage set, so the report becomes the
            // top-level body.
            var report = new MultipartReport("disposition-notification");
            mimeMsg.Body = report;

            var textPart = new TextPart("plain") {
                Text = message.Text,
                
                ContentTransferEncoding = ContentEncoding.EightBit    
            };
            textPart.ContentType.Charset = "utf-8";
            
            report.Add(textPart);

            // The notification part is 7-bit, inline, and carries a fixed automatic-action
            // disposition.
            var mdnPart = new MessageDispositionNotification
            {
                ContentTransferEncoding = ContentEncoding.SevenBit,
                ContentDisposition = new ContentDisposition("inline")
            };
            mdnPart.Headers.Add("Disposition", "automatic-action/MDN-sent-automatically;displayed");
            // Note: It is important for us to have the Original-Message-ID in the MDN MimePart
            if (!String.IsNullOrEmpty(message.OriginalMessageId))
            {
                mdnPart.Headers.Add("Original-Message-ID", message.OriginalMessageId);
            }
            report.Add(mdnPart);

            return MimeKitHelper.ToByteArray(mimeMsg);
        }

        public override T CreateMessage(byte[] mimeMessage)
        {
            var mimeMsg = GetMimeMessage(mimeMessage);

            // Activator needs T to have a public parameterless constructor. That constructor also
            // presets the subclass's subject, Dienstkennung and default text; the text is then
            // overwritten from the MIME.
            MDNMessage message = (MDNMessage)Activator.CreateInstance(typeof(T));

            UpdateMessageBase(mimeMsg, message);

            //Text
            TextPart textPart = textPart = MimeKitHelper.GetOrCreatePart<TextPart>(mimeMsg, "", new TextPart("plain"));
            message.Text = textPart.Text;

            //OriginalMessageId
            MultipartReport report = mimeMsg.Body as MultipartReport;
            if (report != null)
            {
                foreach (var p in ((Multipart)report))
                {
                    MessageDispositionNotification mdn = p as MessageDispositionNotification;
                    if (mdn != null)
                    {
                        // Checked first in the notification part's headers and then in its parsed
                        // fields. With several notification parts, the value from the last one is
                        // kept.
                        message.OriginalMessageId = MimeKitHelper.GetHeaderValue(mdn.Headers, "Original-Message-ID");
                        if (String.IsNullOrEmpty(message.OriginalMessageId))
                        {
                            message.OriginalMessageId = MimeKitHelper.GetHeaderValue(mdn.Fields, "Original-Message-ID");
                        }
                    }
                }
            }
            else
            {
                // Without a report body, the id is read from the top-level Original-Message-ID
                // header.
                var mdnPart = MimeKitHelper.GetOrCreatePart<MessageDispositionNotification>(mimeMsg, "", new MessageDispositionNotification());
                message.OriginalMessageId = MimeKitHelper.GetHeaderValue(mimeMsg.Headers, "Original-Message-ID");
            }


            return (T)message;
        }
    }
}
