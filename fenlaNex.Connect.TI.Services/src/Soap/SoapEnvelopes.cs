/*
 * Maps SOAP 1.1 envelopes, and the reply elements of the event, card and signature services, onto
 * classes for XmlSerializer. Each service namespace has its own SoapRequest and SoapResponse,
 * whose Body is typed by that namespace's RequestBody or ResponseBody, so there is one envelope
 * class per service around the generic SOAP frame. TraceResponse reads only the fault part of an
 * envelope. The reply classes pick each child element from the schema namespace the reply uses for
 * it, which often differs from the parent's namespace.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap
{
    /// <summary>
    /// Envelope of a fault reply; SoapRequester reads Body.Fault.Faultstring from it.
    /// </summary>
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class TraceResponse
    {
        /// <summary>
        /// Body and Fault must be in the SOAP envelope namespace; elements with the same local name
        /// in another namespace are not matched and leave the property null.
        /// </summary>
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public TraceBody Body { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class TraceBody
    {
        /// <summary>
        /// Fault stays null when the reply carries no fault element, so a caller has to check it
        /// before reading Faultstring.
        /// </summary>
        [XmlElement(ElementName = "Fault", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public Fault Fault { get; set; }
    }
}

namespace fenlaNex.Connect.TI.Services.Soap.EventService
{
    /// <summary>
    /// The same class names recur in three namespaces; a file that imports more than one of them,
    /// as StandalonePlugin does, has to qualify every use of these names.
    /// </summary>
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapRequest
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public RequestBody Body { get; set; }
    }

    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapResponse
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBody Body { get; set; }
    }

    /// <summary>
    /// Status comes from the common namespace and CardTerminals from the card terminal info
    /// namespace, both different from the root's own namespace; if a namespace does not match, the
    /// property stays null rather than failing.
    /// </summary>
    [XmlRoot(ElementName = "GetCardTerminalsResponse", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public class GetCardTerminalsResponse
    {
        [XmlElement(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public Status Status { get; set; }
        [XmlElement(ElementName = "CardTerminals", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public CardTerminals CardTerminals { get; set; }
    }

    [XmlRoot(ElementName = "GetCardsResponse", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public class GetCardsResponse
    {
        [XmlElement(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public Status Status { get; set; }
        [XmlElement(ElementName = "Cards", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public Cards Cards { get; set; }
    }
}

namespace fenlaNex.Connect.TI.Services.Soap.CardService
{
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapRequest
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public RequestBody Body { get; set; }
    }

    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapResponse
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBody Body { get; set; }
    }

    /// <summary>
    /// PinResponseType of CardServiceCommon: VerifyPin, ChangePin and UnblockPin answer with it.
    /// </summary>
    public class PinResponse
    {
        /// <summary>
        /// Shared by the three PIN replies, which differ only in their class and thus element name.
        /// </summary>
        [XmlElement(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public Status Status { get; set; }
        [XmlElement(ElementName = "PinResult", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string PinResult { get; set; }
        /// <summary>
        /// Read as an int: a reply without LeftTries leaves it at 0, and non-numeric text makes
        /// deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "LeftTries", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public int LeftTries { get; set; }
    }

    public class VerifyPinResponse : PinResponse { }

    public class ChangePinResponse : PinResponse { }

    public class UnblockPinResponse : PinResponse { }

    /// <summary>
    /// Unlike PinResponse, PinStatus and LeftTries are taken from the card service namespace, not
    /// the card service common one, so the two classes cannot read each other's replies.
    /// </summary>
    public class GetPinStatusResponse
    {
        [XmlElement(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public Status Status { get; set; }
        /// <summary>
        /// Kept as plain text; the state names are not checked here.
        /// </summary>
        [XmlElement(ElementName = "PinStatus", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string PinStatus { get; set; }
        [XmlElement(ElementName = "LeftTries", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public int LeftTries { get; set; }
    }
}

namespace fenlaNex.Connect.TI.Services.Soap.SignatureService
{
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapRequest
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public RequestBody Body { get; set; }
    }

    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class SoapResponse
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBody Body { get; set; }
    }

    [XmlRoot(ElementName = "GetJobNumberResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class GetJobNumberResponse
    {
        /// <summary>
        /// JobNumber is qualified with the signature service namespace, the same namespace as its
        /// parent.
        /// </summary>
        [XmlElement(ElementName = "JobNumber", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public string JobNumber { get; set; }
    }

    [XmlRoot(ElementName = "SignDocumentResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class SignDocumentResponse
    {
        /// <summary>
        /// Each SignResponse child element becomes one list entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "SignResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public List<SignResponse> SignResponse { get; set; }
    }

    /// <summary>
    /// These classes have no members, so XmlSerializer skips any content inside these elements, as
    /// it ignores elements it has no mapping for.
    /// </summary>
    [XmlRoot(ElementName = "AttachmentReference", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class AttachmentReference
    {
    }

    [XmlRoot(ElementName = "DigestAndAlgorithm", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
    public class DigestAndAlgorithm
    {
    }
}
