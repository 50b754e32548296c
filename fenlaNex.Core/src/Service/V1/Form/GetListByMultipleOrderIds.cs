/*
 * Requests form data for several order ids in one token-authenticated call. It returns
 * OrderFormInfo records, each holding its own Id, an OrderId, a FormId and Freetext, grouped in an
 * ILookup keyed by int.
 */
using fenlaNex.Core.Service.V1.Common;
using System.Linq;

namespace fenlaNex.Core.Service.V1.Form
{
    public class GetListByMultipleOrderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] OrderIds { get; set; }
    }

    public class GetListByMultipleOrderIdsResponse : IStatusCodeResponse<GetListByMultipleOrderIdsResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Indexing an ILookup with a missing key yields an empty sequence rather than throwing,
        /// unlike the Dictionary used by the client and sender lookups.
        /// </summary>
        public ILookup<int, OrderFormInfo> Entries { get; set; }

        public class OrderFormInfo
        {
            public int Id { get; set; }
            public int OrderId { get; set; }
            public int FormId { get; set; }
            public string Freetext { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
