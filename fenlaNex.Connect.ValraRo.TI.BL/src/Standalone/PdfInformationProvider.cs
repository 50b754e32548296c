using System;
using System.IO;
using System.Linq;
using iText.Kernel.Pdf;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    /// <summary>
    /// Reads the document title from PDF metadata using iText and maps it to a form type.
    /// </summary>
    public class PdfInformationProvider
    {

        /// <summary>
        /// Liefert den Text des Titels (des Dokumentes im PDF).
        /// </summary>
        /// <param name="srcBytes">Bytes des PDF.</param>
        /// <returns>Der Text des Titels (des Dokumentes im PDF).</returns>
        public string GetTitle(byte[] srcBytes)
        {
            // Null or empty input yields "" without trying to open a PDF.
            if (srcBytes == null
                || !srcBytes.Any())
            {
                return string.Empty;
            }

            try
            {
                using (MemoryStream ms = new MemoryStream(srcBytes))
                {
                    PdfReader reader = new PdfReader(ms);
                    using (PdfDocument document = new PdfDocument(reader))
                    {
                        PdfDocumentInfo info = document.GetDocumentInfo();
                        // A PDF without a title gives "", so callers never receive null.
                        return info.GetTitle() ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Fehler beim Auslesen der Pdf Beschreibung.", ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Liefert den Typ (SoldaVia) für die ContentDescription auf Basis der aus dem PDF ausgelesenen Information zu "Title".
        /// </summary>
        /// <param name="srcBytes">Bytes des PDF.</param>
        /// <returns></returns>
        public string GetKbvMappedTitle(byte[] srcBytes)
        {
            string typeFromPdf = GetTitle(srcBytes);

            // Order matters: "Muster 10A" is checked after "Muster 6" and "Muster 39", and a title
            // such as "Muster 60" also matches "Muster 6"; the matching is case-sensitive.
            switch (typeFromPdf)
            {
                case string t when t != null && t.Contains("Muster 6"):
                    return "Muster06";
                case string t when t != null && t.Contains("Muster 39"):
                    return "Muster39";
                case string t when t != null && t.Contains("Muster 10A"):
                    return "Muster10A";
                default:
                    break;
            }

            // Every title that is not recognised, including "", maps to "Muster10".
            return "Muster10"; // Default
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PdfInformationProvider));
    }
}
