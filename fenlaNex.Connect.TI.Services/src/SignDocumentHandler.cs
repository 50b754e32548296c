/*
 * Drives document signing through the connector's signature service, and uses the event service to
 * find the HBA card. SignDocumentsAsync needs a job number, a card handle and sign requests, which
 * GetJobNumberAsync, GetHbaCardHandleAsync and CreateSignRequestObject supply. The class does not
 * enforce that order of calls. Both clients share one context and one client certificate.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.SignatureService;

namespace fenlaNex.Connect.TI.Services
{
    public class SignDocumentHandler : ISignDocumentHandler
    {
        /// <summary>
        /// Set as OptionalInputs.SignatureType on every request built by CreateSignRequestObject.
        /// </summary>
        private const string SignatureTypeUriPdfA = "http://uri.etsi.org/02778/3";
        private ContextType context;
        private readonly EventServicePortTypeClient eventServiceClient;
        private readonly SignatureServicePortTypeClient signatureServiceClient;

        public SignDocumentHandler(string eventServiceUrl, string signatureServiceUrl, ContextType context, X509Certificate2 certificate)
        {
            if (eventServiceUrl == null)
            {
                throw new ArgumentNullException(nameof(eventServiceUrl));
            }

            if (signatureServiceUrl == null)
            {
                throw new ArgumentNullException(nameof(signatureServiceUrl));
            }

            // Every argument is checked before either client is built, so a failed constructor
            // creates no client.
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            this.context = context ?? throw new ArgumentNullException(nameof(context));

            eventServiceClient = new EventServicePortTypeClient(EventServicePortTypeClient.EndpointConfiguration.EventServicePortSslCert, eventServiceUrl);
            eventServiceClient.ClientCredentials.ClientCertificate.Certificate = certificate;

            signatureServiceClient = new SignatureServicePortTypeClient(
                SignatureServicePortTypeClient.EndpointConfiguration.SignatureServicePortSslCert, signatureServiceUrl);
            signatureServiceClient.ClientCredentials.ClientCertificate.Certificate = certificate;
        }

        /// <summary>
        /// Asks the signature service for a fresh job number, which SignDocumentsAsync sends back
        /// in its request.
        /// </summary>
        public async Task<string> GetJobNumberAsync()
        {
            var getJobNumberRequest = new GetJobNumber { Context = context };
            var response = await signatureServiceClient.GetJobNumberAsync(getJobNumberRequest);

            return response.GetJobNumberResponse.JobNumber;
        }

        /// <summary>
        /// Filters the terminal's cards locally down to HBA cards whose Iccsn matches exactly.
        /// Returns null when none match and throws InvalidOperationException when several do.
        /// </summary>
        public async Task<CardInfoType> GetHbaCardHandleAsync(string cardTerminalId, string iccsn)
        {
            var getCardsRequest = new GetCards { Context = context, CtId = cardTerminalId, mandantwide = true };
            var response = await eventServiceClient.GetCardsAsync(getCardsRequest);

            return response.GetCardsResponse.Cards.SingleOrDefault(c =>
                c.CardType == CardTypeType.HBA && c.Iccsn.Equals(iccsn));
        }

        public async Task<SignDocumentResponse> SignDocumentsAsync(string jobNumber, string cardHandle,
            SignRequest[] documents)
        {
            var signDocument = new SignDocument { Context = context, CardHandle = cardHandle, JobNumber = jobNumber, SignRequest = documents };
            // Returns the raw service response; no per-request result is checked here.
            return await signatureServiceClient.SignDocumentAsync(signDocument);
        }

        public SignRequest CreateSignRequestObject(DocumentType2 document, string requestId)
        {
            // Every request asks for no revocation info and carries the caller's requestId
            // unchanged as RequestID.
            return new SignRequest { Document = document, IncludeRevocationInfo = false, RequestID = requestId, OptionalInputs = new SignRequestOptionalInputs { SignatureType = SignatureTypeUriPdfA} };
        }
    }
}
