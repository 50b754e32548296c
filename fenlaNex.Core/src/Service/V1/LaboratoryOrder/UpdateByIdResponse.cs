using fenlaNex.Core.Service.V1.Common;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.UpdateById(UpdateByIdRequest)"/>
    /// </summary>
    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            /// <summary>
            /// Returned when no order has the given id; nothing is changed.
            /// </summary>
            LaboratoryOrderNotFound = 1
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
    }
}
