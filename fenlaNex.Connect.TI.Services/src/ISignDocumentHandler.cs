/*
 * Signing contract: get a job number, look up a card by terminal id and ICCSN, build SignRequest
 * objects, and submit an array of them under one job number and card handle.
 */
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.SignatureService;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services
{
    public interface ISignDocumentHandler
    {
        Task<string> GetJobNumberAsync();
        Task<CardInfoType> GetHbaCardHandleAsync(string cardTerminalId, string iccsn);
        Task<SignDocumentResponse> SignDocumentsAsync(string jobNumber, string cardHandle, SignRequest[] documents);
        SignRequest CreateSignRequestObject(DocumentType2 document, string requestId);
    }
}
