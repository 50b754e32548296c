/*
 * Names the single request profile whose items are wanted, and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfileItem
{
    public class GetListByRequestProfileIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestProfileId { get; set; }
    }
}
