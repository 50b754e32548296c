/*
 * Asks for the request directories linked to one request by RequestId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetDirectoriesByRequestIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
    }
}
