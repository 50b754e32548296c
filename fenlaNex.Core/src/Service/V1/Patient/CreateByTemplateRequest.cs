/*
 * Carries a Token and a patient record, in the PatientInfo shape from the patient GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Patient
{
    public class CreateByTemplateRequest: INeedTokenRequest
    {
        public string Token { get; set; }

        public GetByIdResponse.PatientInfo Patient{ get; set; }
    }
}
