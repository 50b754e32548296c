/*
 * Asks for one request document by RequestDocumentId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDocument
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int RequestDocumentId { get; set; }
    }
}
