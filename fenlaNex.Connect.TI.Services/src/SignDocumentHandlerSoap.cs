/*
 * Signs documents through a connector's signature service over SOAP with a client certificate. The
 * methods fit together as a sequence: GetJobNumberAsync obtains a job number,
 * CreateSignRequestObject wraps each document in a SignRequest with fixed options, and
 * SignDocumentsAsync sends the job number, card handle and requests in one envelope. Both remote
 * calls post through a new SoapRequester and deserialize the reply string into the
 * signature-service response type. No exceptions are caught here, so transport errors, SOAP faults
 * and parsing errors reach the caller.
 */
namespace fenlaNex.Connect.TI.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using fenlaNex.Connect.TI.Services.Soap;
    using fenlaNex.Connect.TI.Services.Soap.SignatureService;

    public class SignDocumentHandlerSoap : ISignDocumentHandlerSoap
    {
        /// <summary>
        /// Signature type URI that CreateSignRequestObject places into every request it builds.
        /// </summary>
        private const string SignatureTypeUriPdfA = "http://uri.etsi.org/02778/3";

        private readonly string eventServiceUrl;

        private readonly string signatureServiceUrl;

        private readonly Context context;

        private readonly X509Certificate2 certificate;

        public SignDocumentHandlerSoap(string eventServiceUrl, string signatureServiceUrl, Context context, X509Certificate2 certificate)
        {
            this.eventServiceUrl = eventServiceUrl ?? throw new ArgumentNullException(nameof(eventServiceUrl));
            this.signatureServiceUrl = signatureServiceUrl ?? throw new ArgumentNullException(nameof(signatureServiceUrl));
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
        }

        /// <summary>
        /// Needs nothing beyond the stored context. The job number is read directly from the
        /// GetJobNumberResponse element, so a reply without that element ends in
        /// NullReferenceException.
        /// </summary>
        public async Task<string> GetJobNumberAsync(CancellationToken cancellationToken = default)
        {
            var action = this.signatureServiceUrl + "/GetJobNumber";
            var envelope = SignatureServiceSoapContracts.BuildGetJobNumberEnvelope(this.context);

            var soapRequester = new SoapRequester(this.signatureServiceUrl, action, envelope, this.certificate);
            var result = await soapRequester.RequestAsync();

            var ser = new XmlSerializer(typeof(SoapResponse));
            SoapResponse response;
            using (var reader = new StringReader(result))
            {
                response = (SoapResponse)ser.Deserialize(reader);
            }

            return response.Body.GetJobNumberResponse.JobNumber;
        }

        /// <summary>
        /// The job number and card handle must be non-empty. The document list must be non-null but
        /// may be empty, and it is passed to the envelope builder unchanged. The method returns the
        /// SignDocumentResponse element itself without checking its content.
        /// </summary>
        public async Task<SignDocumentResponse> SignDocumentsAsync(string jobNumber, string cardHandle, List<SignRequest> documents, CancellationToken cancellationToken = default)
        {
            if (jobNumber == null) throw new ArgumentNullException(nameof(jobNumber));
            if (jobNumber.Length == 0) throw new ArgumentException(nameof(jobNumber));
            if (cardHandle == null) throw new ArgumentNullException(nameof(cardHandle));
            if (cardHandle.Length == 0) throw new ArgumentException(nameof(cardHandle));
            if (documents == null) throw new ArgumentNullException(nameof(documents));

            var action = this.signatureServiceUrl + "/SignDocuments";
            var envelope = SignatureServiceSoapContracts.BuildSignDocumentsEnvelope(this.context, cardHandle, jobNumber, documents);

            var soapRequester = new SoapRequester(this.signatureServiceUrl, action, envelope, this.certificate);
            var result = await soapRequester.RequestAsync();

            var ser = new XmlSerializer(typeof(SoapResponse));
            SoapResponse response;
            using (var reader = new StringReader(result))
            {
                response = (SoapResponse)ser.Deserialize(reader);
            }

            return response.Body.SignDocumentResponse;
        }

        public SignRequest CreateSignRequestObject(Document document, string requestId)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (requestId == null) throw new ArgumentNullException(nameof(requestId));
            if (requestId.Length == 0) throw new ArgumentException(nameof(requestId));

            // Every request gets the same signature type and sets revocation info to the string
            // false; the document and requestId are stored exactly as given.
            return new SignRequest
            {
                Document = document,
                IncludeRevocationInfo = "false",
                RequestID = requestId,
                OptionalInputs = new OptionalInputs { SignatureType = SignatureTypeUriPdfA },
            };
        }
    }
}
