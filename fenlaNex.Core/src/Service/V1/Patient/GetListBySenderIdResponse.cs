using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Patient
{
    /// <summary>
    /// List of patients for a sender; Success is its only status code.
    /// </summary>
    public class GetListBySenderIdResponse : IStatusCodeResponse<GetListBySenderIdResponse.StatusCode>
    {
        public GetListBySenderIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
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
