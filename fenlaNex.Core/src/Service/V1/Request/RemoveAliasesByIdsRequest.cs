/*
 * Names the alias ids to remove, together with the RequestId they belong to and the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class RemoveAliasesByIdsRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int[] AliasIds { get; set; }
        public int RequestId { get; set; }
    }
}
