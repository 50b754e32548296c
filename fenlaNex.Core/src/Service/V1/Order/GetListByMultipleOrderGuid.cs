/*
 * Lists all orders sharing one MultipleOrderGuid, as OrderInfo entries. A CancellationOption
 * chooses between cancelled and not-cancelled orders.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class GetListByMultipleOrderGuidRequest : INeedTokenRequest
    {
        public enum CancellationOptionType
        {
            NotCancelled = 0,
            Cancelled = 1,
        }

        public string Token { get; set; }
        public string MultipleOrderGuid { get; set; }
        /// <summary>
        /// A request that leaves CancellationOption out keeps NotCancelled, which is also the
        /// enum's zero value.
        /// </summary>
        public CancellationOptionType CancellationOption { get; set; } = CancellationOptionType.NotCancelled;
    }

    public class GetListByMultipleOrderGuidResponse : IStatusCodeResponse<GetListByMultipleOrderGuidResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Success is the only status, so Entries carries the whole answer.
        /// </summary>
        public GetByIdResponse.OrderInfo[] Entries { get; set; }
    }
}
