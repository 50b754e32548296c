/*
 * Asks for one client's patients by ClientId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    public class GetListByClientIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int ClientId { get; set; }
    }
}
