/*
 * Looks a request up by its RequestIdent string within the laboratory given by LaboratoryId, and
 * carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetByIdentRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public string RequestIdent { get; set; }
        public int LaboratoryId { get; set; }
    }
}
