/*
 * Pairs the Token with a ListFilter. Filter is not initialized here and stays null unless the
 * caller sets it.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Request for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetList(GetListRequest)"/>
    /// </summary>
    public class GetListRequest : INeedTokenRequest
    {
        public string Token { get; set; }

        public ListFilter Filter { get; set; }
    }
}
