/*
 * Requests the laboratory list. It carries only the Token, with no filter fields.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetListRequest : INeedTokenRequest
    {
        public string Token { get; set; }
    }
}
