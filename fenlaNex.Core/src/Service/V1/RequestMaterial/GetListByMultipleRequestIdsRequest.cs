/*
 * Asks for requested materials by an array of RequestIds and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestMaterial
{
    public class GetListByMultipleRequestIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] RequestIds { get; set; }
    }
}
