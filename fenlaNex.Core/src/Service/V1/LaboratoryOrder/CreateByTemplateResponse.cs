using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.CreateByTemplate(CreateByTemplateRequest)"/>
    /// </summary>
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Success is zero, so a response left at its default reads as success.
            /// </summary>
            Success = 0,
            /// <summary>
            /// Returned when the order that the template refers to does not exist.
            /// </summary>
            OrderNotFound = 1,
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
        /// Holds the created id; only meaningful when Status is Success; zero otherwise.
        /// </summary>
        public int NewLaboratoryOrderId { get; set; }
    }
}
