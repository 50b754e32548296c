/*
 * Reports the outcome of a test update: Success, an unknown test, an unknown section, or an ident
 * that already exists.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class UpdateByIdResponse : IStatusCodeResponse<UpdateByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            TestNotFound = 1,
            SectionNotFound = 2,
            IdentAlreadyExists = 3,
        }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
