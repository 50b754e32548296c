using fenlaNex.Connect.TI.Services.MailService;
using System;
using System.IO;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    /// <summary>
    /// Sets ContentType and ContentDescription on the wrapped KbvAttachment according to the
    /// attachment kind.
    /// </summary>
    public class KbvAttachmentProvider
    {
        private readonly KbvAttachment kbvAttachment;

        public KbvAttachmentProvider(KbvAttachment kbvAttachment)
        {
            this.kbvAttachment = kbvAttachment ?? throw new ArgumentNullException("kbvAttachment");
        }


        /// <summary>
        /// Stellt die Daten für ein signiertes Pdf bereit
        /// </summary>
        public void ProvideDataForSignedSoldaviaPdf()
        {
            // The content type is set before the try block, so it stays set even if reading the
            // title fails.
            kbvAttachment.ContentType = "application/pdf";
            try
            {
                var provider = new PdfInformationProvider();
                byte[] src = File.ReadAllBytes(kbvAttachment.FilePath);
                string title = provider.GetKbvMappedTitle(src);
                kbvAttachment.ContentDescription = title;
            }
            catch (Exception ex)
            {
                Log.Error("Fehler beim Ermitteln des SoldaVia-Typs für Emailanhang: " + ex.Message);
            }
        }

        /// <summary>
        /// Stellt Daten für einen eAB-Anhang des Typs "signiert: PDF" bereit
        /// </summary>
        public void ProvideDataForEarztbriefSignedPdf()
        {
            kbvAttachment.ContentType = "application/pdf";
            kbvAttachment.ContentDescription = "eAB-PDF-signed";
        }

        /// <summary>
        /// Stellt Daten für einen eAB-Anhang des Typs "not signiert: PDF" bereit
        /// </summary>
        public void ProvideDataForEarztbriefUnsignedPdf()
        {
            kbvAttachment.ContentType = "application/pdf";
            kbvAttachment.ContentDescription = "eAB-PDF-unsigned";
        }

        /// <summary>
        /// Stellt Daten für einen eAB-Anhang des Typs "XML" bereit
        /// </summary>
        public void ProvideDataForEarztbriefXml()
        {
            kbvAttachment.ContentType = "application/xml";
            kbvAttachment.ContentDescription = "eAB-XML";
        }

        /// <summary>
        /// Stellt Daten für eine LDT-Anhang des Typs "TEXT" bereit
        /// </summary>
        public void ProvideDataForEarztbriefLdt()
        {
            kbvAttachment.ContentType = "text/plain";
            kbvAttachment.ContentDescription = "LDT-Labor-Befund";
        }

        /// <summary>
        /// Stellt Daten für einen eAB-Anhang des Typs "TEXT" bereit
        /// </summary>
        /// <param name="count"></param>
        public void ProvideDataForEarztbriefTxt(int count)
        {
            kbvAttachment.ContentType = "text/plain";
            // The count is padded to at least two digits: 3 gives "eAB-Anhang-03", while 123 stays
            // "eAB-Anhang-123"; a negative count gives "-1".
            kbvAttachment.ContentDescription = $"eAB-Anhang-{count.ToString().PadLeft(2, '0')}";
        }

        /// <summary>
        /// Stellt Daten für einen eAB-Anhang des Typs "PDF, XML, TIF, JPG, PNG, GIF, BMP" bereit
        /// </summary>
        /// <param name="count"></param>
        public void ProvideDataForEarztbriefAttachment(int count)
        {
            string contentType;
            // The comparison ignores case and knows ".tiff" and ".jpeg"; a null FileName gives
            // text/plain.
            switch (Path.GetExtension(kbvAttachment.FileName)?.ToLowerInvariant())
            {
                case ".pdf":
                    contentType = "application/pdf";
                    break;
                case ".xml":
                    contentType = "application/xml";
                    break;
                case ".tif":
                case ".tiff":
                    contentType = "image/tiff";
                    break;
                case ".jpg":
                case ".jpeg":
                    contentType = "image/jpeg";
                    break;
                case ".png":
                    contentType = "image/png";
                    break;
                case ".bmp":
                    contentType = "image/bmp";
                    break;
                case ".gif":
                    contentType = "image/gif";
                    break;
                default:
                    contentType = "text/plain";
                    break;
            }

            kbvAttachment.ContentType = contentType;
            kbvAttachment.ContentDescription = $"eAB-Anhang-{count.ToString().PadLeft(2, '0')}"; ;
        }

        private static readonly Common.Logging.ILog Log = Common.Logging.LogManager.GetLogger(typeof(KbvAttachmentProvider));
    }
}
