/*
 * Request and response for listing the documents of one result by ResultId, with entries as an
 * array of this namespace's ResultDocumentInfo; ResultNotFound reports an unknown result.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDocument
{
    public class GetListByResultIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
    }

    public class GetListByResultIdResponse : IStatusCodeResponse<GetListByResultIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ResultDocumentInfo[] Entries { get; set; }
    }
}
