/*
 * Writes a MimeMessage to bytes with every placeholder marker deleted from its raw text, and
 * parses such bytes back into a message; MailKitSmtpClient sends each outgoing message through
 * both steps.
 */
using System.IO;
using System.Text;
using MimeKit;

namespace fenlaNex.Connect.TI.Services.MailService
{
    public static class MimeKitHelper
    {
        /// <summary>
        /// Put before ASCII attachment names; every occurrence in the raw text is deleted, so it
        /// must not appear elsewhere in a message.
        /// </summary>
        public const string REPLACE_TO_EMPTY_STRING = "#'REPLACE_TO_EMPTY'#";

        public static byte[] ToByteArray(MimeMessage msg)
        {
            byte[] retval;

            using (var stream = new MemoryStream())
            {
                msg.WriteTo(stream);
                retval = stream.ToArray();

                var mimeString = Encoding.UTF8.GetString(retval);
                if (!string.IsNullOrEmpty(mimeString))
                    mimeString = mimeString.Replace(REPLACE_TO_EMPTY_STRING, "");

                retval = Encoding.UTF8.GetBytes(mimeString);
            }

            return retval;
        }

        public static MimeMessage CreateMessage(byte[] mimeMessage)
        {
            using (var stream = new MemoryStream(mimeMessage))
            {
                var newMessage = MimeMessage.Load(stream);

                return newMessage;
            }
        }
    }
}
