/*
 * XmlSerializer mappings for a SOAP 1.1 fault whose detail carries a gematik Error element.
 * Deserializing a Fault fills Faultcode and Faultstring from unqualified children, and
 * Detail.Error then holds the MessageID, Timestamp and Trace read from the gematik error
 * namespace.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap
{
    [XmlRoot(ElementName = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
    public class Error
    {
        [XmlElement(ElementName = "MessageID", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string MessageID { get; set; }
        /// <summary>
        /// Kept as a string, so the timestamp text is returned exactly as received and is never
        /// parsed or checked as a date.
        /// </summary>
        [XmlElement(ElementName = "Timestamp", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public string Timestamp { get; set; }
        [XmlElement(ElementName = "Trace", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public Trace Trace { get; set; }
        /// <summary>
        /// Targets the ns4 attribute in the reserved xmlns namespace, so it corresponds to an
        /// xmlns:ns4 namespace declaration on the element.
        /// </summary>
        [XmlAttribute(AttributeName = "ns4", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Ns4 { get; set; }
    }

    /// <summary>
    /// The detail element has no namespace here, matching the unqualified detail child declared on
    /// Fault.
    /// </summary>
    [XmlRoot(ElementName = "detail")]
    public class Detail
    {
        [XmlElement(ElementName = "Error", Namespace = "http://ws.gematik.de/tel/error/v2.0")]
        public Error Error { get; set; }
    }

    [XmlRoot(ElementName = "Fault", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Fault
    {
        /// <summary>
        /// The SOAP 1.1 fault children are unqualified, so without Form Unqualified the serializer
        /// would expect them in the envelope namespace and leave these properties null.
        /// </summary>
        [XmlElement(ElementName = "faultcode", Form = XmlSchemaForm.Unqualified)]
        public string Faultcode { get; set; }
        [XmlElement(ElementName = "faultstring", Form = XmlSchemaForm.Unqualified)]
        public string Faultstring { get; set; }
        [XmlElement(ElementName = "detail", Form = XmlSchemaForm.Unqualified)]
        public Detail Detail { get; set; }
    }
}
