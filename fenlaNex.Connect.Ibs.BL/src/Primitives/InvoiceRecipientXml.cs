/*
 * Builds the invoice_recipient element of the order XML from the order's invoice recipient. It
 * copies only the name, street, zip and city, and leaves every other property unset. Unset string
 * properties stay null, so XmlSerializer leaves those elements out instead of writing them empty.
 * The patient element differs, because it fills missing values with empty strings.
 */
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
        /// data must not be null; a missing Order or InvoiceRecipient leaves all four mapped
        /// properties null, so the element is written with no children. The recipient's Name is
        /// written as lastname.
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
        /// These properties have public setters so that XmlSerializer writes and reads
        /// this element's contents from them.
        /// </summary>
        [XmlElement(ElementName = "insurance_name")]
        public string InsuranceName { get; set; }

        [XmlElement(ElementName = "lastname")]
        public string Lastname { get; set; }

        [XmlElement(ElementName = "firstname")]
        public string Firstname { get; set; }

        [XmlElement(ElementName = "street")]
        public string Street { get; set; }

        [XmlElement(ElementName = "country")]
        public string Country { get; set; }

        [XmlElement(ElementName = "zipcode")]
        public string ZipCode { get; set; }

        [XmlElement(ElementName = "town")]
        public string Town { get; set; }

        [XmlElement(ElementName = "insurance_validity")]
        public string InsuranceValidity { get; set; }

        [XmlElement(ElementName = "insurance_number")]
        public string InsuranceNumber { get; set; }

        [XmlElement(ElementName = "insuring_number")]
        public string InsuringNumber { get; set; }
    }
}
