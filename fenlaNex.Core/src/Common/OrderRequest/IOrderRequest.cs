/*
 * Declares the settable properties an order request exposes: ids, request name and price, material
 * details, collection and subsequent request times, billing information and message infos.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Core.Common.OrderRequest
{
    public interface IOrderRequest
    {
        BillingInformation? BillingInformation { get; set; }
        int? FormId { get; set; }
        /// <summary>
        /// Id is a plain int, so an unset value is 0, while the other ids use null for absent.
        /// </summary>
        int Id { get; set; }
        decimal? MaterialCollectionQuantity { get; set; }
        string? MaterialCollectionTime { get; set; }
        string? MaterialLabel { get; set; }
        string? MaterialSpecification { get; set; }
        string? MaterialUnit { get; set; }
        int? OrderId { get; set; }
        int? OrderMicrobiologyItemId { get; set; }
        string? RequestExternalIdent { get; set; }
        int? RequestId { get; set; }
        string? RequestIdent { get; set; }
        string? RequestName { get; set; }
        decimal? RequestPrice { get; set; }
        DateTime? SubsequentRequest { get; set; }
        DateTime? Taking { get; set; }

        int? LaboratoryOrderId { get; set; }
        bool ShouldBeIgeled { get; set; }
        string? GroupName { get; set; }
        /// <summary>
        /// MessageInfos is declared non-nullable, so under nullable analysis assigning null to it
        /// draws a warning.
        /// </summary>
        List<OrderRequestMessageInfo> MessageInfos { get; set; }
    }
}
