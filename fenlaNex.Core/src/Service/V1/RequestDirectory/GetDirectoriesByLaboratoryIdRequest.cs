/*
 * Asks for the request directories of one laboratory by LaboratoryId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    public class GetDirectoriesByLaboratoryIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }
}
