/*
 * Returns the id of the newly created section in NewLaboratorySectionId, which reads 0 unless set.
 * LaboratoryNotFound is the only failure code.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Document;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            LaboratoryNotFound = 1,
        }

        public int NewLaboratorySectionId { get; set; }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
