/*
 * Carries the Token, the alias strings to add and the RequestId of the request the aliases are
 * meant for.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class AddAliasesRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string[] Aliases { get; set; }
        public int RequestId { get; set; }
    }
}
