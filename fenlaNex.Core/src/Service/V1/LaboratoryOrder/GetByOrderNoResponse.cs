using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetByOrderNo(GetByOrderNoRequest)"/>
    /// </summary>
    public class GetByOrderNoResponse : IStatusCodeResponse<GetByOrderNoResponse.StatusCode>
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
            LaboratoryOrderNotFound = 1,
            /// <summary>
            /// Returned when the number matches more than one order; LaboratoryOrder is then not to
            /// be relied on.
            /// </summary>
            MultipleOrdersFound = 2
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
        /// Expected to be set only when Status is Success.
        /// </summary>
        public GetByIdResponse.LaboratoryOrderInfo LaboratoryOrder { get; set; }
    }
}
