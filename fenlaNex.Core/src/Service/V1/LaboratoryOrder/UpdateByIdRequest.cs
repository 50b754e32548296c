/*
 * Sends a LaboratoryOrderInfo, the shape GetById returns, to update the laboratory order it
 * identifies.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.UpdateById(UpdateByIdRequest)"/>
    /// </summary>
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public GetByIdResponse.LaboratoryOrderInfo LaboratoryOrder { get; set; }
    }
}
