/*
 * Lists the request profile ids whose items are wanted in one call, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetListByMultipleRequestProfileIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] RequestProfileIds { get; set; }
    }
}
