/*
 * Maps a SignatureService SignResponse reply. It holds a Status element from ConnectorCommon v5.0,
 * a DSS SignatureObject that carries the signature, and an unqualified RequestID attribute kept as
 * text. Child elements in any other namespace stay unbound.
 */
namespace fenlaNex.Connect.TI.Services.Soap.SignatureService
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "SignResponse", Namespace = "http://ws.gematik.de/conn/SignatureService/v7.4")]
    public class SignResponse
    {
        [XmlElement(ElementName = "Status", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public Status Status { get; set; }
        [XmlElement(ElementName = "SignatureObject", Namespace = "urn:oasis:names:tc:dss:1.0:core:schema")]
        public SignatureObject SignatureObject { get; set; }
        [XmlAttribute(AttributeName = "RequestID")]
        public string RequestID { get; set; }
    }
}
