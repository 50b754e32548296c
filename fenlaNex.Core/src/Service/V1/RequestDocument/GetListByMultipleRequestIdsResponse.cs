/*
 * Lists request documents in Entries, in the RequestDocumentInfo shape of GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDocument
{
    public class GetListByMultipleRequestIdsResponse : IStatusCodeResponse<GetListByMultipleRequestIdsResponse.StatusCode>
    {
        public GetListByMultipleRequestIdsResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.RequestDocumentInfo[] Entries { get; set; }

        /// <summary>
        /// The single value Success = 0 is also the default of an unset Status.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }

}
