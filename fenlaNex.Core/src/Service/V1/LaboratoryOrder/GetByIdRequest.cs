/*
 * Names one laboratory order by its numeric LaboratoryOrderId, together with the Token that
 * INeedTokenRequest requires.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public int LaboratoryOrderId { get; set; }
    }
}
