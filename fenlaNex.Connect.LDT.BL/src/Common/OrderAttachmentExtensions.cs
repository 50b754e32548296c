/*
 * Adds attachments to a collection of order-preparation attachments. It either stores raw bytes
 * tagged as an LDT file, or stores one unmapped field as the UTF-8 bytes of a JSON-serialized
 * LdtField that holds the field code and the text passed as value.
 */
using fenlaNex.Core.Api;
using System.Collections.Generic;
using System.Text;
using fenlaNex.Core.Api.V2.Request.Document;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using Newtonsoft.Json;

namespace fenlaNex.Connect.LDT.BL.Common
{
    public static class OrderAttachmentExtensions
    {
        public static void AddRawData(this ICollection<OrderPrepareAttachment> attachments, byte[] data)
        {
            attachments.Add(new OrderPrepareAttachment
            {
                Data = data,
                Type = AttachmentRole.LdtFile,
            });
        }

        /// <summary>
        /// Each call adds a separate attachment, so a field that repeats produces one attachment
        /// per occurrence.
        /// </summary>
        public static void AddUnhandledLdtField(this ICollection<OrderPrepareAttachment> attachments, string field, string value)
        {
            attachments.Add(new OrderPrepareAttachment
            {
                Data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new LdtField(field, value))),
                Type = AttachmentRole.UnmappedLdtField,
            });
        }
    }
}
