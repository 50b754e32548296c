/*
 * Returns the matching section as the LaboratorySectionInfo used by GetById, or SectionNotFound
 * when there is no match.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    public class GetByLaboratoryTestIdentResponse : IStatusCodeResponse<GetByLaboratoryTestIdentResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            SectionNotFound = 1,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public GetByIdResponse.LaboratorySectionInfo LaboratorySection { get; set; }
    }
}
