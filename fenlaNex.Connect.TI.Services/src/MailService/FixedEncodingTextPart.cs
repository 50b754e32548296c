using MimeKit;
using MimeKit.Encodings;

namespace fenlaNex.Connect.TI.Services.MailService
{
    sealed class FixedEncodingTextPart : TextPart
    {
        public FixedEncodingTextPart(string subtype) : base(subtype)
        {
        }

        /// <remarks>
        /// QuotedPrintable kodieren und dann wieder auf 8bit zurücksetzen, sonst gibt es Encoding-Fehler
        /// </remarks>
        public override void Prepare(EncodingConstraint constraint, int maxLineLength = 78)
        {
            // Prepare may pick a new transfer encoding to meet the constraint; the encoding set
            // before the call is saved here and restored afterwards, so the part keeps its chosen
            // encoding.
            var originalTransferEncoding = ContentTransferEncoding;
            base.Prepare(constraint, maxLineLength);
            ContentTransferEncoding = originalTransferEncoding;
        }
    }
}
