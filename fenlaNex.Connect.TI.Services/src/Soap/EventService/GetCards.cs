/*
 * Declares XmlSerializer mappings for the GetCards request and for the card list returned by the
 * event service. BuildGetCardsEnvelope fills GetCards with the Context and the terminal, slot and
 * card-type filters. Cards wraps repeated Card elements, each carrying a handle, type, location,
 * holder data and a CardVersion built from six version triples. All leaf values are strings, so
 * version numbers, times and dates are passed on exactly as received.
 */
namespace fenlaNex.Connect.TI.Services.Soap.EventService
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The six version classes share one shape: Major, Minor and Revision as text in the
    /// CardService v8.1 namespace. A version 4.3.0 arrives as Major "4", Minor "3" and Revision
    /// "0", with no numeric check.
    /// </summary>
    [XmlRoot(ElementName = "COSVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class COSVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    [XmlRoot(ElementName = "ObjectSystemVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class ObjectSystemVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    [XmlRoot(ElementName = "CardPTPersVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class CardPTPersVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    [XmlRoot(ElementName = "LoggingVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class LoggingVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    [XmlRoot(ElementName = "ATRVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class ATRVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    [XmlRoot(ElementName = "GDOVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class GDOVersion
    {
        [XmlElement(ElementName = "Major", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Major { get; set; }
        [XmlElement(ElementName = "Minor", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Minor { get; set; }
        [XmlElement(ElementName = "Revision", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string Revision { get; set; }
    }

    /// <summary>
    /// A missing version element leaves its property null. Callers reading, for example,
    /// ATRVersion.Major must guard against null.
    /// </summary>
    [XmlRoot(ElementName = "CardVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class CardVersion
    {
        [XmlElement(ElementName = "COSVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public COSVersion COSVersion { get; set; }
        [XmlElement(ElementName = "ObjectSystemVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public ObjectSystemVersion ObjectSystemVersion { get; set; }
        [XmlElement(ElementName = "CardPTPersVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public CardPTPersVersion CardPTPersVersion { get; set; }
        [XmlElement(ElementName = "LoggingVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public LoggingVersion LoggingVersion { get; set; }
        [XmlElement(ElementName = "ATRVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public ATRVersion ATRVersion { get; set; }
        [XmlElement(ElementName = "GDOVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public GDOVersion GDOVersion { get; set; }
    }

    /// <summary>
    /// Namespaces are mixed. CardHandle comes from ConnectorCommon v5.0; CardType, Iccsn, CtId and
    /// SlotId come from CardServiceCommon v2.0; the rest come from CardService v8.1. A child in a
    /// different namespace is skipped, and its property stays null.
    /// </summary>
    [XmlRoot(ElementName = "Card", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class Card
    {
        [XmlElement(ElementName = "CardHandle", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string CardHandle { get; set; }
        [XmlElement(ElementName = "CardType", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string CardType { get; set; }
        [XmlElement(ElementName = "CardVersion", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public CardVersion CardVersion { get; set; }
        [XmlElement(ElementName = "Iccsn", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string Iccsn { get; set; }
        /// <summary>
        /// CtId and SlotId use the same element names and namespace as the GetCards filters.
        /// </summary>
        [XmlElement(ElementName = "CtId", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string CtId { get; set; }
        [XmlElement(ElementName = "SlotId", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string SlotId { get; set; }
        /// <summary>
        /// InsertTime and CertificateExpirationDate are kept as raw text; any conversion to a date
        /// happens in the caller.
        /// </summary>
        [XmlElement(ElementName = "InsertTime", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string InsertTime { get; set; }
        [XmlElement(ElementName = "CardHolderName", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string CardHolderName { get; set; }
        [XmlElement(ElementName = "CertificateExpirationDate", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public string CertificateExpirationDate { get; set; }
    }

    /// <summary>
    /// Children are written in declaration order: Context, CtId, SlotId, CardType. Any property
    /// left null is omitted, so a call without a terminal, slot or card type sends no element for
    /// it.
    /// </summary>
    [XmlRoot(ElementName = "GetCards", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public class GetCards
    {
        /// <summary>
        /// Same Context type and ConnectorContext v2.0 namespace as in GetCardTerminals.
        /// </summary>
        [XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }
        [XmlElement(ElementName = "CtId", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string CtId { get; set; }
        [XmlElement(ElementName = "SlotId", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string SlotId { get; set; }
        [XmlElement(ElementName = "CardType", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string CardType { get; set; }
        /// <summary>
        /// Written as an unqualified attribute on GetCards, and only when the string is non-null.
        /// BuildGetCardsEnvelope always sets it to "true".
        /// </summary>
        [XmlAttribute(AttributeName = "mandant-wide")]
        public string Mandantwide { get; set; }
    }

    [XmlRoot(ElementName = "Cards", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public class Cards
    {
        /// <summary>
        /// Repeated Card elements directly under Cards become list entries in document order, with
        /// no extra wrapper element.
        /// </summary>
        [XmlElement(ElementName = "Card", Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
        public List<Card> Card { get; set; }
    }
}
