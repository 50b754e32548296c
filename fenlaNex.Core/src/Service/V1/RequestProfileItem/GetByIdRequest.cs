/*
 * Names a profile item by RequestProfileItemId and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestProfileItemId { get; set; }
    }
}
