/*
 * Converts an ENachrichtLieferung to MIME bytes and back. Writing starts from the common envelope
 * built by GetMimeMessage, adds a UTF-8 plain text body, and adds one attachment part per Anhaenge
 * entry. Reading fills the base fields through UpdateMessageBase, takes the body text, and turns
 * the remaining direct leaf parts into attachments.
 */
using MimeKit;
using com.telvenor.KVConnectClient.Messages.ENachricht;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
    public class ENachrichtLieferungMessageCreator : MimeKitMessageCreator<ENachrichtLieferung>
    {

        public override byte[] CreateMimeMessage(ENachrichtLieferung message)
        {
            var mimeMsg = GetMimeMessage(message);

            var multipart = MimeKitHelper.GetParts(mimeMsg);

            // The body goes out as 8-bit UTF-8, and a null Text is written as an empty string.
            TextPart textpart = MimeKitHelper.GetOrCreatePart<TextPart>(mimeMsg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
            textpart.ContentType.Charset = "UTF-8";
            textpart.Text = message.Text != null ? message.Text : "";

            if (message.Anhaenge != null)
            {
                foreach (var se in message.Anhaenge)
                {
                    var att = MimeKitHelper.CreateAttachmentPart(se);

                    multipart.Add(att);
                }
            }

            return MimeKitHelper.ToByteArray(mimeMsg);
        }
       
        public override ENachrichtLieferung CreateMessage(byte[] mimeMessage)
        {
            MimeMessage mimeMsg = GetMimeMessage(mimeMessage);

            ENachrichtLieferung message = new ENachrichtLieferung();
            UpdateMessageBase(mimeMsg, message);

            //Text

            TextPart ergebnistext = MimeKitHelper.GetOrCreatePart<TextPart>(mimeMsg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
            message.Text = ergebnistext.Text;

            Multipart multipart = MimeKitHelper.GetParts(mimeMsg);

            // Text parts that are not attachments, including the body read above, are skipped. Any
            // other leaf part becomes an attachment even without an attachment disposition, while
            // nested multiparts fall through both branches and are ignored.
            foreach (MimeEntity se in multipart)
            {
                if (se is TextPart && !se.IsAttachment)
                {
                    continue;
                }
                else if (se is MimePart)
                {
                    var contentDescription = MimeKitHelper.GetHeaderValue((MimePart)se, "Content-Description");

                    message.Anhaenge.Add(MimeKitHelper.GetFileAttatchmentFromPart((MimePart)se));
                }
               
            }

            return message;
        }
       
       

    }
}
