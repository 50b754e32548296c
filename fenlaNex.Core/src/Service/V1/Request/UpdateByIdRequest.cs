/*
 * Sends a complete RequestInfo, the same shape GetById returns, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.RequestInfo Request { get; set; }
    }
}
