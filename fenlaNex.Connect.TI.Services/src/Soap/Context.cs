/*
 * XML-mapped identity data that the handlers pass into each envelope they build. The four wrapper
 * classes each carry one text value plus an xmlns attribute. Context groups them as child elements
 * in a common namespace while itself sitting in a separate namespace.
 */
namespace fenlaNex.Connect.TI.Services.Soap
{
    using System.Xml.Serialization;

    /// <summary>
    /// The value goes into the element body through XmlText, and Xmlns maps to a literal xmlns
    /// attribute that stays null unless it is set; the three classes below follow the same pattern.
    /// </summary>
    [XmlRoot(ElementName = "MandantId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class MandantId
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "ClientSystemId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class ClientSystemId
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "WorkplaceId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class WorkplaceId
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "UserId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
    public class UserId
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// Groups the four identity parts under one element; its own Xmlns, like theirs, is left unset
    /// by Build.
    /// </summary>
    [XmlRoot(ElementName = "Context", Namespace = "http://ws.gematik.de/conn/ConnectorContext/v2.0")]
    public class Context
    {
        [XmlElement(ElementName = "MandantId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public MandantId MandantId { get; set; }

        [XmlElement(ElementName = "ClientSystemId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public ClientSystemId ClientSystemId { get; set; }

        [XmlElement(ElementName = "WorkplaceId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public WorkplaceId WorkplaceId { get; set; }

        [XmlElement(ElementName = "UserId", Namespace = "http://ws.gematik.de/conn/ConnectorCommon/v5.0")]
        public UserId UserId { get; set; }

        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        /// <summary>
        /// Sets only the Text of each part and leaves every Xmlns property null. A UserId object is
        /// always created, so omitting userId produces a UserId whose Text is null rather than no
        /// UserId at all.
        /// </summary>
        public static Context Build(string mandantId, string clientId, string workplace, string userId = null) =>
            new Context
            {
                MandantId = new MandantId { Text = mandantId },
                ClientSystemId = new ClientSystemId { Text = clientId },
                WorkplaceId = new WorkplaceId { Text = workplace },
                UserId = new UserId { Text = userId },
            };
    }
}
