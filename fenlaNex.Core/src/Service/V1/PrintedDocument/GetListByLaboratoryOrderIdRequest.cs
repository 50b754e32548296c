/*
 * Asks for the printed documents of one laboratory order by LaboratoryOrderId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class GetListByLaboratoryOrderIdRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryOrderId { get; set; }
    }
}
