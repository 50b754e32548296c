/*
 * Lists the sender ids whose individual requests are wanted, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetIndividualRequestsBySenderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] SenderIds { get; set; }
    }
}
