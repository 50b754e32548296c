/*
 * Defines the request and response for reading one order request by id. The request carries a
 * token and OrderRequestId, and the response carries a StatusCode, a description and an
 * OrderRequestInfo. This GetByIdResponse is separate from the Order namespace's class of the same
 * name. CreateByTemplateRequest and GetListByMultipleOrderIdResponse resolve to this one.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.OrderRequest;

namespace fenlaNex.Core.Service.V1.OrderRequest
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int OrderRequestId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Success is 0, so a Status never assigned reads as Success.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            OrderNotFound = 1,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public OrderRequestInfo OrderRequest { get; set; }

        /// <summary>
        /// BlockIds, NativeMaterials and MessageInfos have no initializer and stay null until set,
        /// so they must be checked before enumerating.
        /// </summary>
        public class OrderRequestInfo : IOrderRequest
        {
            /// <summary>
            /// BlockId holds one nullable id and BlockIds holds a sequence; nothing here keeps the
            /// two in step.
            /// </summary>
            public int? BlockId { get; set; }
            public IEnumerable<int> BlockIds { get; set; }
            public BillingInformation? BillingInformation { get; set; }
            public int? FormId { get; set; }
            public int Id { get; set; }
            public decimal? MaterialCollectionQuantity { get; set; }
            public string MaterialCollectionTime { get; set; }
            public string MaterialLabel { get; set; }
            public string MaterialSpecification { get; set; }
            public string MaterialUnit { get; set; }
            public int? OrderId { get; set; }
            public int? OrderMicrobiologyItemId { get; set; }
            public string RequestExternalIdent { get; set; }
            public int? RequestId { get; set; }
            public string RequestIdent { get; set; }
            public string RequestUniversalIdent { get; set; }
            public string RequestName { get; set; }
            public decimal? RequestPrice { get; set; }
            public DateTime? SubsequentRequest { get; set; }
            public DateTime? Taking { get; set; }
            
            public int? LaboratoryOrderId { get; set; }
            public bool ShouldBeIgeled { get; set; }
            public IEnumerable<string> NativeMaterials { get; set; }
            public DateTime? CancelledAt { get; set; }
            public int? CancelledBy { get; set; }
            public DateTime? ImportedAt { get; set; }
            public int SortOrder { get; set; }
            public string RequestPrintName { get; set; }
            public bool IsPvsBilling { get; set; }
            public DateTime? CancellationStoppedAt { get; set; }
            public string GroupName { get; set; }
            public List<OrderRequestMessageInfo> MessageInfos { get; set; }
        }
    }
}
