/*
 * Lists the sender ids whose request profiles are wanted, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfile
{
    public class GetListForMultipleSenderIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] SenderIds { get; set; }
    }
}
