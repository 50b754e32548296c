/*
 * Looks up a laboratory order by its order number, together with LaboratoryId and PatientId. The
 * response can report MultipleOrdersFound when more than one order matches.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetByOrderNo(GetByOrderNoRequest)"/>
    /// </summary>
    public class GetByOrderNoRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public int LaboratoryId { get; set; }

        public string OrderNo { get; set; }

        public int PatientId { get; set; }
    }
}
