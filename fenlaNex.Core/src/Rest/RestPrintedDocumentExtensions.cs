/*
 * Extension methods routing IPrintedDocument calls to RestPrintedDocument. They read a printed
 * document by id, create one from a template, list by laboratory order id, update by id and list
 * by several sender ids filtered by signing status. Each casts the receiver and awaits the
 * same-named method, so a receiver of any other type faults the task with InvalidCastException.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Service.V1.PrintedDocument;

namespace fenlaNex.Core.Rest
{
    public static class RestPrintedDocumentExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IPrintedDocument printedDocument, int printedDocumentId)
        {
            return await ((RestPrintedDocument) printedDocument).GetByIdAsync(printedDocumentId);
        }

        public static async Task<CreateByTemplateResponse> CreateByTemplateAsync(this IPrintedDocument _printedDocument, GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            return await ((RestPrintedDocument) _printedDocument).CreateByTemplateAsync(printedDocument);
        }

        public static async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(this IPrintedDocument printedDocument, int laboratoryOrderId)
        {
            return await ((RestPrintedDocument) printedDocument).GetListByLaboratoryOrderIdAsync(laboratoryOrderId);
        }

        public static async Task<UpdateByIdResponse> UpdateByIdAsync(this IPrintedDocument _printedDocument, GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            return await ((RestPrintedDocument) _printedDocument).UpdateByIdAsync(printedDocument);
        }

        /// <summary>
        /// Both arrays are passed through untouched; SigningStatus comes from the
        /// fenlaNex.Core.Common.PrintedDocument namespace imported above.
        /// </summary>
        public static async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(this IPrintedDocument _printedDocument, int[] senderIds, SigningStatus[] signingStatus)
        {
            return await ((RestPrintedDocument) _printedDocument).GetListByMultipleSenderIdsAsync(senderIds, signingStatus);
        }
    }
}
