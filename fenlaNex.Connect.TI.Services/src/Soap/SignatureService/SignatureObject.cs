/*
 * Maps the DSS SignatureObject element, whose Base64Signature child carries the signature value.
 * Concom and Oasis are declared in the namespace-declaration namespace, so they correspond to the
 * xmlns:concom and xmlns:oasis prefixes rather than to data attributes.
 */
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap.SignatureService
{
    [XmlRoot(ElementName = "SignatureObject", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
    public class SignatureObject
    {
        [XmlElement(ElementName = "Base64Signature", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public Base64Signature Base64Signature { get; set; }

        [XmlAttribute(AttributeName = "concom", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Concom { get; set; }
        [XmlAttribute(AttributeName = "oasis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Oasis { get; set; }
    }
}
