using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDocument
{
    /// <summary>
    /// Response for one request document link, which ties a document to a request.
    /// </summary>
    public class GetByIdResponse: IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public RequestDocumentInfo RequestDocument { get; set; }

        /// <summary>
        /// Shared by all request document list responses, so changing it changes all of them.
        /// </summary>
        public class RequestDocumentInfo
        {
            public int Id { get; set; }
            public int DocumentId { get; set; }
            public int RequestId { get; set; }
        }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Dokument- Auftrags- Info nicht gefunden
            /// </summary>
            RequestDocumentNotFound = 1
        }
    }
}
