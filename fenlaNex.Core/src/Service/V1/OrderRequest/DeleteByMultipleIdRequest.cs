/*
 * Carries a token and an array of order request ids to delete in one call.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class DeleteByMultipleIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] Ids { get; set; }
    }
}
