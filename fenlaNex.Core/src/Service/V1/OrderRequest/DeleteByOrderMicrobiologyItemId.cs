/*
 * Asks for the order requests tied to one OrderMicrobiologyItemId to be deleted. The reply holds
 * only a status, and Success is its only value.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class DeleteByOrderMicrobiologyItemIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderMicrobiologyItemId { get; set; }
    }

    public class DeleteByOrderMicrobiologyItemIdResponse : IStatusCodeResponse<DeleteByOrderMicrobiologyItemIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
