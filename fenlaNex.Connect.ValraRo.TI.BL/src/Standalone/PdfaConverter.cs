/*
 * Rewrites a PDF/A byte array so that its XMP metadata declares PDF/A-1b. Input that is empty,
 * that the reader reports as having no PDF/A conformance level, or that fails to process comes
 * back unchanged; a failure also logs a warning. Otherwise every page is copied into a new
 * in-memory document. The copy's pdfaid part and conformance values are then set from the target
 * level before the copy is closed and serialized.
 */
using iText.Kernel.Pdf;
using iText.Kernel.XMP;
using log4net;
using System;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone 
{
    /// <summary>
    /// Convert PDF/A documents to PDF/A-1 conformance level b.
    /// </summary>
    public class PdfaConverter
    {
        public byte[] CovertToBasicConformanceLevel(byte[] srcBytes)
        {
            if (srcBytes == null || !srcBytes.Any())
            {
                // Null or empty input is returned as is, without being parsed.
                return srcBytes;
            }

            try
            {
                using (var st = new MemoryStream(srcBytes))
                {
                    var srcReader = new PdfReader(st);
                    using (var srcDoc = new PdfDocument(srcReader))
                    {
                        if (!IsPdfADocument(srcDoc))
                        {
                            return srcBytes;
                        }

                        var baos = new iText.IO.Source.ByteArrayOutputStream();
                        using (var destDoc = new PdfDocument(new PdfWriter(baos)))
                        {
                            // Page numbers are 1-based, so a 5-page source copies pages 1 to 5.
                            srcDoc.CopyPagesTo(1, srcDoc.GetNumberOfPages(), destDoc);
                            // This must run while destDoc is still open, because its metadata is
                            // written when the using block closes it.
                            PatchConformanceLevel(srcDoc, destDoc, PdfAConformanceLevel.PDF_A_1B);
                        }

                        // The bytes are read only after the using block, since closing destDoc is
                        // what writes the output into baos.
                        return baos.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is swallowed, and the original bytes are returned below.
                Log.Warn("Pdf/A-Konvertierung fehlgeschlagen.", ex);
            }

            return srcBytes;
        }

        private static bool IsPdfADocument(PdfDocument document)
        {
            return document != null && document.GetReader().GetPdfAConformanceLevel() != null;
        }

        private static void PatchConformanceLevel(PdfDocument srcDoc, PdfDocument destDoc, PdfAConformanceLevel destConformanceLevel)
        {
            var srcConformanceLevel = srcDoc.GetReader().GetPdfAConformanceLevel();
            // A source already at PDF_A_1B has its metadata copied with the same values set again.
            if (srcConformanceLevel != null)
            {
                var xmpMetadata = srcDoc.GetXmpMetadata();
                // When the source has no XMP metadata, no pdfaid values are set on the copy.
                if (xmpMetadata != null)
                {
                    var xmpMeta = XMPMetaFactory.ParseFromBuffer(xmpMetadata);
                    xmpMeta.DeleteProperty(XMPConst.NS_PDFA_ID, "part");
                    xmpMeta.DeleteProperty(XMPConst.NS_PDFA_ID, "conformance");
                    // For PDF_A_1B these values are part "1" and conformance "B".
                    xmpMeta.SetProperty(XMPConst.NS_PDFA_ID, "part", destConformanceLevel.GetPart());
                    xmpMeta.SetProperty(XMPConst.NS_PDFA_ID, "conformance", destConformanceLevel.GetConformance());
                    destDoc.SetXmpMetadata(xmpMeta);
                }
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(PdfaConverter));
    }
}
