using System.Collections.Generic;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    /// <summary>
    /// Result of a patient search.
    /// </summary>
    public class GetListDetectResponse : IStatusCodeResponse<GetListDetectResponse.StatusCode>
    {
        public GetListDetectResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Declared as IEnumerable rather than an array, unlike the other list responses.
        /// </summary>
        public IEnumerable<GetByIdResponse.PatientInfo> Entries { get; set; }

        /// <summary>
        /// The failure codes cover too little data to search on and missing sender ids.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Die Daten waren nicht ausreichend um eine Suche durchzuführen.
            /// </summary>
            InsufficientData = 1,
            /// <summary>
            /// Es wurden keine SenderIds angeben.
            /// </summary>
            SenderIdsMissing = 2

        }
    }
}
