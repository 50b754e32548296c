/*
 * Reads PDF metadata with iText: the document title, a mapping of that title to Muster codes,
 * whether signature names are present, and the declared PDF/A conformance level. Each method
 * catches and logs read errors and returns an empty string or false instead of throwing. A damaged
 * file therefore looks the same as one that lacks the property.
 */
using log4net;

namespace fenlaNex.Connect.TI.Infrastructure.Kim
{
   using iText.Kernel.Pdf;
   using iText.Signatures;
   using System;
   using System.IO;
   using System.Linq;

   public static class PdfInformationProvider
   {
      private static readonly ILog Log = LogManager.GetLogger(typeof(PdfInformationProvider));

      /// <summary>
      /// Null or empty input returns an empty string without opening anything. A PDF that has no
      /// title also gives an empty string.
      /// </summary>
      public static string GetTitle(byte[] srcBytes)
      {
         if (srcBytes == null || !srcBytes.Any())
         {
            return string.Empty;
         }

         try
         {
            using (var memoryStream = new MemoryStream(srcBytes))
            {
               var pdfDoc = new PdfReader(memoryStream);

               using (PdfDocument pdfDocument = new PdfDocument(pdfDoc))
               {
                  PdfDocumentInfo info = pdfDocument.GetDocumentInfo();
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
      /// Cases are tried in order by substring match, and the first hit wins. For example, a title
      /// containing "Muster 39" gives "Muster39". Any other title, including the empty string
      /// GetTitle returns on failure, gives "Muster10".
      /// </summary>
      public static string GetKbvMappedTitle(byte[] srcBytes)
      {
         var title = GetTitle(srcBytes);
         switch (title)
         {
            case string text
            when text.Contains("Muster 6"):
               return "Muster06";
            case string text
            when text.Contains("Muster 39"):
               return "Muster39";
            case string text
            when text.Contains("Muster 10A"):
               return "Muster10A";
            default:
               return "Muster10";
         }
      }

      /// <summary>
      /// Checks in order that the path is non-empty, ends in .pdf (ignoring case) and exists, and
      /// only then opens the file. It returns true when at least one signature name is found; the
      /// signatures themselves are not verified.
      /// </summary>
      public static bool IsSignedPdf(string filePath)
      {
         if (string.IsNullOrEmpty(filePath))
         {
            return false;
         }

         if (!string.Equals(Path.GetExtension(filePath), ".pdf", StringComparison.OrdinalIgnoreCase))
         {
            return false;
         }

         if (!File.Exists(filePath))
         {
            return false;
         }

         try
         {
            using (var pdfReader = new PdfReader(filePath))
            using (var pdfDocument = new PdfDocument(pdfReader))
            {
               var sigUtil = new SignatureUtil(pdfDocument);
               var names = sigUtil.GetSignatureNames();
               return names.Count > 0;
            }
         }
         catch (Exception ex)
         {
            Log.Error("Fehler beim Überprüfen der Signatur in der PDF-Datei: " + filePath, ex);
         }

         return false;
      }

      public static bool IsValidPdfA(string filePath)
      {
         if (string.IsNullOrEmpty(filePath))
         {
            return false;
         }

         if (!string.Equals(Path.GetExtension(filePath), ".pdf", StringComparison.OrdinalIgnoreCase))
         {
            return false;
         }

         if (!File.Exists(filePath))
         {
            return false;
         }

         try
         {
            using (var pdfReader = new PdfReader(filePath))
            using (var pdfDocument = new PdfDocument(pdfReader))
            {
               // Only the conformance level declared in the file is read; the content is not
               // validated. Levels 1A, 1B, 2A, 2B and 2U are accepted, and any other level, or
               // none, gives false.
               PdfAConformanceLevel conformanceLevel = pdfDocument.GetReader().GetPdfAConformanceLevel();
               return (conformanceLevel == PdfAConformanceLevel.PDF_A_1A
                                                               || conformanceLevel == PdfAConformanceLevel.PDF_A_1B
                                                               || conformanceLevel == PdfAConformanceLevel.PDF_A_2A
                                                               || conformanceLevel == PdfAConformanceLevel.PDF_A_2B
                                                               || conformanceLevel == PdfAConformanceLevel.PDF_A_2U);
            }
         }
         catch (Exception ex)
         {
            Log.Error("Fehler beim Überprüfen der PDF/A-Konformität in der PDF-Datei: " + filePath, ex);
         }

         return false;
      }
   }
}
