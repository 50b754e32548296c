using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    /// <summary>
    /// Does not implement IStatusCodeResponse, unlike the sender-based list.
    /// </summary>
    public class GetListByClientIdResponse
    {
        public GetListByClientIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Resolves to the patient GetByIdResponse in this namespace, although the Request
        /// namespace is imported as well.
        /// </summary>
        public GetByIdResponse.PatientInfo[] Entries { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0
        }
    }
}
