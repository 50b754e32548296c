/*
 * Asks for a laboratory test by its ident within the laboratory chosen by LaboratoryId.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class GetByIdentRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string TestIdent { get; set; }
        public int LaboratoryId { get; set; }
    }
}
