/*
 * Extension and static helpers that convert between raw bytes and MimeKit messages, find or add
 * body parts, read headers, and map attachments to MIME parts and back. CreateAttachmentPart and
 * ToByteArray work as a pair: the first prefixes ASCII file names with a marker, and the second
 * serialises with RFC 2231 parameter encoding and strips the marker from the text. A part built by
 * CreateAttachmentPart should therefore be written out through ToByteArray. Reading goes the other
 * way: GetFileAttatchmentFromPart picks an attachment class from the part's media type and fills
 * it from the decoded content.
 */
using System;
using System.IO;
using System.Linq;
using com.telvenor.KVConnectClient.Messages.Attachments;
using MimeKit;

namespace com.telvenor.KVConnectClient.Mime.MimeKit {
    public static class MimeKitHelper {
        /// <summary>
        /// Marker put before ASCII file names so MimeKit writes them as it would a value not starting
        /// with a quote; it is cut from the serialised text in ToByteArray.
        /// </summary>
        private const string REPLACE_TO_EMPTY_STRING = "#'REPLACE_TO_EMPTY'#";

        /// <summary>
        /// Serialises the message, decodes the bytes as UTF-8, removes every occurrence of the
        /// marker, and encodes again. The result is the UTF-8 bytes of the whole message text.
        /// </summary>
        public static byte[] ToByteArray(this MimeMessage msg) {
            byte[] raw;

            using (MemoryStream memStream = new MemoryStream()) {
                FormatOptions format = new FormatOptions {
                    ParameterEncodingMethod = ParameterEncodingMethod.Rfc2231
                };
                msg.WriteTo(format, memStream);
                raw = memStream.ToArray();
                string msgStr = global::System.Text.Encoding.UTF8.GetString(raw);
                if (!string.IsNullOrEmpty(msgStr)) {
                    msgStr = msgStr.Replace(REPLACE_TO_EMPTY_STRING, "");
                }
                raw = global::System.Text.Encoding.UTF8.GetBytes(msgStr);
            }

            return raw;
        }

        /// <summary>
        /// Wraps the bytes in a stream for MimeMessage.Load. The stream is disposed once Load
        /// returns.
        /// </summary>
        public static MimeMessage CreateMessage(byte[] mimeMessage) {

            using (MemoryStream memStream = new MemoryStream(mimeMessage)) {
                MimeMessage msg = MimeMessage.Load(memStream);
                return msg;
            }
        }

        /// <summary>
        /// Returns null when the body is missing or is not a multipart, so callers get only a
        /// top-level multipart.
        /// </summary>
        public static Multipart GetParts(MimeMessage msg) {
            if (msg.Body != null && msg.Body is Multipart) {
                return (Multipart)msg.Body;
            }
            return null;
        }

        /// <summary>
        /// Finds a part in the top-level multipart or appends defaultPart. Only direct MimePart
        /// children are examined; nested multiparts are skipped. With a description, only a part
        /// whose Content-Description equals it exactly, including case, is taken. Without one, an
        /// undescribed part with the same media type as defaultPart is preferred, then, in the
        /// second loop, any part of that type. Example: description "Befund" against parts
        /// described "Anlage" and an undescribed text/plain part appends defaultPart.
        /// </summary>
        public static T GetOrCreatePart<T>(MimeMessage msg, string description, T defaultPart) where T : MimePart {
            Multipart parts = GetParts(msg);
            foreach (MimePart part in parts.OfType<MimePart>()) {
                string d = null;
                d = GetHeaderValue(part.Headers, MimeConstants.CONTENT_DISCRIPTION);
                if (string.IsNullOrEmpty(description) && string.IsNullOrEmpty(d)) {
                    if (part.ContentType.IsMimeType(defaultPart.ContentType.MediaType, defaultPart.ContentType.MediaSubtype)) {
                        return (T)part;
                    }
                } else if (!string.IsNullOrEmpty(description) && description.Equals(d)) {
                    return (T)part;
                }
            }
            if (string.IsNullOrEmpty(description)) {
                foreach (MimePart part in parts.OfType<MimePart>()) {
                    if (part.ContentType.IsMimeType(defaultPart.ContentType.MediaType, defaultPart.ContentType.MediaSubtype)) {
                        return (T)part;
                    }
                }
            }
            // The part is added to the message, so the caller gets back the same instance it
            // passed in, now attached.
            parts.Add(defaultPart);
            return defaultPart;
        }

        public static string GetHeaderValue(MimeMessage msg, string headerKey) {
            return GetHeaderValue(msg.Headers, headerKey);
        }

        public static string GetHeaderValue(MimePart part, string headerKey) {
            return GetHeaderValue(part.Headers, headerKey);
        }

        /// <summary>
        /// Field names are compared case-insensitively and the first match wins. The value is
        /// decoded with Encoding.Default and trimmed. Returns null when no header matches.
        /// </summary>
        public static string GetHeaderValue(HeaderList headers, string headerKey) {
            foreach (Header hd in headers) {
                if (hd.Field.ToLower().Equals(headerKey.ToLower())) {
                    return hd.GetValue(global::System.Text.Encoding.Default)?.Trim();
                }
            }
            return null;
        }

        public static MimeEntity CreateAttachmentPart(Attachment attach) {
            // Base64 transfer encoding is set for every attachment. ContentEncoding.Default on the
            // content marks the stream as raw bytes that are still to be encoded.
            MimePart part = new MimePart(attach.MediaType, attach.Format);

            string fileName = attach.Name;
            // Only the two text attachment classes carry a charset into Content-Type.
            if (attach is TextAttachment) {
                part.ContentType.Charset = ((TextAttachment)attach).Charset;
            } else if (attach is TextFileAttachment) {
                part.ContentType.Charset = ((TextFileAttachment)attach).Charset;
            }
            part.ContentTransferEncoding = ContentEncoding.Base64;
            part.Content = new MimeContent(new MemoryStream(attach.Content), ContentEncoding.Default);
            if (!string.IsNullOrEmpty(attach.Description)) {
                part.Headers.Add(new Header(HeaderId.ContentDescription, attach.Description));
            }

            // The same file name goes into both the Content-Type name and the Content-Disposition
            // filename. For example, "befund.pdf" carries the marker in both parameters until
            // ToByteArray strips it.
            if (!string.IsNullOrEmpty(fileName)) {
                // A quoted name is left as is; any other ASCII name gets the marker, which ToByteArray
                // removes again (a non-ASCII name is RFC 2231 encoded, the marker with it).
                if (fileName != null && !fileName.StartsWith("\"") && fileName.All(c => c < 128)) {
                    fileName = REPLACE_TO_EMPTY_STRING + fileName;
                }
                part.IsAttachment = true;
                part.ContentType.Name = fileName;
                if (part.ContentDisposition == null) {
                    part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
                }
                part.ContentDisposition.FileName = fileName;
            }
            return part;
        }

        /// <summary>
        /// Builds T through its constructor taking (string fileName, byte[] content). A T without
        /// such a public constructor makes Activator.CreateInstance throw. A part with no file name
        /// throws before any content is read.
        /// </summary>
        public static T GetFileAttatchmentFromPart<T>(MimePart part) where T : Attachment {
            string fileName = part.ContentDisposition.FileName;
            if (string.IsNullOrEmpty(fileName)) {
                throw new Exception("kein Dateiname angegeben!");
            }
            // At most one leading and one trailing double quote are removed, each independently. A
            // quoted name becomes bare, and a name with only a leading quote loses that quote too.
            if (fileName.StartsWith("\"")) {
                fileName = fileName.Substring(1);
            }
            if (fileName.EndsWith("\"")) {
                fileName = fileName.Substring(0, fileName.Length - 1);
            }
            byte[] content = null;
            using (MemoryStream memoryStream = new MemoryStream()) {
                // DecodeTo undoes the transfer encoding, so content holds the original file bytes.
                part.Content.DecodeTo(memoryStream);
                content = memoryStream.ToArray();
            }
            T attach = (T)Activator.CreateInstance(
                            typeof(T),
                            new object[] { fileName, content });
            return attach;
        }

        public static FileAttachment GetFileAttatchmentFromPart(MimePart part) {

            // The checks run in order and ignore case. The full pdf and ppt types come before the
            // broader application check, so application/pdf yields a PDFAttachment while
            // application/zip yields an ApplicationAttachment. Any other top-level type, such as
            // audio, throws NotImplementedException.
            if (part.ContentType.MimeType.ToLower().Equals(MimeConstants.CT_PDF.ToLower())) {
                return GetFileAttatchmentFromPart<PDFAttachment>(part);
            } else if (part.ContentType.MimeType.ToLower().Equals(MimeConstants.CT_PPT.ToLower())) {
                return GetFileAttatchmentFromPart<PPTAttachment>(part);
            } else if (part.ContentType.MediaType.ToLower().Equals(MimeConstants.CT_APPLICATION.ToLower())) {
                return GetFileAttatchmentFromPart<ApplicationAttachment>(part);
            } else if (part.ContentType.MediaType.ToLower().Equals(MimeConstants.CT_VIDEO.ToLower())) {
                return GetFileAttatchmentFromPart<VideoAttachment>(part);
            } else if (part.ContentType.MediaType.ToLower().Equals(MimeConstants.CT_IMAGE.ToLower())) {
                return GetFileAttatchmentFromPart<ImageAttachment>(part);
            } else if (part.ContentType.MediaType.ToLower().Equals(MimeConstants.CT_TEXT.ToLower())) {
                return GetFileAttatchmentFromPart<TextFileAttachment>(part);
            } else if (part.ContentType.MediaType.ToLower().Equals(MimeConstants.CT_MESSAGE.ToLower())) {
                return GetFileAttatchmentFromPart<MessageAttachment>(part);
            } else {
                throw new NotImplementedException("Attachment-Type: " + part.ContentType.ToString() + " nicht implementiert!");
            }
        }
    }
}
