/*
 * Carries a Token and the changed printed document as a PrintedDocumentInfo.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class UpdateByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.PrintedDocumentInfo PrintedDocument{ get; set; }
    }
}
