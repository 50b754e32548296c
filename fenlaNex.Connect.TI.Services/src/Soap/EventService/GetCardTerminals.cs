/*
 * Declares XmlSerializer mappings for the GetCardTerminals request and for the card terminal list
 * in its reply. GetCardTerminals carries only the caller's Context. CardTerminals wraps repeated
 * CardTerminal entries, and each entry nests ProductInformation, which in turn nests type,
 * identification, version and vendor details. Every leaf value, including flags, counts and dates,
 * is kept as raw text, so this layer does no parsing or range checking. Binding needs the exact
 * element name and namespace, and the namespaces change between parents and children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Services.Soap.EventService
{
    [XmlRoot(ElementName = "GetCardTerminals", Namespace = "http://ws.gematik.de/conn/EventService/v7.2")]
    public class GetCardTerminals
    {
        [XmlElement(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
        public Context Context { get; set; }

        /// <summary>
        /// Written as an unqualified attribute named xmlns, and only when the string is non-null.
        /// BuildGetCardTerminalsEnvelope leaves it null, so nothing is emitted from it there.
        /// </summary>
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }

    /// <summary>
    /// The product information classes all sit in the ProductInformation v1.1 namespace. A reply
    /// that uses another namespace for these elements leaves the matching properties null, because
    /// XmlSerializer skips elements it does not recognise.
    /// </summary>
    [XmlRoot(ElementName = "ProductTypeInformation", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class ProductTypeInformation
    {
        [XmlElement(ElementName = "ProductType", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductType { get; set; }
        [XmlElement(ElementName = "ProductTypeVersion", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductTypeVersion { get; set; }
    }

    [XmlRoot(ElementName = "Local", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class Local
    {
        [XmlElement(ElementName = "HWVersion", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string HWVersion { get; set; }
        [XmlElement(ElementName = "FWVersion", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string FWVersion { get; set; }
    }

    [XmlRoot(ElementName = "ProductVersion", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class ProductVersion
    {
        [XmlElement(ElementName = "Local", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public Local Local { get; set; }
    }

    [XmlRoot(ElementName = "ProductIdentification", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class ProductIdentification
    {
        [XmlElement(ElementName = "ProductVendorID", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductVendorID { get; set; }
        [XmlElement(ElementName = "ProductCode", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductCode { get; set; }
        [XmlElement(ElementName = "ProductVersion", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public ProductVersion ProductVersion { get; set; }
    }
    [XmlRoot(ElementName = "ProductMiscellaneous", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class ProductMiscellaneous
    {
        [XmlElement(ElementName = "ProductVendorName", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductVendorName { get; set; }
        [XmlElement(ElementName = "ProductName", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string ProductName { get; set; }
    }
    [XmlRoot(ElementName = "ProductInformation", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
    public class ProductInformation
    {
        /// <summary>
        /// Not parsed into a date; whatever text arrives is kept verbatim.
        /// </summary>
        [XmlElement(ElementName = "InformationDate", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public string InformationDate { get; set; }
        [XmlElement(ElementName = "ProductTypeInformation", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public ProductTypeInformation ProductTypeInformation { get; set; }
        [XmlElement(ElementName = "ProductIdentification", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public ProductIdentification ProductIdentification { get; set; }
        [XmlElement(ElementName = "ProductMiscellaneous", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public ProductMiscellaneous ProductMiscellaneous { get; set; }
    }

    /// <summary>
    /// Holds a single WorkplaceId string rather than a list.
    /// </summary>
    [XmlRoot(ElementName = "WorkplaceIds", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class WorkplaceIds
    {
        [XmlElement(ElementName = "WorkplaceId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public string WorkplaceId { get; set; }
    }

    /// <summary>
    /// Only the IPv4 form is mapped; any other child of IPAddress is not bound.
    /// </summary>
    [XmlRoot(ElementName = "IPAddress", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
    public class IPAddress
    {
        [XmlElement(ElementName = "IPV4Address", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string IPV4Address { get; set; }
    }

    /// <summary>
    /// Children come from four namespaces. ProductInformation is from ProductInformation v1.1, CtId
    /// from CardServiceCommon v2.0, WorkplaceIds from ConnectorCommon v5.0, and the rest from
    /// CardTerminalInfo v8.0. Each must match exactly, or its property stays null.
    /// </summary>
    [XmlRoot(ElementName = "CardTerminal", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
    public class CardTerminal
    {
        [XmlElement(ElementName = "ProductInformation", Namespace = "http://ws.gematik.de/int/version/ProductInformation/v1.1")]
        public ProductInformation ProductInformation { get; set; }
        [XmlElement(ElementName = "CtId", Namespace = "http://ws.gematik.de/conn/CardServiceCommon/v2.0")]
        public string CtId { get; set; }
        [XmlElement(ElementName = "WorkplaceIds", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public WorkplaceIds WorkplaceIds { get; set; }
        [XmlElement(ElementName = "Name", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string Name { get; set; }
        [XmlElement(ElementName = "MacAddress", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string MacAddress { get; set; }
        [XmlElement(ElementName = "IPAddress", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public IPAddress IPAddress { get; set; }
        /// <summary>
        /// Slots, IS_PHYSICAL and Connected are read as strings even where the content is a count
        /// or a flag, so any conversion is left to the caller.
        /// </summary>
        [XmlElement(ElementName = "Slots", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string Slots { get; set; }
        [XmlElement(ElementName = "IS_PHYSICAL", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string IS_PHYSICAL { get; set; }
        [XmlElement(ElementName = "Connected", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public string Connected { get; set; }
    }


    [XmlRoot(ElementName = "CardTerminals", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
    public class CardTerminals
    {
        /// <summary>
        /// Because XmlElement is on the list, there is no wrapper element. Each CardTerminal child
        /// of CardTerminals is read as one list entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "CardTerminal", Namespace = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0")]
        public List<CardTerminal> CardTerminal { get; set; }
    }
}
