/*
 * Lists the request ids to fetch in one call, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] RequestIds { get; set; }
    }
}
