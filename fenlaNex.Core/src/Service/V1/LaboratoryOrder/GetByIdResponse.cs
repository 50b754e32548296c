using System;
using System.Collections.Generic;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.LaboratoryOrder;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Returned when the request has been completed successfully.
            /// Such instance's <see cref="GetByIdResponse.LaboratoryOrder"/>
            /// is guaranteed to be initialized.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Returned if the requested entity or pair of entities could not be found.
            /// In such a case the caller should probably stop processing any data
            /// and assume that the entity does not exist.
            /// </summary>
            OrderNotFound = 1
        }

        /// <summary>
        /// Details status information of the 
        /// execution of this operation. Expect
        /// StatusCode.Success on conventional
        /// execution.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Description of the one of the possible
        /// error codes.
        /// This property is informative and has not to
        /// be used for verification. Altering
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Guaranteed to be set only when Status is Success.
        /// </summary>
        public LaboratoryOrderInfo LaboratoryOrder { get; set; }

        /// <summary>
        /// Shared order shape for the get, list, create and update contracts.
        /// </summary>
        public class LaboratoryOrderInfo
        {
            public int Id { get; set; }
            /// <summary>
            /// Parent order id; null when the laboratory order stands alone.
            /// </summary>
            public int? OrderId { get; set; }
            public string Name { get; set; }
            public int LaboratoryId { get; set; }
            public string LaboratoryName { get; set; }
            /// <summary>
            /// Time of the last error, if any; ErrorMessage holds its text.
            /// </summary>
            public DateTime? Error { get; set; }
            public string ErrorMessage { get; set; }
            public string OrderNo { get; set; }
            public DateTime? ResultReceived { get; set; }
            public DateTime? Sent { get; set; }
            /// <summary>
            /// When set, the order items are taken from the laboratory order with this id.
            /// </summary>
            public int? LaboratoryOrderIdOfOrderItems { get; set; }
            public SettlementType? SettlementType { get; set; }
            public int? CollectiveInvoiceTypeId { get; set; }
            public bool IsSingleRequestOrder { get; set; }
            public string Freetext { get; set; }
            /// <summary>
            /// Null while the order is not cancelled; CancelledBy then also stays null.
            /// </summary>
            public DateTime? CancelledAt { get; set; }
            public int? CancelledBy { get; set; }
            public ImportStatus ImportStatus { get; set; }
            public DateTime? CreatedOn { get; set; }
            public int? FormId { get; set; }
            /// <summary>
            /// Maps an export id to the time of that export, so each export holds one timestamp.
            /// </summary>
            public Dictionary<int, DateTime> OrderExportIdTimestamps { get; set; }
            public Dictionary<int, DateTime> ExportOrderNotificationDocumentIdTimestamps { get; set; }
            public DateTime? CancellationStoppedAt { get; set; }
            public DateTime? FreetextUpdated { get; set; }
            public bool IsPartiallyCancelled { get; set; }
            public bool HasSubsequentRequest { get; set; }
            public DateTime? PrintDate { get; set; }
            public int? ServiceLocationId { get; set; }
        }
    }
}
