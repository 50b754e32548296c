/*
 * Names one laboratory section by SectionId, together with the Token that INeedTokenRequest
 * requires.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    /// <summary>
    /// Request for <see cref="V1.LaboratorySection.LaboratorySectionService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int SectionId { get; set; }
    }
}
