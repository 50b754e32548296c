/*
 * Request and response for updating one result document sent as a ResultDocumentInfo. In addition
 * to the status, the response returns a ResultDocumentInfo, whose FileExtension is computed from
 * its Path.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDocument
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDocumentInfo ResultDocument { get; set; }
    }

    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDocumentNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.ResultDocumentInfo ResultDocument { get; set; }
    }
}
