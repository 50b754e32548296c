/*
 * Asks for the request documents of one DocumentId and carries a Token.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestDocument
{
    public class GetListByDocumentIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int DocumentId { get; set; }
    }
}
