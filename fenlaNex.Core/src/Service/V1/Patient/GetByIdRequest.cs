/*
 * Asks for a single patient by PatientId and carries a Token string.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.Patient
{
    public class GetByIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int PatientId { get; set; }
    }
}
