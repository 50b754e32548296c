using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Patient
{
    /// <summary>
    /// Does not implement IStatusCodeResponse, so interface-based handling does not cover it.
    /// </summary>
    public class UpdateByIdResponse
    {
        public UpdateByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet 
            /// </summary>
            Success = 0,
            /// <summary>
            /// Patient wurde nicht gefunden.
            /// </summary>
            NotFound =1,
            /// <summary>
            /// Ungülige SenderId 
            /// </summary>
            InvalidSender =2,


        }
    }
}
