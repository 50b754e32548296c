/*
 * Declares the XML and message contracts and the WCF client for two signature service calls:
 * fetching a job number and signing documents. A caller fills a SignDocument with a card handle,
 * the call context, the job number from GetJobNumberAsync and one SignRequest per document. The
 * public client methods wrap such a body into its unwrapped message contract before the channel
 * sends it. The XmlElement orders and namespaces fix the exact element sequence of each body. The
 * binding, plain http or https with a client certificate, is chosen once per client from
 * EndpointConfiguration.
 */
namespace fenlaNex.Connect.TI.Services.SignatureService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    // Most of the svcutil output for SignatureService v7.4 was not shipped. These are the types
    // that the interface in GemKSig_V1_7.cs and SignDocumentHandler name, with the members
    // SignDocumentHandler uses. The DSS/XAdES/xmldsig types below are only named by the
    // interface's [ServiceKnownType] lists and carry no members.

    [XmlType(Namespace = "http://uri.etsi.org/01903/v1.3.2#")]
    public partial class SPUserNoticeType { }

    [XmlType(Namespace = "http://uri.etsi.org/01903/v1.3.2#")]
    public partial class QualifyingPropertiesReferenceType { }

    [XmlType(Namespace = "http://uri.etsi.org/01903/v1.3.2#")]
    public partial class QualifyingPropertiesType { }

    [XmlType(Namespace = "http://uri.etsi.org/01903/v1.3.2#")]
    public partial class GenericTimeStampType { }

    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    public partial class DHKeyValueType { }

    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    public partial class AgreementMethodType { }

    [XmlType(Namespace = "http://www.w3.org/2001/04/xmlenc#")]
    public partial class EncryptedType { }

    [XmlType(Namespace = "urn:oasis:names:tc:SAML:1.0:assertion")]
    public partial class AttributeDesignatorType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
    public partial class VerifiedUnderSignaturePolicyType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
    public partial class VerifyUnderSignaturePolicyType { }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public partial class SignaturePropertiesType { }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public partial class ManifestType { }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public partial class SignatureType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:verificationreport:schema#")]
    public partial class SigningTimeInfoType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:verificationreport:schema#")]
    public partial class DetailedSignatureReportType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:verificationreport:schema#")]
    public partial class EvidenceRecordValidityType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class DetailType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class UpdateSignatureInstructionType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class ResponseBaseType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class RequestBaseType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class DocumentBaseType { }

    [XmlType(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public partial class Property { }

    [XmlType(Namespace = "http://uri.etsi.org/02231/v2#")]
    public partial class TSLSchemeInformationType { }

    [XmlType(Namespace = "http://uri.etsi.org/02231/v2#")]
    public partial class TSPType { }

    [XmlType(Namespace = "http://uri.etsi.org/02231/v2#")]
    public partial class NonEmptyMultiLangURIType { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class GetJobNumber
    {
        /// <summary>
        /// Context is qualified with the connector context namespace rather than the operation's
        /// own, so it serializes as a child element from that namespace.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0", Order = 0)]
        public ContextType Context { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class GetJobNumberResponse
    {
        /// <summary>
        /// The job number comes back as plain text and is meant to be passed unchanged into
        /// SignDocument.JobNumber; nothing here parses it.
        /// </summary>
        [XmlElement(Order = 0)]
        public string JobNumber { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class SignDocument
    {
        /// <summary>
        /// Order 0 to 3 fix the element sequence CardHandle, Context, JobNumber, SignRequest, and
        /// XmlSerializer writes them in exactly this order, so changing an Order value reorders the
        /// request body; CardHandle is qualified with the connector common namespace.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 0)]
        public string CardHandle { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0", Order = 1)]
        public ContextType Context { get; set; }

        [XmlElement(Order = 2)]
        public string JobNumber { get; set; }

        /// <summary>
        /// Each array item is written as its own SignRequest element directly under SignDocument,
        /// with no wrapping list element, so one document gives one SignRequest element.
        /// </summary>
        [XmlElement("SignRequest", Order = 3)]
        public SignRequest[] SignRequest { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class SignRequest
    {
        [XmlElement(Order = 0)]
        public SignRequestOptionalInputs OptionalInputs { get; set; }

        [XmlElement(Order = 1)]
        public DocumentType2 Document { get; set; }

        [XmlElement(Order = 2)]
        public bool IncludeRevocationInfo { get; set; }

        /// <summary>
        /// Serialized as an xs:ID attribute, so it must be a valid XML name and unique within the
        /// message; the plugin's ids "Doc1", "Doc2" meet both, and the reply's RequestID is how
        /// responses are matched back to their files.
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string RequestID { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class SignRequestOptionalInputs
    {
        /// <summary>
        /// Carries the signature type URI as an anyURI element in the DSS core namespace; it is the
        /// only optional input this contract can send.
        /// </summary>
        [XmlElement(Namespace = "urn:oasis:names:tc:dss:1.0:core:schema", DataType = "anyURI", Order = 0)]
        public string SignatureType { get; set; }
    }

    [XmlType(TypeName = "DocumentType", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public partial class DocumentType2 { }

    [MessageContract(IsWrapped = false)]
    public partial class GetJobNumberRequest
    {
        /// <summary>
        /// With IsWrapped false, the message body is the GetJobNumber element itself with no extra
        /// wrapper around it; the other unwrapped contracts here work the same way.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4", Order = 0)]
        public GetJobNumber GetJobNumber;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetJobNumberResponse1
    {
        /// <summary>
        /// The reply body is read straight into GetJobNumberResponse, so callers reach the number
        /// as response.GetJobNumberResponse.JobNumber.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4", Order = 0)]
        public GetJobNumberResponse GetJobNumberResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class SignDocumentRequest
    {
        /// <summary>
        /// Holds the complete SignDocument body; callers of the public SignDocumentAsync overload
        /// only supply the inner SignDocument and get this wrapper built for them.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4", Order = 0)]
        public SignDocument SignDocument;
    }

    [MessageContract(WrapperName = "SignDocumentResponse", WrapperNamespace = "http://ws.gematik.de/conn/SignatureService/v7.4", IsWrapped = true)]
    public partial class SignDocumentResponse { }

    [MessageContract(IsWrapped = false)]
    public partial class VerifyDocumentRequest { }

    [MessageContract(IsWrapped = false)]
    public partial class VerifyDocumentResponse1 { }

    [MessageContract(IsWrapped = false)]
    public partial class StopSignatureRequest { }

    [MessageContract(IsWrapped = false)]
    public partial class StopSignatureResponse1 { }

    public partial class SignatureServicePortTypeClient : ClientBase<SignatureServicePortType>, SignatureServicePortType
    {
        /// <summary>
        /// The chosen value selects the binding in GetBindingForEndpoint, and its text also becomes
        /// the endpoint's name.
        /// </summary>
        public enum EndpointConfiguration
        {
            /// <summary>
            /// Plain http through BasicHttpBinding, without transport security.
            /// </summary>
            SignatureServicePort,

            /// <summary>
            /// https with a client certificate on the transport; the certificate has to be put on
            /// the client's ClientCredentials before the first call, or the TLS handshake has none
            /// to present.
            /// </summary>
            SignatureServicePortSslCert,
        }

        /// <summary>
        /// The binding comes from the configuration value, and the address string is parsed into an
        /// EndpointAddress, so a malformed address throws here before any call is made.
        /// </summary>
        public SignatureServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            // The endpoint name is the enum member's text, for example
            // "SignatureServicePortSslCert".
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        /// <summary>
        /// The explicit interface members pass the request message straight to the WCF channel,
        /// which serializes it by the message contract attributes above; nothing else happens
        /// before or after the call.
        /// </summary>
        System.Threading.Tasks.Task<VerifyDocumentResponse1> SignatureServicePortType.VerifyDocumentAsync(VerifyDocumentRequest request)
        {
            return base.Channel.VerifyDocumentAsync(request);
        }

        System.Threading.Tasks.Task<SignDocumentResponse> SignatureServicePortType.SignDocumentAsync(SignDocumentRequest request)
        {
            return base.Channel.SignDocumentAsync(request);
        }

        /// <summary>
        /// Wraps the bare body into a SignDocumentRequest and then calls through the explicit
        /// interface member, so this takes the same channel path as a caller that holds the
        /// interface.
        /// </summary>
        public System.Threading.Tasks.Task<SignDocumentResponse> SignDocumentAsync(SignDocument SignDocument)
        {
            return ((SignatureServicePortType)this).SignDocumentAsync(new SignDocumentRequest { SignDocument = SignDocument });
        }

        System.Threading.Tasks.Task<GetJobNumberResponse1> SignatureServicePortType.GetJobNumberAsync(GetJobNumberRequest request)
        {
            return base.Channel.GetJobNumberAsync(request);
        }

        /// <summary>
        /// Does the same wrapping as SignDocumentAsync, here for the job number body.
        /// </summary>
        public System.Threading.Tasks.Task<GetJobNumberResponse1> GetJobNumberAsync(GetJobNumber GetJobNumber)
        {
            return ((SignatureServicePortType)this).GetJobNumberAsync(new GetJobNumberRequest { GetJobNumber = GetJobNumber });
        }

        /// <summary>
        /// Reachable only through the interface; no public overload wraps a body for this call.
        /// </summary>
        System.Threading.Tasks.Task<StopSignatureResponse1> SignatureServicePortType.StopSignatureAsync(StopSignatureRequest request)
        {
            return base.Channel.StopSignatureAsync(request);
        }

        /// <summary>
        /// Any value other than SignatureServicePortSslCert, including an undefined enum value,
        /// gets the plain http binding.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if (endpointConfiguration == EndpointConfiguration.SignatureServicePortSslCert)
            {
                // The buffer size, message size and reader quotas are raised to their maximum, so
                // large signed documents in a reply are not rejected by the default 64 KB limit;
                // cookies the server sets are kept between calls.
                var result = new BasicHttpsBinding { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max, AllowCookies = true };
                // Certificate client credentials make the https transport present a client
                // certificate during the handshake.
                result.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                return result;
            }

            // Uses the same size limits as the https branch, but without any transport security.
            return new BasicHttpBinding { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max, AllowCookies = true };
        }
    }
}
