/*
 * Creates a new order request from an OrderRequestInfo, the type from this namespace's
 * GetByIdResponse, and returns its new id in NewOrderRequestId. Success is the only status.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.OrderRequestInfo OrderRequest { get; set; }
    }

    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewOrderRequestId { get; set; }
    }
}
