/*
 * Asks for the section of a laboratory test, given by its ident within the laboratory chosen by
 * LaboratoryId.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    public class GetByLaboratoryTestIdentRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
        public string LaboratoryTestIdent { get; set; }
    }
}
