/*
 * Names a request profile by RequestProfileId and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfile
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestProfileId { get; set; }
    }
}
