/*
 * Returns the matching test as the LaboratoryTestInfo used by GetById. It separates an unknown
 * test from an unknown laboratory.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class GetByIdentResponse : IStatusCodeResponse<GetByIdentResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            TestNotFound = 1,
            LaboratoryNotFound = 2
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public GetByIdResponse.LaboratoryTestInfo LaboratoryTest { get; set; }
    }
}
