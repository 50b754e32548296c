/*
 * Request and response for creating a result document from a ResultDocumentInfo template. The new
 * id comes back as a string in ResultDocumentId, while ResultDocumentInfo.Id and the request ids
 * in this namespace are ints.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultDocument
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.ResultDocumentInfo ResultDocument { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public string ResultDocumentId { get; set; }
    }
}
