/*
 * Result of AddressHelper.GetLocationInfo: country code, postal code and city, each "" there when
 * absent, plus the single character that followed the country or postal code.
 */
namespace fenlaNex.Connect.Core.Utilities
{
    public class LocationInfo
    {
        public string CountryCode { get; }
        public string PostalCode { get; }
        /// <summary>
        /// Only City has a setter, so it alone can change after construction.
        /// </summary>
        public string City { get; set; }

        public string CountryCodeSeparator { get; }
        public string PostalCodeSeparator { get; }

        public LocationInfo(string countryCode
                            , string postalCode
                            , string city
                            , string countryCodeSeparator = ""
                            , string postalCodeSeparator = "")
        {
            CountryCode = countryCode;
            PostalCode = postalCode;
            City = city;

            CountryCodeSeparator = countryCodeSeparator;
            PostalCodeSeparator = postalCodeSeparator;
        }
    }
}
