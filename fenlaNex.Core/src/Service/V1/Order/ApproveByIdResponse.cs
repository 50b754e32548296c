using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// Result of approving an order.
    /// </summary>
    public class ApproveByIdResponse : IStatusCodeResponse<ApproveByIdResponse.StatusCode>
    {
        /// <summary>
        /// Holds the approved order; it stays empty when the status is OrderNotFound.
        /// </summary>
        public GetByIdResponse.OrderInfo ApprovedOrder { get; set; }
        public ApproveByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        /// <summary>
        /// OrderNotFound also covers an order that is no longer in the reservation state.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Der Auftrag wurde nicht gefunden oder ist nicht mehr im Status Vormerkung
            /// </summary>
            OrderNotFound = 1
        }
    }
}
