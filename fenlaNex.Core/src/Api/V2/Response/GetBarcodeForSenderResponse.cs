/*
 * Flat record of a sender's person, site address and contact details, returned with an integer id.
 * All fields are unchecked strings, and Fullname is stored separately rather than derived from
 * Firstname and Lastname.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public class GetBarcodeForSenderResponse
    {
        public int Id { get; set; }


        public string Title { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string SpecialField { get; set; }

        public string Bsnr { get; set; }
        public string SiteName { get; set; }
        public string Street { get; set; }
        public string CountryCode { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }


        public string CustomerNo { get; set; }
        public string EMail { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Note { get; set; }
        public string AddressSupplement { get; set; }
        public string Fullname { get; set; }
    }
}
