/*
 * Asks for a section by its name within the laboratory chosen by LaboratoryId.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    public class GetByNameRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
        public string SectionName { get; set; }
    }
}
