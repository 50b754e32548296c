/*
 * Asks for the sections of one laboratory, chosen by LaboratoryId and authorized by Token.
 */
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetSectionsByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }
}
