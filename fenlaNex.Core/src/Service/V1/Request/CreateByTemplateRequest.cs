/*
 * Supplies a complete RequestInfo, the same shape that GetById returns, as the template for a new
 * request, together with the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.RequestInfo Request { get; set; }
    }
}
