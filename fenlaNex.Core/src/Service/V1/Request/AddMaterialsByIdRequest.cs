/*
 * Carries the Token, a ResultId, the MaterialIds to add and a RequestId. All three ids are plain
 * ints, so an unset id arrives as 0.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class AddMaterialsByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultId { get; set; }
        public int[] MaterialIds { get; set; }
        public int RequestId { get; set; }
    }
}
