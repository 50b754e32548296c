/*
 * Defines the XML-serializable request, response and data types for the connector's EventService,
 * along with the WCF message contracts that carry them in SOAP bodies. The XmlType namespaces and
 * each element's Namespace and Order fix the qualified names and element sequence that
 * XmlSerializer writes and expects, so they must match the service schema. GetCardTerminals sends
 * a context and returns CardTerminalInfoType entries. GetCards sends a context, a terminal id and
 * an optional card type, and returns CardInfoType entries. Each message contract puts exactly one
 * of these element objects directly into the body.
 */
namespace fenlaNex.Connect.TI.Services.EventService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    // The svcutil output for EventService v7.2 was not shipped; these are the types its proxy and
    // CardTerminalHandler/SignDocumentHandler use, with the members they use.

    [XmlInclude(typeof(CardInfoErrType))]
    [XmlType(Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class CardInfoType
    {
        /// <summary>
        /// Once one element of a type has an Order, XmlSerializer requires Order on all its
        /// elements and reads and writes them in that sequence. Elements without their own
        /// Namespace, such as InsertTime, are in the type's own namespace.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0", Order = 0)]
        public string CardHandle { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 1)]
        public CardTypeType CardType { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 2)]
        public string Iccsn { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 3)]
        public string CtId { get; set; }

        /// <summary>
        /// The positive integer is kept as text; callers that need a number have to parse it.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", DataType = "positiveInteger", Order = 4)]
        public string SlotId { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime, so a response without the element leaves them at
        /// DateTime.MinValue.
        /// </summary>
        [XmlElement(Order = 5)]
        public System.DateTime InsertTime { get; set; }

        [XmlElement(Order = 6)]
        public string CardHolderName { get; set; }

        [XmlElement(Order = 7)]
        public System.DateTime CertificateExpirationDate { get; set; }
    }

    [XmlType(Namespace = "http://ws.gematik.de/conn/CardService/v8.1")]
    public partial class CardInfoErrType : CardInfoType
    {
    }

    [XmlType(Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
    public partial class CardTerminalInfoType
    {
        /// <summary>
        /// Product information has its own namespace; a response without it leaves this property
        /// null.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1", Order = 0)]
        public ProductInformation ProductInformation { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 1)]
        public string CtId { get; set; }

        [XmlElement(Order = 2)]
        public string Name { get; set; }

        /// <summary>
        /// Holds one address string under either of two element names; the element name says which
        /// kind it is.
        /// </summary>
        [XmlElement(Order = 3)]
        public CardTerminalInfoTypeIPAddress IPAddress { get; set; }

        [XmlElement(Order = 4)]
        public ushort Slots { get; set; }

        /// <summary>
        /// If the element is missing, this reads as false, which looks the same as a terminal
        /// reported as not connected.
        /// </summary>
        [XmlElement(Order = 5)]
        public bool Connected { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
    public partial class CardTerminalInfoTypeIPAddress
    {
        /// <summary>
        /// The IPv4 or IPv6 address, whichever the connector sent.
        /// </summary>
        [XmlElement("IPV4Address", typeof(string), Order = 0)]
        [XmlElement("IPV6Address", typeof(string), Order = 0)]
        public string Item { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public partial class ProductInformation
    {
        [XmlElement(Order = 0)]
        public ProductInformationProductTypeInformation ProductTypeInformation { get; set; }

        [XmlElement(Order = 1)]
        public ProductInformationProductIdentification ProductIdentification { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public partial class ProductInformationProductTypeInformation
    {
        [XmlElement(Order = 0)]
        public string ProductType { get; set; }

        [XmlElement(Order = 1)]
        public string ProductTypeVersion { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public partial class ProductInformationProductIdentification
    {
        [XmlElement(Order = 0)]
        public string ProductVendorID { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetCardTerminals
    {
        /// <summary>
        /// The caller's context goes into the request under the connector context namespace, not
        /// the EventService namespace.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0", Order = 0)]
        public ContextType Context { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetCardTerminalsResponse
    {
        /// <summary>
        /// XmlArray and XmlArrayItem produce a CardTerminals wrapper with one CardTerminal child
        /// per entry. Because IsNullable is false, null entries are not written with xsi:nil. If
        /// the wrapper is missing, the array stays null, so callers must check it before iterating.
        /// </summary>
        [XmlArray(Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0", Order = 0)]
        [XmlArrayItem("CardTerminal", IsNullable = false)]
        public CardTerminalInfoType[] CardTerminals { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetCards
    {
        [XmlElement(Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0", Order = 0)]
        public ContextType Context { get; set; }

        /// <summary>
        /// Names the terminal whose cards are listed, in the same namespace as CardInfoType.CtId.
        /// </summary>
        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 1)]
        public string CtId { get; set; }

        [XmlElement(Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0", Order = 2)]
        public CardTypeType CardType { get; set; }

        /// <summary>
        /// This follows XmlSerializer's Specified pattern: CardType is written only when this flag
        /// is true, and reading sets the flag to true when the element was present. XmlIgnore keeps
        /// the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool CardTypeSpecified { get; set; }

        /// <summary>
        /// A plain bool attribute with no Specified companion and no default value is always
        /// written, as "false" when it was never set.
        /// </summary>
        [XmlAttribute("mandant-wide")]
        public bool mandantwide { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetCardsResponse
    {
        /// <summary>
        /// Same layout as CardTerminals: a Cards wrapper with Card children, and null when the
        /// wrapper is missing. A Card element carrying the xsi:type of CardInfoErrType is read as
        /// that subclass, which the XmlInclude on CardInfoType makes known.
        /// </summary>
        [XmlArray(Namespace = "http://ws.gematik.de/conn/CardService/v8.1", Order = 0)]
        [XmlArrayItem("Card", IsNullable = false)]
        public CardInfoType[] Cards { get; set; }
    }

    // Operations of the proxy that nothing here calls; their elements carry no members.

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class Subscribe { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class SubscribeResponse { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class Unsubscribe { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class UnsubscribeResponse { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetSubscription { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetSubscriptionResponse { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetResourceInformation { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class GetResourceInformationResponse { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class RenewSubscriptions { }

    [XmlType(AnonymousType = true, Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public partial class RenewSubscriptionsResponse { }

    // Unwrapped message contracts, one body member each, as svcutil writes them.

    [MessageContract(IsWrapped = false)]
    public partial class SubscribeRequest
    {
        /// <summary>
        /// With IsWrapped false, the SOAP body holds only this member's element, named after the
        /// field and placed in the given namespace. The request element is therefore Subscribe
        /// itself, with no wrapper around it.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public Subscribe Subscribe;
    }

    [MessageContract(IsWrapped = false)]
    public partial class SubscribeResponse1
    {
        /// <summary>
        /// The suffix 1 separates the message contract from the element class of the same name; the
        /// body element is still named SubscribeResponse.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public SubscribeResponse SubscribeResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class UnsubscribeRequest
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public Unsubscribe Unsubscribe;
    }

    [MessageContract(IsWrapped = false)]
    public partial class UnsubscribeResponse1
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public UnsubscribeResponse UnsubscribeResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetSubscriptionRequest
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetSubscription GetSubscription;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetSubscriptionResponse1
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetSubscriptionResponse GetSubscriptionResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetResourceInformationRequest
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetResourceInformation GetResourceInformation;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetResourceInformationResponse1
    {
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetResourceInformationResponse GetResourceInformationResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetCardTerminalsRequest
    {
        /// <summary>
        /// The terminal listing request: its only body element is GetCardTerminals, which carries
        /// the context.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetCardTerminals GetCardTerminals;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetCardTerminalsResponse1
    {
        /// <summary>
        /// The reply's only body element, GetCardTerminalsResponse, carries the terminal array.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetCardTerminalsResponse GetCardTerminalsResponse;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetCardsRequest
    {
        /// <summary>
        /// Carries GetCards with the context, the terminal id, the optional card type and the
        /// mandant-wide attribute.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetCards GetCards;
    }

    [MessageContract(IsWrapped = false)]
    public partial class GetCardsResponse1
    {
        /// <summary>
        /// The reply's only body element holds the Cards array, which is null if the connector sent
        /// no wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "http://ws.gematik.de/conn/EventService/v7.2", Order = 0)]
        public GetCardsResponse GetCardsResponse;
    }
}
