/*
 * Asks for one profile by ProfileId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Profile
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ProfileId { get; set; }
    }
}
