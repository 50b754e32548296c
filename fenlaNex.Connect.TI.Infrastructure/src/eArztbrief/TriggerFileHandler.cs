/*
 * Reads an eArztbrief trigger XML file into an EArztBrief. The root element must be "eArztbrief".
 * It needs a "context" element holding the recipient and optional metadata, and a "files" element
 * listing the pdf, cda, ldt, txt and attachment file names. Any failure, including a missing
 * required element, is rethrown as one InvalidOperationException that names the file and carries
 * the cause as its inner exception. Only names are read; this code does not check whether the
 * named files exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace fenlaNex.Connect.TI.Infrastructure.eArztbrief
{
   public class TriggerFileHandler
   {
      /// <summary>
      /// All element names are matched exactly and case-sensitively.
      /// </summary>
      private const string Root_ElementDescriptor = "eArztbrief";
      private const string Context_ElementDescriptor = "context";

      private const string HumanReadable_ElementDescriptor = "human_readable";
      private const string Sender_ElementDescriptor = "sender";
      private const string Recipient_ElementDescriptor = "recipient";
      private const string Files_ElementDescriptor = "files";

      private const string Pdf_ElementDescriptor = "pdf";
      private const string Cda_ElementDescriptor = "cda";
      private const string Ldt_ElementDescriptor = "ldt";
      private const string Txt_ElementDescriptor = "txt";
      private const string Guid_ElementDescriptor = "guid";
      private const string Attachment_ElementDescriptor = "attachment";
      private const string Title_ElementDescriptor = "title";
      private const string BodyText_ElementDescriptor = "body";

      public EArztBrief LoadFile(string filePath)
      {
         try
         {
            // Read the file
            var doc = new XmlDocument();
            // With a null XmlResolver, the document does not resolve external DTDs or entities
            // while loading.
            doc.XmlResolver = null;
            doc.Load(filePath);

            var root = doc.DocumentElement;

            if (root == null)
            {
               throw new InvalidOperationException("Die eArztbrief-Triggerdatei enthält kein Wurzelelement.");
            }

            if (!string.Equals(root.Name, Root_ElementDescriptor, StringComparison.Ordinal))
            {
               throw new InvalidOperationException($"Ungültiges Wurzelelement '{root.Name}'. Erwartet wird 'eArztbrief'.");
            }

            // The indexer returns the first direct child element with that name, or null if there
            // is none.
            var context = root[Context_ElementDescriptor];

            if (context == null)
            {
               throw new InvalidOperationException("Das erforderliche 'context'-Element fehlt in der eArztbrief-Triggerdatei.");
            }

            // Only the file name, without its directory, is stored as TriggerFileName.
            var fileName = new FileInfo(filePath).Name;

            // context tags optional
            var humanReadable = context[HumanReadable_ElementDescriptor];
            // Sender is optional in this parser, but the EArztBrief constructor rejects a null or
            // empty sender, so a missing sender still ends in the wrapped exception.
            var sender = context[Sender_ElementDescriptor];

            var recipient = context[Recipient_ElementDescriptor];

            // An empty recipient passes this check but is rejected later by the constructor.
            if (recipient == null)
            {
               throw new InvalidOperationException("Das erforderliche 'recipient'-Element fehlt im 'context'-Element der eArztbrief-Triggerdatei.");
            }

            var guid = context[Guid_ElementDescriptor];
            var title = context[Title_ElementDescriptor];
            var bodyText = context[BodyText_ElementDescriptor];

            string pdf = null;
            string cda = null;
            string ldt = null;
            string txt = null;
            List<string> attachments = new List<string>();

            var filesNode = root[Files_ElementDescriptor];

            if (filesNode == null)
            {
               throw new InvalidOperationException("Das <files>-Element wurde in der Beschreibungsdatei des eArztbriefs nicht gefunden.");
            }

            var children = filesNode.ChildNodes;

            // Only direct children of "files" are read. If pdf, cda, ldt or txt appears more than
            // once, the last one wins. Every attachment is collected in document order, and
            // unknown elements are ignored.
            foreach (XmlNode node in children)
            {
               if (node.Name.Equals(Pdf_ElementDescriptor))
               {
                  pdf = node.InnerText;
               }

               if (node.Name.Equals(Cda_ElementDescriptor))
               {
                  cda = node.InnerText;
               }

               if (node.Name.Equals(Ldt_ElementDescriptor))
               {
                  ldt = node.InnerText;
               }

               if (node.Name.Equals(Txt_ElementDescriptor))
               {
                  txt = node.InnerText;
               }

               if (node.Name.Equals(Attachment_ElementDescriptor))
               {
                  attachments.Add(node.InnerText);
               }
            }

            // pdf and cda stay null if their elements are missing, so the constructor throws here
            // and the catch below wraps that error.
            var arztbrief = new EArztBrief(sender?.InnerText, recipient.InnerText, pdf, cda)
            {
               TriggerFileName = fileName,
               HumanReadableDescription = humanReadable?.InnerText,
               LdtFileName = ldt,
               TxtFileName = txt,
               Guid = guid?.InnerText,
               AttachmentFileNames = attachments,
               Title = title?.InnerText,
               BodyText = bodyText?.InnerText
            };

            return arztbrief;
         }
         catch (Exception ex)
         {
            // This also wraps the InvalidOperationExceptions thrown above, so callers see their
            // specific messages only through InnerException.
            throw new InvalidOperationException("Fehler beim Einlesen der Beschreibungsdatei des eArztbriefs (" + filePath + ").", ex);
         }
      }
   }
}
