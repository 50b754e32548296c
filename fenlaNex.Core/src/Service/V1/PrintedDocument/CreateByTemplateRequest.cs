/*
 * Carries a Token and a printed document record in the PrintedDocumentInfo shape from
 * GetByIdResponse.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class CreateByTemplateRequest: INeedTokenRequest
    {
        public string Token { get; set; }
        public GetByIdResponse.PrintedDocumentInfo PrintedDocument{ get; set; }
    }
}
