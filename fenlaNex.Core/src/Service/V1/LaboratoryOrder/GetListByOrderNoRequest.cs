/*
 * Asks for laboratory orders by order number within one laboratory, together with the Token.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    public class GetListByOrderNoRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string OrderNo { get; set; }
        public int LaboratoryId { get; set; }
    }
}
