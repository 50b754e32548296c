/*
 * Lists the order ids whose request rows are wanted, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleOrderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] OrderIds { get; set; }
    }
}
