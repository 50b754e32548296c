/*
 * Carries a LaboratoryOrderInfo, the shape GetById returns, as the template for a new laboratory
 * order. CreateByTemplateResponse returns the new order's id.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.CreateByTemplate(CreateByTemplateRequest)"/>
    /// </summary>
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public GetByIdResponse.LaboratoryOrderInfo LaboratoryOrder { get; set; }
    }
}
