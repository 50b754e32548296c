/*
 * Asks for one order, named by its OrderId, and carries a Token string.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    public class ApproveByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderId { get; set; }
    }
}
