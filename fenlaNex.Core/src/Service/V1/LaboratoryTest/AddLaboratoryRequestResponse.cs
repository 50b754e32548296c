/*
 * Reports whether linking a test to a request worked. LaboratoriesNotMatching is the only declared
 * failure code.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class AddLaboratoryRequestResponse : IStatusCodeResponse<AddLaboratoryRequestResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            LaboratoriesNotMatching = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
