/*
 * Names a request material by RequestMaterialId and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestMaterial
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestMaterialId { get; set; }
    }
}
