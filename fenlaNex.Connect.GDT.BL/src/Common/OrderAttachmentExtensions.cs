/*
 * Stores GDT-specific data as OrderAttachment entries and reads it back: unhandled fields, raw
 * bytes and the text encoding used. Unhandled fields and raw data are written through the shared
 * Xdt helper with plugin name "GDT". Reading an unhandled field back expects an attachment name
 * starting with "GDT.UnhandledField." and UTF-8 data. The encoding is stored as its BodyName in
 * UTF-8 under a fixed name and resolved again with Encoding.GetEncoding.
 */
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace fenlaNex.Connect.GDT.BL.Common
{
    public static class OrderAttachmentExtensions
    {
        private const string UnhandledFieldAttachmentPrefix = "GDT.UnhandledField.";
        private const string PluginName = "GDT";
        private const string EncodingAttachmentName = "GDT.UsedEncoding";

        public static void AddUnhandledGdtField(this List<OrderAttachment> attachments, string field, string line)
        {
            Xdt.Infrastructure.OrderAttachmentHelper.AddUnhandledField(attachments, PluginName, field, line);
        }

        public static bool IsUnhandledGdtField(this OrderAttachment attachment)
        {
            if (attachment == null)
            {
                throw new ArgumentNullException(nameof(attachment));
            }

            // The prefix check ignores case.
            return attachment.Name.StartsWith(UnhandledFieldAttachmentPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public static GdtLine GetUnhandledGdtFieldValue(this OrderAttachment attachment)
        {
            if (attachment == null)
            {
                throw new ArgumentNullException(nameof(attachment));
            }

            if (!IsUnhandledGdtField(attachment))
            {
                throw new ArgumentException("Anhang ist kein unbehandeltes GDT-Feld.", nameof(attachment));
            }

            // The field identifier is whatever follows the prefix, e.g. "GDT.UnhandledField.8410"
            // gives "8410".
            var fieldIdent = attachment.Name.Substring(UnhandledFieldAttachmentPrefix.Length);
            // Converting the UTF-8 bytes to UTF-16 and decoding them amounts to reading Data as
            // UTF-8 text.
            var dataString = Encoding.Unicode.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Unicode, attachment.Data));

            // Drops a fixed leading part 7 characters long, whatever it contains; shorter text is
            // kept whole. E.g. "0138410TSH" becomes "TSH".
            if (dataString.Length >= "LENFELD".Length)
            {
                dataString = dataString.Substring("LENFELD".Length);
            }

            return new GdtLine(fieldIdent, dataString, GdtLineSpecialMeaningType.None);
        }

        public static void AddUsedEncoding(this List<OrderAttachment> attachments, Encoding encoding)
        {
            if (attachments == null)
            {
                throw new ArgumentNullException(nameof(attachments));
            }

            if (encoding == null)
            {
                throw new ArgumentNullException(nameof(encoding));
            }

            // Data holds the BodyName as UTF-8 bytes, the form GetUsedEncoding decodes; calling
            // this twice adds a second entry, and only the first is read back.
            attachments.Add(new OrderAttachment
            {
                Name = EncodingAttachmentName,
                // Body Name wird verwendet, um zu vermeiden, dass zusätzliche Informationen gespeichert werden.
                Data = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(encoding.BodyName))
            });
        }

        /// <summary>
        /// The encoding stored by AddUsedEncoding, or null when none was stored.
        /// </summary>
        public static Encoding GetUsedEncoding(this IEnumerable<OrderAttachment> attachments)
        {
            // Exact, case-sensitive name match, unlike the prefix check for unhandled fields.
            var attachment = attachments.FirstOrDefault(x => x.Name == EncodingAttachmentName);
            // Encoding.GetEncoding throws ArgumentException if the stored name is not a known
            // encoding.
            return attachment == null ? null : Encoding.GetEncoding(Encoding.UTF8.GetString(attachment.Data));
        }

        public static void AddRawData(this List<OrderAttachment> attachments, byte[] rawBytes)
        {
            Xdt.Infrastructure.OrderAttachmentHelper.AddRawData(attachments, PluginName, rawBytes);
        }
    }
}
