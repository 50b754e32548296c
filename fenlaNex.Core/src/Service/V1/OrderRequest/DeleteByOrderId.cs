/*
 * Asks for the order requests of one OrderId to be deleted. The reply holds only a status, and
 * Success is its only value.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class DeleteByOrderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderId { get; set; }
    }

    public class DeleteByOrderIdResponse : IStatusCodeResponse<DeleteByOrderIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
