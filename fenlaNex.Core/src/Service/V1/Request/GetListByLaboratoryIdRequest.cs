/*
 * Names the laboratory whose requests are wanted and carries the Token.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }
}
