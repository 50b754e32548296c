/*
 * Returns NewLaboratoryTestId, which reads 0 unless set. The failure codes are an unknown section
 * and an ident that already exists.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Document;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class CreateByTemplateResponse : IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            SectionNotFound = 1,
            IdentAlreadyExists = 2,
        }

        public int NewLaboratoryTestId { get; set; }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
    }
}
