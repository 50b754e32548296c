/*
 * Reads an XML trigger file that describes one eArztbrief and turns it into an EArztBrief.
 * LoadFile checks the root element name, takes sender, recipient, description, guid, title and
 * body from the context element, and takes the file names from the files element. The required
 * values go through the EArztBrief constructor, so its checks apply. Every failure, whether
 * malformed XML, a missing element or a rejected argument, surfaces as one
 * InvalidOperationException naming the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace fenlaNex.Connect.EArzt.BL.Standalone.Process
{
    public class TriggerFileHandler
    {
        /// <summary>
        /// Element names are compared case-sensitively and must match these strings exactly.
        /// </summary>
        const string Root_ElementDescriptor = "eArztbrief";
        const string Context_ElementDescriptor = "context";
        const string HumanReadable_ElementDescriptor = "human_readable";
        const string Sender_ElementDescriptor = "sender";
        const string Recipient_ElementDescriptor = "recipient";

        const string Files_ElementDescriptor = "files";
        const string Pdf_ElementDescriptor = "pdf";
        const string Cda_ElementDescriptor = "cda";
        const string Ldt_ElementDescriptor = "ldt";
        const string Txt_ElementDescriptor = "txt";
        const string Guid_ElementDescriptor = "guid";
        const string Attachment_ElementDescriptor = "attachment";
        const string Title_ElementDescriptor = "title";
        const string BodyText_ElementDescriptor = "body";

        public EArztBrief LoadFile(string filePath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs or entities referenced by the
                // file are not fetched while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);

                XmlElement rootElement = xmlDoc.DocumentElement;
                // Name includes any namespace prefix, so a prefixed root element fails this check.
                if (!rootElement.Name.Equals(Root_ElementDescriptor))
                {
                    throw new Exception("Root Element nicht gefunden.");
                }

                // Only the file name is kept, without its directory.
                string triggerFileName = new FileInfo(filePath).Name;

                // The indexer returns the first child element with that name, or null. If the
                // context element is missing, these lines throw, and the catch wraps that
                // exception.
                XmlElement humanReadableElement = rootElement[Context_ElementDescriptor][HumanReadable_ElementDescriptor];
                XmlElement senderElement = rootElement[Context_ElementDescriptor][Sender_ElementDescriptor];
                XmlElement recipientElement = rootElement[Context_ElementDescriptor][Recipient_ElementDescriptor];
                XmlElement GuidElement = rootElement[Context_ElementDescriptor][Guid_ElementDescriptor];
                XmlElement TitleElement = rootElement[Context_ElementDescriptor][Title_ElementDescriptor];
                XmlElement BodyElement = rootElement[Context_ElementDescriptor][BodyText_ElementDescriptor];

                string pdfFileName = null;
                string cdaFileName = null;
                string ldtFileName = null;
                string txtFileName = null;

                List<string> attachmentFileNames = new List<string>();

                // For pdf, cda, ldt and txt, a repeated element overwrites the earlier value, so
                // the last one wins. Every attachment element is appended in document order, and
                // other child nodes are ignored.
                XmlNodeList filesNodeList = rootElement[Files_ElementDescriptor].ChildNodes;
                foreach (XmlNode fileNode in filesNodeList)
                {
                    if (fileNode.Name.Equals(Pdf_ElementDescriptor))
                    {
                        pdfFileName = fileNode.InnerText;
                    }

                    if (fileNode.Name.Equals(Cda_ElementDescriptor))
                    {
                        cdaFileName = fileNode.InnerText;
                    }

                    if (fileNode.Name.Equals(Ldt_ElementDescriptor))
                    {
                        ldtFileName = fileNode.InnerText;
                    }

                    if (fileNode.Name.Equals(Txt_ElementDescriptor))
                    {
                        txtFileName = fileNode.InnerText;
                    }

                    if (fileNode.Name.Equals(Attachment_ElementDescriptor))
                    {
                        attachmentFileNames.Add(fileNode.InnerText);
                    }
                }

                // Sender may reach the constructor as null and be rejected there. Recipient is
                // read without a null check, so a missing recipient element throws before the
                // constructor runs. Both cases end in the catch.
                var eArztBrief = new EArztBrief(
                    senderElement?.InnerText,
                    recipientElement.InnerText,
                    pdfFileName,
                    cdaFileName) {
                    TriggerFileName = triggerFileName,
                    HumanReadableDescription = humanReadableElement?.InnerText,
                    LdtFileName = ldtFileName,
                    TxtFileName = txtFileName,
                    Guid = GuidElement?.InnerText,
                    AttachmentFileNames = attachmentFileNames,
                    Title = TitleElement?.InnerText,
                    BodyText = BodyElement?.InnerText,
                };

                return eArztBrief;
            }
            catch (Exception ex)
            {
                // Wraps every exception, including the root-name check, keeps the original as
                // InnerException and adds the file path to the message.
                throw new InvalidOperationException($"Fehler beim Einlesen der Beschreibungsdatei des eArztbriefs ({filePath}).", ex);
            }
        }
    }
}
