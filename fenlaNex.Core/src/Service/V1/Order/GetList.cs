/*
 * Defines the order list call: a token plus a ListFilter goes in, and a page of OrderInfo entries
 * with a total count comes back.
 */
using fenlaNex.Core.Service.V1.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class GetListRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        /// <summary>
        /// ListFilter leaves Paging and ProcessIdentifier null by default.
        /// </summary>
        public ListFilter Filter { get; set; }
    }

    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Each entry has the same shape as a GetById order.
        /// </summary>
        public GetByIdResponse.OrderInfo[] Entries { get; set; }
        public int TotalCount { get; set; }
    }
}
