/*
 * Fetches the order requests for several orders at once by OrderIds and returns them as
 * OrderRequestInfo entries, the same shape GetById returns in this namespace. Success is the only
 * status.
 */
using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class GetListByMultipleOrderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] OrderIds { get; set; }
    }

    public class GetListByMultipleOrderIdResponse : IStatusCodeResponse<GetListByMultipleOrderIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.OrderRequestInfo[] Entries { get; set; }
    }
}
