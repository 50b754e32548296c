/*
 * Converts RAWMessage to MIME and back. Writing uses the common envelope, adds an 8-bit UTF-8
 * plain text body (empty when Text is null), and adds one attachment part per entry. Reading fills
 * the base fields, the subject, the body text and the attachments.
 */
using com.telvenor.KVConnectClient.Messages;
using MimeKit;
using System.Linq;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
    public class RAWMessageMessageCreator : MimeKitMessageCreator<RAWMessage>
    {
        public override byte[] CreateMimeMessage(RAWMessage message)
        {
            var mimeMsg = GetMimeMessage(message);

            var multipart = MimeKitHelper.GetParts(mimeMsg);

            TextPart textpart = MimeKitHelper.GetOrCreatePart<TextPart>(mimeMsg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
            textpart.ContentType.Charset = "UTF-8";
            textpart.Text = message.Text != null ? message.Text : "";

            // Guards against a null list, because Attachments has a public setter even though the
            // constructor creates one.
            if (message.Attachments != null)
            {
                foreach (var se in message.Attachments)
                {
                    var att = MimeKitHelper.CreateAttachmentPart(se);

                    multipart.Add(att);
                }
            }

            return MimeKitHelper.ToByteArray(mimeMsg);
        }

        public override RAWMessage CreateMessage(byte[] mimeMessage)
        {
            MimeMessage mimeMsg = GetMimeMessage(mimeMessage);


            RAWMessage message = new RAWMessage();
            UpdateMessageBase(mimeMsg, message);

            // Copied here because UpdateMessageBase does not set Subject.
            message.Subject = mimeMsg.Subject;

            //Text
            TextPart textpart = MimeKitHelper.GetOrCreatePart<TextPart>(mimeMsg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
            message.Text = textpart.Text;

            //Attachment

            Multipart multipart = MimeKitHelper.GetParts(mimeMsg);

            // Only leaf MimePart parts flagged as attachments are collected; other attached
            // entities are skipped.
            foreach (var att in multipart.OfType<MimePart>().Where(x => x.IsAttachment))
            {
                var contentDescription = MimeKitHelper.GetHeaderValue((MimePart)att, "Content-Description");

                // Appends to the list created by the RAWMessage constructor, after any entries
                // already in it.
                message.Attachments.Add(MimeKitHelper.GetFileAttatchmentFromPart((MimePart)att));
            }

            return message;
        }
    }
}
