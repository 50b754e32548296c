/*
 * Asks for the materials of one laboratory, chosen by LaboratoryId and authorized by Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetMaterialsByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }
}
