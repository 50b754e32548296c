using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryOrder.LaboratoryOrderService.GetList(GetListRequest)"/>
    /// </summary>
    public class GetListResponse : IStatusCodeResponse<GetListResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Success is the only code; no match gives an empty Entries array, not an error.
            /// </summary>
            Success = 0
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
        /// Uses the single-order shape, so fields read the same as in GetById.
        /// </summary>
        public GetByIdResponse.LaboratoryOrderInfo[] Entries { get; set; }
    }
}
