/*
 * Asks for profiles by an array of FormIds and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetListByMultipleFormIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] FormIds { get; set; }
    }
}
