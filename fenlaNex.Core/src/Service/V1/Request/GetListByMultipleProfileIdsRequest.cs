/*
 * Lists the profile ids whose requests are wanted, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByMultipleProfileIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] ProfileIds { get; set; }
    }
}
