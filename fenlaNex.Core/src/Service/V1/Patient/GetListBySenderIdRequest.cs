/*
 * Asks for one sender's patients by SenderId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    public class GetListBySenderIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int SenderId { get; set; }
    }
}
