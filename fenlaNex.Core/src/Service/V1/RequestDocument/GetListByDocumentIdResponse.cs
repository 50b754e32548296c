using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDocument
{
    /// <summary>
    /// List answer for one document id; Success is its only status code.
    /// </summary>
    public class GetListByDocumentIdResponse : IStatusCodeResponse<GetListByDocumentIdResponse.StatusCode>
    {
        public GetListByDocumentIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Entries are the shared RequestDocumentInfo shape from GetByIdResponse.
        /// </summary>
        public GetByIdResponse.RequestDocumentInfo[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }

}
