/*
 * Request and response for reading one result document by id, plus the ResultDocumentInfo shape
 * that the other ResultDocument messages reuse. Besides metadata and removal and deletion markers,
 * it can carry the file bytes in Content. It derives FileExtension from Path instead of storing
 * it.
 */
using System;
using System.IO;
using fenlaNex.Core.Api.V2.Request.Result;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDocument
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultDocumentId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDocumentNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ResultDocumentInfo ResultDocument { get; set; }

        public class ResultDocumentInfo
        {
            public int Id { get; set; }
            public int ResultId { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public DateTime? DocumentCreated { get; set; }
            public string Path { get; set; }
            /// <summary>
            /// Read-only and recomputed from Path on each access. A null or empty Path gives "".
            /// Otherwise Path.GetExtension returns the extension with its dot, for example
            /// "scan/report.pdf" gives ".pdf".
            /// </summary>
            public string FileExtension
            {
                get
                {
                    try
                    {
                        return string.IsNullOrEmpty(this.Path) ? "" : System.IO.Path.GetExtension(this.Path);
                    }
                    catch (ArgumentException)
                    {
                        // Path.GetExtension can throw ArgumentException for characters it rejects,
                        // so this falls back to cutting from the last dot: "a|b.pdf" gives ".pdf",
                        // and a path with no dot gives "".
                        var i = this.Path.LastIndexOf('.');
                        return i > -1 ? this.Path.Substring(i) : "";
                    }
                }
            }
            public DocumentHandlingType DocumentHandling { get; set; }
            public DateTime? RemovedOn { get; set; }
            public int? RemovedById { get; set; }
            public DateTime? DeletedOn { get; set; }
            public int? DeletedById { get; set; }
            public DateTime? LastSentToVivy { get; set; }
            public int? LastSentToVivyById { get; set; }
            public byte[] Content { get; set; }
        }
    }
}
