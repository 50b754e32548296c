using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// Result of creating an order.
    /// </summary>
    public class CreateByTemplateResponse: IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public CreateByTemplateResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public int NewOrderId { get; set; }

        /// <summary>
        /// Success is the only code listed, so NewOrderId is the only result to read.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
        }
    }
}
