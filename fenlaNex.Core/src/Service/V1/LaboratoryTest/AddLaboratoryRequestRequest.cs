/*
 * Links one laboratory test, by LaboratoryTestId, to one laboratory request, by
 * LaboratoryRequestId.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class AddLaboratoryRequestRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryTestId { get; set; }
        public int LaboratoryRequestId { get; set; }
    }
}
