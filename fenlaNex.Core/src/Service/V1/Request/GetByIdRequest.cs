/*
 * Names the request to fetch by its RequestId and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestId { get; set; }
    }
}
