/*
 * Sets ContentType and ContentDescription on the single KbvAttachment given to the constructor,
 * with one method for each kind of eArztbrief or SoldaVia part. Each call overwrites the values
 * left by earlier calls. The class also checks a total attachment size against a 25 MB limit.
 */
using System;
using System.IO;
using Common.Logging;
using fenlaNex.Connect.TI.Services.MailService;

namespace fenlaNex.Connect.TI.Infrastructure.Kim
{
   public class KbvAttachmentProvider
   {
      private static readonly ILog Log = LogManager.GetLogger(typeof(KbvAttachmentProvider));

      /// <summary>
      /// Byte limit equal to MaxAttachmentSizeMB times 1 048 576. The two constants are separate,
      /// so changing one means changing the other as well.
      /// </summary>
      private const long MaxAttachmentSize = 26_214_400; // 25 MB 25 * 1048576
      private readonly KbvAttachment kbvAttachment;

      public const long MaxAttachmentSizeMB = 25;

      public KbvAttachmentProvider(KbvAttachment kbvAttachment)
      {
         this.kbvAttachment = kbvAttachment ?? throw new ArgumentNullException(nameof(kbvAttachment));
      }
      /// <summary>
      /// ContentType is set before the try, so it stays application/pdf even if reading fails. In
      /// that case ContentDescription keeps its earlier value and the error is only logged. The
      /// whole file is read into memory.
      /// </summary>
      public void ProvideDataForSignedSoldaviaPdf()
      {
         kbvAttachment.ContentType = "application/pdf";

         try
         {
            // Den SoldaVia-Typ aus dem Titel der PDF-Datei ermitteln
            byte[] fileBytes = File.ReadAllBytes(kbvAttachment.FilePath);
            // If the title cannot be read, it comes back empty, and an empty title maps to
            // "Muster10".
            string soldaviaType = PdfInformationProvider.GetKbvMappedTitle(fileBytes);
            kbvAttachment.ContentDescription = soldaviaType;
         }
         catch (Exception ex)
         {
            Log.Error("Fehler beim Ermitteln des SoldaVia-Typs für Emailanhang: " + ex.Message);
         }
      }

      public void ProvideDataForEarztbriefSignedPdf()
      {
         kbvAttachment.ContentType = "application/pdf";
         kbvAttachment.ContentDescription = "eAB-PDF-signed";
      }

      public void ProvideDataForEarztbriefUnsignedPdf()
      {
         kbvAttachment.ContentType = "application/pdf";
         kbvAttachment.ContentDescription = "eAB-PDF-unsigned";
      }

      public void ProvideDataForEarztbriefXml()
      {
         kbvAttachment.ContentType = "application/xml";
         kbvAttachment.ContentDescription = "eAB-XML";
      }

      public void ProvideDataForEarztbriefLdt()
      {
         kbvAttachment.ContentType = "text/plain";
         kbvAttachment.ContentDescription = "LDT-Labor-Befund";
      }

      public void ProvideDataForEarztbriefTxt(int count)
      {
         kbvAttachment.ContentType = "text/plain";
         // The count is padded to two digits: 3 gives "eAB-Anhang-03", 12 gives "eAB-Anhang-12",
         // and 100 stays "eAB-Anhang-100".
         kbvAttachment.ContentDescription = "eAB-Anhang-" + count.ToString().PadLeft(2, '0');
      }

      public void ProvideDataForEarztbriefAttachment(int count)
      {
         // The extension is lowercased first, so ".PDF" is treated like ".pdf". A file name with
         // no extension or an unknown extension falls through to text/plain.
         switch (Path.GetExtension(kbvAttachment.FileName)?.ToLowerInvariant())
         {
            case ".pdf": kbvAttachment.ContentType = "application/pdf"; break;
            case ".xml": kbvAttachment.ContentType = "application/xml"; break;
            case ".tif": case ".tiff": kbvAttachment.ContentType = "image/tiff"; break;
            case ".jpg": case ".jpeg": kbvAttachment.ContentType = "image/jpeg"; break;
            case ".png": kbvAttachment.ContentType = "image/png"; break;
            case ".bmp": kbvAttachment.ContentType = "image/bmp"; break;
            case ".gif": kbvAttachment.ContentType = "image/gif"; break;
            default: kbvAttachment.ContentType = "text/plain"; break;
         }

         kbvAttachment.ContentDescription = "eAB-Anhang-" + count.ToString().PadLeft(2, '0');
      }

      public static bool TotalAttachmentSizeExceedsMaxSize(long totalSize)
      {
         // The test is strictly greater than, so a total of exactly 26 214 400 bytes is still
         // allowed.
         return totalSize > MaxAttachmentSize;
      }

   }
}
