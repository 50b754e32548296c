/*
 * Asks for one printed document by PrintedDocumentId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int PrintedDocumentId { get; set; }
    }
}
