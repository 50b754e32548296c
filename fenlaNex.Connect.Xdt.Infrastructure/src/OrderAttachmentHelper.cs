/*
 * Appends named OrderAttachment entries to a caller's list: one per unhandled field, holding the
 * line's text, and one holding raw input bytes. Names are the plugin prefix followed by
 * ".UnhandledField." and the field, or by ".RawData"; e.g. prefix "P" and field "F" give
 * "P.UnhandledField.F".
 */
using System;
using System.Collections.Generic;
using System.Text;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Connect.Xdt.Infrastructure
{
    public static class OrderAttachmentHelper
    {
        private const string unhandledFieldAttachmentPrefix = ".UnhandledField.";
        private const string rawDataAttachmentName = ".RawData";

        public static void AddUnhandledField(List<OrderAttachment> attachments, string pluginPrefix, string field, string line)
        {
            if (attachments == null) throw new ArgumentNullException(nameof(attachments));
            if (pluginPrefix == null) throw new ArgumentNullException(nameof(pluginPrefix));
            if (field == null) throw new ArgumentNullException(nameof(field));

            attachments.Add(new OrderAttachment
            {
                Name = pluginPrefix + unhandledFieldAttachmentPrefix + field,
                Data = line != null ? Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(line)) : null
            });
        }

        public static void AddRawData(List<OrderAttachment> attachments, string pluginPrefix, byte[] rawBytes)
        {
            if (attachments == null) throw new ArgumentNullException(nameof(attachments));
            if (pluginPrefix == null) throw new ArgumentNullException(nameof(pluginPrefix));
            if (rawBytes == null) throw new ArgumentNullException(nameof(rawBytes));

            attachments.Add(new OrderAttachment
            {
                Name = pluginPrefix + rawDataAttachmentName,
                Data = rawBytes
            });
        }
    }
}
