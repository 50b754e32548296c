/*
 * Extension methods that give IPatient access to RestPatient for reading, updating and creating
 * patients and for listing them by sender, by client or by detection criteria. Each method casts
 * the receiver to RestPatient and awaits the same-named method, passing every argument through
 * untouched. A receiver of another type makes the awaited task throw InvalidCastException.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Components;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Patient;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestPatientExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IPatient patient, int patientId)
        {
            return await ((RestPatient) patient).GetByIdAsync(patientId);
        }

        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IPatient _patient, GetByIdResponse.PatientInfo patient)
        {
            return await ((RestPatient) _patient).UpdateByIdAsync(patient);
        }

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IPatient _patient, GetByIdResponse.PatientInfo patient)
        {
            return await ((RestPatient) _patient).CreateByTemplateAsync(patient);
        }

        /// <summary>
        /// All six detection criteria are forwarded in the same order; senderIds stays the same
        /// array reference and null strings are not replaced.
        /// </summary>
        public static async Task<GetListDetectResponse> GetListDetectAsync(this IPatient patient, string firstname, string lastname, DateZero dateOfBirth, Gender gender, string insurantIdent, int[] senderIds)
        {
            return await ((RestPatient) patient).GetListDetectAsync(firstname, lastname, dateOfBirth, gender, insurantIdent, senderIds);
        }

        public static async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(this IPatient patient, int senderId)
        {
            return await ((RestPatient) patient).GetListBySenderIdAsync(senderId);
        }

        public static async Task<GetListByClientIdResponse> GetListByClientIdAsync(this IPatient patient, int clientId)
        {
            return await ((RestPatient) patient).GetListByClientIdAsync(clientId);
        }
    }
}
