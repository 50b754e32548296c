using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.TI.Infrastructure.eArztbrief
{
   /// <summary>
   /// One eArztbrief as described by a trigger file. Its file names are relative to the folder
   /// passed to IsValid.
   /// </summary>
   public class EArztBrief
   {
      /// <summary>
      /// Absender, KIM-Adresse
      /// Approbierter Arzt oder eine Einrichtung, die verantwortlich für den Umgang mit dem eArztbrief ist
      /// </summary>
      public string Sender { get; set; }

      /// <summary>
      /// Empfänger, KIM-Adresse
      /// Eine Person oder institutionelle Organisation, die Teil der Behandlung des Patienten ist
      /// </summary>
      public string Recipient { get; set; }

      public string PdfFileName { get; set; }

      public string CdaFileName { get; set; }

      public string LdtFileName { get; set; }

      public string TxtFileName { get; set; }

      /// <summary>
      /// Starts empty, though IsValid also accepts null here.
      /// </summary>
      public List<string> AttachmentFileNames { get; set; } = new List<string>();

      public string TriggerFileName { get; set; }

      /// <summary>
      /// Allgemeiner Un-Identifier für den eArztbrief. Dauerhaft gleich und bleibt auch bei Nachrichten-Weiterleitung erhalten
      /// </summary>
      public string Guid { get; set; }

      /// <summary>
      /// Der Titel des eArztbrief, kann leer bleiben
      /// </summary>
      public string Title { get; set; }

      /// <summary>
      /// Der Text des Emailbody für den eArztbrief, kann leer bleiben
      /// </summary>
      public string BodyText { get; set; }

      /// <summary>
      /// Readable text about the letter
      /// </summary>
      public string HumanReadableDescription { get; set; }

      /// <summary>
      /// Within this class, only ToString reads this flag.
      /// </summary>
      public bool IsSigned { get; set; } = false;

      /// <param name="sender">Sender-Mailangabe des Arztbriefes.</param>
      /// <param name="recipient">Empfänger-Mailangabe des Arztbriefes.</param>
      /// <param name="pdfFileName">Dateiname der PDF-Datei des Arztbriefes.</param>
      /// <param name="cdaFileName">Dateiname der CDA-Datei des Arztbriefes.</param>
      public EArztBrief(string sender, string recipient, string pdfFileName, string cdaFileName)
      {
         // Sender, recipient, PDF and CDA names must be non-null and non-empty, but
         // whitespace-only values pass. A trigger file without a sender therefore fails here.
         if (sender == null) { throw new ArgumentNullException(nameof(sender)); }
         if (sender.Length == 0) { throw new ArgumentException(nameof(sender)); }

         if (recipient == null) { throw new ArgumentNullException(nameof(recipient)); }
         if (recipient.Length == 0) { throw new ArgumentException(nameof(recipient)); }

         if (pdfFileName == null) { throw new ArgumentNullException(nameof(pdfFileName)); }
         if (pdfFileName.Length == 0) { throw new ArgumentException(nameof(pdfFileName)); }

         if (cdaFileName == null) { throw new ArgumentNullException(nameof(cdaFileName)); }
         if (cdaFileName.Length == 0) { throw new ArgumentException(nameof(cdaFileName)); }

         Sender = sender;
         Recipient = recipient;
         PdfFileName = pdfFileName;
         CdaFileName = cdaFileName;
      }
      
      /// <summary>
      /// Shows the description, or the PDF name when the description is empty. A signed letter
      /// without a description gives e.g. "brief.pdf (signiert)".
      /// </summary>
      public override string ToString()
      {
         var value = string.IsNullOrEmpty(HumanReadableDescription) ? PdfFileName : HumanReadableDescription;
         string isSignedMarker = IsSigned ? " (signiert)" : string.Empty;
         return value + isSignedMarker;
      }
   }

   public static class EArztBriefExtensions
   {
      /// <summary>
      /// True only if the PDF, the CDA and every named LDT, TXT and attachment file exist in
      /// unsignedFilesPath. Empty LDT or TXT names are not checked, and an empty attachment list
      /// passes.
      /// </summary>
      public static bool IsValid(this EArztBrief eArztBrief, string unsignedFilesPath)
      {
         if(eArztBrief == null)
         {
            return false;
         }

         if(string.IsNullOrEmpty(unsignedFilesPath))
         {
            return false;
         }

         // Path.Combine ignores the folder when a file name is rooted.
         var isValid = System.IO.File.Exists(System.IO.Path.Combine(unsignedFilesPath, eArztBrief.PdfFileName))
                    && System.IO.File.Exists(System.IO.Path.Combine(unsignedFilesPath, eArztBrief.CdaFileName));

         if(!string.IsNullOrEmpty(eArztBrief.LdtFileName))
         {
            isValid = isValid && System.IO.File.Exists(System.IO.Path.Combine(unsignedFilesPath, eArztBrief.LdtFileName));
         }

         if (!string.IsNullOrEmpty(eArztBrief.TxtFileName))
         {
            isValid = isValid && System.IO.File.Exists(System.IO.Path.Combine(unsignedFilesPath, eArztBrief.TxtFileName));
         }

         if (eArztBrief.AttachmentFileNames != null)
         {
            foreach (var attachmentFile in eArztBrief.AttachmentFileNames)
            {
               isValid = isValid && System.IO.File.Exists(System.IO.Path.Combine(unsignedFilesPath, attachmentFile));
            }
         }

         return isValid;
      }
   }
}
