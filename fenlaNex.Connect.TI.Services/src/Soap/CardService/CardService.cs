/*
 * Builds SOAP request strings for four PIN operations on a card (change, verify, unblock, status
 * query) by filling a typed object graph and serializing it with XmlSerializer. Each Build method
 * creates a SoapRequest whose RequestBody has just one operation member set. The others stay null,
 * and XmlSerializer writes no element for a null member, so the body carries only the chosen
 * operation. The caller's context, card handle and PIN type are copied into that operation, and
 * BuildXmlString does the single serialization step. ResponseBody mirrors RequestBody with the
 * matching response elements for reading replies, and no state is kept between calls.
 */
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap.CardService
{
    /// <summary>
    /// The XmlRoot name and namespace apply only when this type is serialized as the root; nested
    /// inside RequestBody, the XmlElement attribute on the RequestBody property decides the
    /// element's name and namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "ChangePin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class ChangePin
    {
        /// <summary>
        /// Each child element names its own namespace, so it is written qualified by that namespace
        /// rather than by the parent's, and the output declares one namespace per distinct URI
        /// used.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "PinTyp", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string PinTyp { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "GetPinStatus", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class GetPinStatus
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "PinTyp", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string PinTyp { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "UnblockPin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class UnblockPin
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "PinTyp", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string PinTyp { get; set; }
        /// <summary>
        /// Typed as string, so whatever text is assigned is written verbatim;
        /// BuildUnblockPinEnvelope always sets it to "false".
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "SetNewPin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string SetNewPin { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "VerifyPin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class VerifyPin
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "PinTyp", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string PinTyp { get; set; }
    }

    /// <summary>
    /// Holds one property per operation, and only non-null properties produce elements, so setting
    /// two would put both operations in one body.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class RequestBody
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ChangePin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public ChangePin ChangePin { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "VerifyPin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public VerifyPin VerifyPin { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "UnblockPin", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public UnblockPin UnblockPin { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "GetPinStatus", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public GetPinStatus GetPinStatus { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class Status
    {
        [System.Xml.Serialization.XmlElement(ElementName = "Result", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string Result { get; set; }
    }
    
    /// <summary>
    /// When a reply is deserialized into this type, only the member whose element appears in the
    /// body is filled; the rest stay null, so the caller checks the one matching the request it
    /// sent.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBody
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ChangePinResponse", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public ChangePinResponse ChangePinResponse { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "VerifyPinResponse", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public VerifyPinResponse VerifyPinResponse { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "UnblockPinResponse", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public UnblockPinResponse UnblockPinResponse { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "GetPinStatusResponse", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public GetPinStatusResponse GetPinStatusResponse { get; set; }
    }

    /// <summary>
    /// Stateless static helpers; each returns a complete serialized string and shares nothing with
    /// the others.
    /// </summary>
    public class CardServiceSoapContracts
    {
        /// <summary>
        /// For example, a given context, handle "H1" and type "PIN.CH" produce a body with one
        /// ChangePin element holding those three values and no other operation element.
        /// </summary>
        public static string BuildChangePinEnvelope(Context context, string cardHandle, string pinType)
        {
            var env = new SoapRequest
            {
                Body = new RequestBody
                {
                    ChangePin = new ChangePin
                    {
                        Context = context,
                        CardHandle = cardHandle,
                        PinTyp = pinType
                    }
                }
            };
            return BuildXmlString(env);
        }

        public static string BuildVerifyPinEnvelope(Context context, string cardHandle, string pinType)
        {
            var env = new SoapRequest
            {
                Body = new RequestBody
                {
                    VerifyPin = new VerifyPin
                    {
                        Context = context,
                        CardHandle = cardHandle,
                        PinTyp = pinType
                    }
                }
            };
            return BuildXmlString(env);
        }

        /// <summary>
        /// Same inputs as the other builders, plus SetNewPin fixed to "false" in the request.
        /// </summary>
        public static string BuildUnblockPinEnvelope(Context context, string cardHandle, string pinType)
        {
            var env = new SoapRequest
            {
                Body = new RequestBody
                {
                    UnblockPin = new UnblockPin
                    {
                        Context = context,
                        CardHandle = cardHandle,
                        PinTyp = pinType,
                        SetNewPin = "false"
                    }
                }
            };
            return BuildXmlString(env);
        }

        /// <summary>
        /// Builds a request with only the GetPinStatus member set; a reply is read through
        /// GetPinStatusResponse on ResponseBody.
        /// </summary>
        public static string BuildGetPinStatusEnvelope(Context context, string cardHandle, string pinType)
        {
            var env = new SoapRequest
            {
                Body = new RequestBody
                {
                    GetPinStatus = new GetPinStatus
                    {
                        Context = context,
                        CardHandle = cardHandle,
                        PinTyp = pinType
                    }
                }
            };
            return BuildXmlString(env);
        }

        /// <summary>
        /// Serializes the whole envelope, so the names and namespaces come entirely from the
        /// XmlRoot and XmlElement attributes on SoapRequest and the types it contains.
        /// </summary>
        private static string BuildXmlString(SoapRequest env)
        {
            // The serializer is built from the runtime type of the envelope, so any type assigned
            // to env must carry the XML mapping attributes for every member it serializes.
            var xmlSerializer = new XmlSerializer(env.GetType());
            // A StringWriter reports UTF-16 as its encoding, so the XML declaration in the
            // returned string names utf-16 even if the caller later sends the text as UTF-8.
            using (var sw = new System.IO.StringWriter())
            {
                xmlSerializer.Serialize(sw, env);
                // Read inside the using block, before the writer is disposed, so the text is taken
                // while the writer is still open.
                return sw.ToString();
            }
        }
    }
}
