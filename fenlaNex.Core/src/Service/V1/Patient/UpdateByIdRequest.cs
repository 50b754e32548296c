/*
 * Carries a Token and the changed patient record as a PatientInfo.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Patient
{
    public class UpdateByIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }

        public GetByIdResponse.PatientInfo Patient { get; set; }
    }
}
