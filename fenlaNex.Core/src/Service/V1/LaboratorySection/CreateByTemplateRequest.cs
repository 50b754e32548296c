/*
 * Sends a LaboratorySectionInfo as the template for a new laboratory section.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    public class CreateByTemplateRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.LaboratorySectionInfo LaboratorySection { get; set; }
    }
}
