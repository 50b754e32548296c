using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    /// <summary>
    /// Result of creating a patient.
    /// </summary>
    public class CreateByTemplateResponse: IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        /// <summary>
        /// Not nullable, so it is 0 whenever creation does not succeed.
        /// </summary>
        public int NewPatientId { get; set; }
        public CreateByTemplateResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Übermittelte SenderId ist keine gültige SenderId 
            /// </summary>
            InvalidSender = 1

        }
    }
}
