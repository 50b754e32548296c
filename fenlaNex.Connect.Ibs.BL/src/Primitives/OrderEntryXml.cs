/*
 * Root of the serialized document: an order-entry element in no namespace, with an
 * xsi:noNamespaceSchemaLocation attribute set to order-entry.xsd, wrapping one order element built
 * from the prepared order.
 */
namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System.Xml.Serialization;

    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    [XmlRoot(ElementName = "order-entry", Namespace = "")]
    public class OrderEntryXml
    {
        [XmlElement(ElementName = "order")]
        public OrderXml Order;

        [XmlAttribute("noNamespaceSchemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string attr = "order-entry.xsd";

        public OrderEntryXml()
        {
            this.Order = new OrderXml();
        }

        internal OrderEntryXml(OrderPrepare data, string senderLoginname)
        {
            this.Order = new OrderXml(data, senderLoginname);
        }
    }
}
