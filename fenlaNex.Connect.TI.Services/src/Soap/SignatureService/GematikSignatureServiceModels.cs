/*
 * XmlSerializer model for two gematik SignatureService operations, GetJobNumber and SignDocument.
 * SignatureServiceSoapContracts builds a SoapRequest whose RequestBody has only one operation set,
 * then turns it into text in BuildXmlString. A sign request nests as SignDocument, then a list of
 * SignRequest, each with OptionalInputs and a Document, and each element carries its own
 * namespace: gematik, OASIS DSS or the DSS-X signature policy profile. The job number given to
 * BuildSignDocumentsEnvelope is used as passed; nothing here fetches or checks it. ResponseBody,
 * Status and Base64Signature map the reply side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap.SignatureService
{
    /// <summary>
    /// Result is read as plain text; callers compare the string themselves because no enum maps its
    /// values.
    /// </summary>
    [XmlRoot(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public  class Status
    {
        [XmlElement(ElementName = "Result", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string Result { get; set; }
    }

    /// <summary>
    /// Both operations share one Body type; XmlSerializer leaves out null elements, so only the
    /// operation the builder sets appears in the envelope.
    /// </summary>
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class RequestBody
    {
        [XmlElement(ElementName = "GetJobNumber", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public GetJobNumber GetJobNumber { get; set; }

        [XmlElement(ElementName = "SignDocument", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public SignDocument SignDocument { get; set; }
    }
    /// <summary>
    /// On deserialization only the response element actually present is filled, and the other
    /// property stays null, so callers tell the operation apart by which one is non-null.
    /// </summary>
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBody
    {
        [XmlElement(ElementName = "GetJobNumberResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public GetJobNumberResponse GetJobNumberResponse { get; set; }

        [XmlElement(ElementName = "SignDocumentResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public SignDocumentResponse SignDocumentResponse { get; set; }
    }


    /// <summary>
    /// Static helpers that assemble a complete request envelope and return it as XML text, ready to
    /// be sent.
    /// </summary>
    public class SignatureServiceSoapContracts
    {
        /// <summary>
        /// Sets only GetJobNumber on the body, so the envelope carries a single GetJobNumber
        /// element with the given context; a null context just drops the Context element.
        /// </summary>
        public static string BuildGetJobNumberEnvelope(Context context)
        {
            var env = new SoapRequest()
            {
                Body = new RequestBody()
                {
                    GetJobNumber = new GetJobNumber()
                    {
                        Context = context

                    },

                }
            };

            return BuildXmlString(env);
        }

        /// <summary>
        /// Each entry of signRequests becomes one SignRequest element under SignDocument; a null or
        /// empty list produces no SignRequest elements at all, and the request is still built.
        /// </summary>
        public static string BuildSignDocumentsEnvelope(Context context, string cardHandle, string jobNumber, List<SignRequest> signRequests)
        {
            var env = new SoapRequest()
            {
                Body = new RequestBody()
                {
                    SignDocument = new SignDocument()
                    {
                        Context = context,
                        CardHandle = cardHandle,
                        JobNumber = jobNumber,
                        SignRequests = signRequests,
                        TvMode = "NONE"
                    }
                }
            };

            return BuildXmlString(env);
        }

        /// <summary>
        /// Creates a serializer for the runtime type of the envelope and writes it into a
        /// StringWriter, so the XML declaration states UTF-16, the encoding that StringWriter
        /// reports.
        /// </summary>
        static string BuildXmlString(SoapRequest env)
        {
            var x = new XmlSerializer(env.GetType());
            using (var sw = new StringWriter())
            {
                x.Serialize(sw, env);
                // ToString is taken inside the using block, before the writer is disposed, and
                // returns all the text written so far.
                return sw.ToString();
            }
        }
    }


    #region Request

    /// <summary>
    /// The GetJobNumber request carries nothing but the connector context.
    /// </summary>
    [XmlRoot(ElementName = "GetJobNumber", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class GetJobNumber
    {
        [XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
    }

    /// <summary>
    /// A single identifier and value pair in the DSS core namespace, used inside both signed and
    /// unsigned property groups.
    /// </summary>
    [XmlRoot(ElementName = "Property", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Property
    {
        [XmlElement(ElementName = "Identifier", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string Identifier { get; set; }
        [XmlElement(ElementName = "Value", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Holds one Property, not a list, so each request can send at most one signed property.
    /// </summary>
    [XmlRoot(ElementName = "SignedProperties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class SignedProperties
    {
        [XmlElement(ElementName = "Property", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Property Property { get; set; }
    }


    /// <summary>
    /// Like SignedProperties, this carries at most one property.
    /// </summary>
    [XmlRoot(ElementName = "UnsignedProperties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class UnsignedProperties
    {
        [XmlElement(ElementName = "Property", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Property Property { get; set; }
    }

    [XmlRoot(ElementName = "Properties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Properties
    {
        [XmlElement(ElementName = "SignedProperties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public SignedProperties SignedProperties { get; set; }
        [XmlElement(ElementName = "UnsignedProperties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public UnsignedProperties UnsignedProperties { get; set; }
    }

    /// <summary>
    /// All four attributes are strings, so flag values such as createReference are written exactly
    /// as given, and a null value leaves that attribute out.
    /// </summary>
    [XmlRoot(ElementName = "IncludeObject", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class IncludeObject
    {
        [XmlAttribute(AttributeName = "WhichDocument")]
        public string WhichDocument { get; set; }
        [XmlAttribute(AttributeName = "hasObjectTagsAndAttributesSet")]
        public string HasObjectTagsAndAttributesSet { get; set; }
        [XmlAttribute(AttributeName = "ObjId")]
        public string ObjId { get; set; }
        [XmlAttribute(AttributeName = "createReference")]
        public string CreateReference { get; set; }
    }

    /// <summary>
    /// The wrapper sits in the SignatureService namespace while its single child uses the DSS core
    /// namespace, so each element needs its own Namespace setting.
    /// </summary>
    [XmlRoot(ElementName = "IncludeObjects", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class IncludeObjects
    {
        [XmlElement(ElementName = "IncludeObject", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public IncludeObject IncludeObject { get; set; }
    }

    /// <summary>
    /// Both XPath elements are optional strings; whichever is null is not written, and
    /// CreateEnvelopedSignature is sent as the literal attribute text.
    /// </summary>
    [XmlRoot(ElementName = "SignaturePlacement", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class SignaturePlacement
    {
        [XmlElement(ElementName = "XPathAfter", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string XPathAfter { get; set; }
        [XmlElement(ElementName = "XPathFirstChildOf", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string XPathFirstChildOf { get; set; }
        [XmlAttribute(AttributeName = "WhichDocument")]
        public string WhichDocument { get; set; }
        [XmlAttribute(AttributeName = "CreateEnvelopedSignature")]
        public string CreateEnvelopedSignature { get; set; }
    }

    [XmlRoot(ElementName = "ReturnUpdatedSignature", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class ReturnUpdatedSignature
    {
        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Maps only the ignorePIs and ignoreComments attributes as strings.
    /// </summary>
    [XmlRoot(ElementName = "InlineXML", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class InlineXML
    {
        [XmlAttribute(AttributeName = "ignorePIs")]
        public string IgnorePIs { get; set; }
        [XmlAttribute(AttributeName = "ignoreComments")]
        public string IgnoreComments { get; set; }
    }

    /// <summary>
    /// Text becomes the element content unchanged, so the caller must provide data already
    /// Base64-encoded; MimeType is written as an attribute beside it.
    /// </summary>
    [XmlRoot(ElementName = "Base64Data", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Base64Data
    {
        [XmlAttribute(AttributeName = "MimeType")]
        public string MimeType { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Each non-null content member is written as a child element, together with the four optional
    /// identification attributes.
    /// </summary>
    [XmlRoot(ElementName = "Schema", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Schema
    {
        [XmlElement(ElementName = "InlineXML", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public InlineXML InlineXML { get; set; }
        [XmlElement(ElementName = "Base64XML", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string Base64XML { get; set; }
        [XmlElement(ElementName = "EscapedXML", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string EscapedXML { get; set; }
        [XmlElement(ElementName = "Base64Data", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Base64Data Base64Data { get; set; }
        [XmlElement(ElementName = "AttachmentReference", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public AttachmentReference AttachmentReference { get; set; }
        [XmlAttribute(AttributeName = "ID")]
        public string ID { get; set; }
        [XmlAttribute(AttributeName = "RefURI")]
        public string RefURI { get; set; }
        [XmlAttribute(AttributeName = "RefType")]
        public string RefType { get; set; }
        [XmlAttribute(AttributeName = "SchemaRefs")]
        public string SchemaRefs { get; set; }
    }

    [XmlRoot(ElementName = "Schemas", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Schemas
    {
        [XmlElement(ElementName = "Schema", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Schema Schema { get; set; }
    }

    /// <summary>
    /// The namespace ends in a hash sign, and element matching needs that exact string, so it must
    /// be kept as written.
    /// </summary>
    [XmlRoot(ElementName = "GenerateUnderSignaturePolicy", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
    public class GenerateUnderSignaturePolicy
    {
        [XmlElement(ElementName = "SignaturePolicyIdentifier", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
        public string SignaturePolicyIdentifier { get; set; }
        [XmlElement(ElementName = "SignaturePolicyLocation", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
        public string SignaturePolicyLocation { get; set; }
        [XmlElement(ElementName = "DigestAndAlgorithm", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
        public DigestAndAlgorithm DigestAndAlgorithm { get; set; }
    }

    /// <summary>
    /// Data and RefURI are plain strings in the ConnectorCommon namespace and are written as given.
    /// </summary>
    [XmlRoot(ElementName = "XslStylesheet", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class XslStylesheet
    {
        [XmlElement(ElementName = "Data", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string Data { get; set; }
        [XmlElement(ElementName = "RefURI", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string RefURI { get; set; }
    }

    /// <summary>
    /// Holds one stylesheet, so ViewerInfo can carry only a single XSL stylesheet.
    /// </summary>
    [XmlRoot(ElementName = "XslStyleSheets", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class XslStyleSheets
    {
        [XmlElement(ElementName = "XslStylesheet", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public XslStylesheet XslStylesheet { get; set; }

    }

    [XmlRoot(ElementName = "ViewerInfo", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class ViewerInfo
    {
        [XmlElement(ElementName = "XslStyleSheets", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public XslStyleSheets XslStyleSheets { get; set; }
    }
    /// <summary>
    /// XmlSerializer writes these members in declaration order, so moving a property changes the
    /// element order in the request; members left null are omitted.
    /// </summary>
    [XmlRoot(ElementName = "OptionalInputs", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class OptionalInputs
    {
        /// <summary>
        /// The signature type is sent as raw text, and no value is checked or filled in by this
        /// class.
        /// </summary>
        [XmlElement(ElementName = "SignatureType", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public string SignatureType { get; set; }
        [XmlElement(ElementName = "Properties", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Properties Properties { get; set; }
        /// <summary>
        /// IncludeEContent is a string, so its boolean value must be set as text, for example true.
        /// </summary>
        [XmlElement(ElementName = "IncludeEContent", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public string IncludeEContent { get; set; }
        [XmlElement(ElementName = "IncludeObjects", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public IncludeObjects IncludeObjects { get; set; }
        [XmlElement(ElementName = "SignaturePlacement", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public SignaturePlacement SignaturePlacement { get; set; }
        [XmlElement(ElementName = "ReturnUpdatedSignature", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public ReturnUpdatedSignature ReturnUpdatedSignature { get; set; }
        [XmlElement(ElementName = "Schemas", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Schemas Schemas { get; set; }
        [XmlElement(ElementName = "GenerateUnderSignaturePolicy", Namespace = "urn:oasis:names:tc:dss-x:1.0:profiles:SignaturePolicy:schema#")]
        public GenerateUnderSignaturePolicy GenerateUnderSignaturePolicy { get; set; }
        [XmlElement(ElementName = "ViewerInfo", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public ViewerInfo ViewerInfo { get; set; }
    }

    /// <summary>
    /// Base64XML uses the ConnectorCommon namespace while Base64Data uses the DSS core namespace,
    /// so a document can be given as Base64 XML or as typed Base64 data with a MIME type.
    /// </summary>
    [XmlRoot(ElementName = "Document", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class Document
    {
        [XmlElement(ElementName = "Base64XML", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string Base64XML { get; set; }
        [XmlElement(ElementName = "Base64Data", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Base64Data Base64Data { get; set; }
        [XmlAttribute(AttributeName = "ID")]
        public string ID { get; set; }
        [XmlAttribute(AttributeName = "RefURI")]
        public string RefURI { get; set; }
        [XmlAttribute(AttributeName = "RefType")]
        public string RefType { get; set; }
        [XmlAttribute(AttributeName = "SchemaRefs")]
        public string SchemaRefs { get; set; }
        /// <summary>
        /// ShortText is only an attribute on the Document element, so it travels beside the
        /// document content and is not part of it.
        /// </summary>
        [XmlAttribute(AttributeName = "ShortText")]
        public string ShortText { get; set; }
    }

    /// <summary>
    /// RequestID is an attribute that marks each request within one SignDocument call; the class
    /// itself does not check that the values differ.
    /// </summary>
    [XmlRoot(ElementName = "SignRequest", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class SignRequest
    {
        [XmlElement(ElementName = "OptionalInputs", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public OptionalInputs OptionalInputs { get; set; }
        [XmlElement(ElementName = "Document", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public Document Document { get; set; }
        [XmlElement(ElementName = "IncludeRevocationInfo", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public string IncludeRevocationInfo { get; set; }
        [XmlAttribute(AttributeName = "RequestID")]
        public string RequestID { get; set; }
    }

    /// <summary>
    /// Properties are written in declaration order: CardHandle, Context, TvMode, JobNumber, then
    /// the SignRequest elements.
    /// </summary>
    [XmlRoot(ElementName = "SignDocument", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class SignDocument
    {
        /// <summary>
        /// The card handle sits in the ConnectorCommon namespace, unlike the SignatureService
        /// elements around it.
        /// </summary>
        [XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }

        [XmlElement(ElementName = "TvMode", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public string TvMode { get; set; }
        [XmlElement(ElementName = "JobNumber", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public string JobNumber { get; set; }
     
        /// <summary>
        /// XmlElement on a list writes each item as a sibling SignRequest element directly under
        /// SignDocument, with no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "SignRequest", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
        public List<SignRequest> SignRequests { get; set; }
    }
    #endregion

    /// <summary>
    /// Reply side: Type is an attribute and Text holds the signature as Base64 text, which is left
    /// undecoded.
    /// </summary>
    [XmlRoot(ElementName = "Base64Signature", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class Base64Signature
    {
        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
}
