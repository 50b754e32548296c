/*
 * Asks for profiles by an array of SenderIds and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetListByMultipleSenderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] SenderIds { get; set; }
    }
}
