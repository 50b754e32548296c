using iText.Kernel.Geom;
using System;

namespace Telvenor.Core.PDF.Signatur
{
    /// <summary>
    /// Settings for a visible signature. Only ShowName is set in the constructor. PageNumber
    /// therefore starts at 0 unless the caller sets it, and -1 means the last page.
    /// SignatureGraphic and SignatureGraphicRect start null.
    /// </summary>
    public class PdfSignaturInfo
    {
        /// <summary>
        /// reason for signing
        /// </summary>
        public String Reason { get; set; }

        /// <summary>
        /// show the name of the signer
        /// </summary>
        public bool ShowName { get; set; }

        /// <summary>
        /// caption for the location if used
        /// </summary>
        public String LocationCaption { get; set; }

        /// <summary>
        /// location which will be shown
        /// </summary>
        public String Location { get; set; }

        /// <summary>
        /// The Signaturgraphic (e.g. Scan of an orginal signatur)
        /// </summary>
        public byte[] SignatureGraphic { get; set; }

        /// <summary>
        /// Optional Rectangle for the Graphic. If ou use a SignatureField this will be ignored.
        /// </summary>
        public Rectangle SignatureGraphicRect { get; set; }

        /// <summary>
        /// page number where the signature should appear, with -1 it appears in the last page
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// default constructor ShowName = true
        /// </summary>
        public PdfSignaturInfo()
        {
            ShowName = true;
        }
    }
}
