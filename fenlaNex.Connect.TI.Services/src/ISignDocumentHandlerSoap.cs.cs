/*
 * The same signing flow over the Soap.SignatureService types, taking a List instead of an array
 * and an optional CancellationToken; it has no card lookup method.
 */
using fenlaNex.Connect.TI.Services.Soap.SignatureService;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services
{
    public interface ISignDocumentHandlerSoap
    {
        Task<string> GetJobNumberAsync(CancellationToken cancellationToken = default);
        Task<SignDocumentResponse> SignDocumentsAsync(string jobNumber, string cardHandle, List<SignRequest> documents, CancellationToken cancellationToken = default);
        SignRequest CreateSignRequestObject(Document document, string requestId);
    }
}
