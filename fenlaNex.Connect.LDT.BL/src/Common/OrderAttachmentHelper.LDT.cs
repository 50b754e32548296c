/*
 * Extension methods that forward to OrderAttachmentHelper and always pass the fixed plugin name
 * LDT, so callers supply only the field and line or the raw bytes.
 */
using fenlaNex.Core.Api.V2.Common;
using System.Collections.Generic;
using fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.LDT.BL.Common
{
    public static class OrderAttachmentExtensions
    {
        private const string PluginName = "LDT";

        public static void AddUnhandledLdtField(this List<OrderAttachment> attachments, string field, string line)
            => OrderAttachmentHelper.AddUnhandledField(attachments, PluginName, field, line);

        public static void AddRawData(this List<OrderAttachment> attachments, byte[] rawBytes)
            => OrderAttachmentHelper.AddRawData(attachments, PluginName, rawBytes);
    }
}
