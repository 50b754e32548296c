/*
 * Groups the three children of the order element, patient, invoice_recipient and values, and
 * builds each from the same prepared order; the sender login name goes only to the values part.
 */
namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System.Xml.Serialization;

    using fenlaNex.Connect.Core.Import;

    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    public class OrderXml
    {
        [XmlElement("patient")]
        public PatientXml Patient;

        [XmlElement("invoice_recipient")]
        public InvoiceRecipientXml InvoiceRecipient;

        [XmlElement("values")]
        public ValuesXml Values;

        public OrderXml()
        {

        }

        internal OrderXml(OrderPrepare data, string senderLoginname)
        {
            this.Patient = new PatientXml(data);
            this.InvoiceRecipient = new InvoiceRecipientXml(data);
            this.Values = new ValuesXml(data, senderLoginname);
        }
    }
}
