namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System.Xml.Serialization;
    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    public class InvoiceRecipientXml
    {
        public InvoiceRecipientXml()
        {
        }

        /// <summary>
        /// Only name, street, zip and city come from the order, and the rest stay null.
        /// </summary>
        public InvoiceRecipientXml(OrderPrepare data)
        {
            this.InsuranceName = default;
            this.Lastname = data.Order?.InvoiceRecipient?.Name;
            this.Firstname = default;
            this.Street = data.Order?.InvoiceRecipient?.Street;
            this.Country = default;
            this.ZipCode = data.Order?.InvoiceRecipient?.Zip;
            this.Town = data.Order?.InvoiceRecipient?.City;
            this.InsuranceValidity = default;
            this.InsuranceNumber = default;
            this.InsuringNumber = default;
        }

        /// <summary>
        /// These properties are get-only, and XmlSerializer does not serialize such members, so
        /// this element's contents are not written from them.
        /// </summary>
        [XmlElement(ElementName = "insurance_name")]
        public string InsuranceName { get; }

        [XmlElement(ElementName = "lastname")]
        public string Lastname { get; }

        [XmlElement(ElementName = "firstname")]
        public string Firstname { get; }

        [XmlElement(ElementName = "street")]
        public string Street { get; }

        [XmlElement(ElementName = "country")]
        public string Country { get; }

        [XmlElement(ElementName = "zipcode")]
        public string ZipCode { get; }

        [XmlElement(ElementName = "town")]
        public string Town { get; }

        [XmlElement(ElementName = "insurance_validity")]
        public string InsuranceValidity { get; }

        [XmlElement(ElementName = "insurance_number")]
        public string InsuranceNumber { get; }

        [XmlElement(ElementName = "insuring_number")]
        public string InsuringNumber { get; }
    }
}
