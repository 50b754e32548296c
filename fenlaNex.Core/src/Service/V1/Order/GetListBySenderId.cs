/*
 * Lists the orders for one SenderId and returns them as OrderInfo entries. Success is the only
 * status, so a response whose Status is never assigned still reads as Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class GetListBySenderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int SenderId { get; set; }
    }

    public class GetListBySenderIdResponse : IStatusCodeResponse<GetListBySenderIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.OrderInfo[] Entries { get; set; }
    }
}
