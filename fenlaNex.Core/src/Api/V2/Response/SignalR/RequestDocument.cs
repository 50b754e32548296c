/*
 * Carries one request document: a string id, its usage, type and type id, and the raw bytes in
 * Data.
 */
using fenlaNex.Core.Common.PrintedDocument;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class RequestDocument
    {
        public string Id { get; set; }
        public RequestDocumentUsage Usage { get; set; }
        public RequestDocumentType Type { get; set; }
        public string DocumentTypeId { get; set; }
        public byte[] Data { get; set; }
    }
}
