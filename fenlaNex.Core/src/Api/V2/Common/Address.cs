/*
 * Street address for the API; every part, house number and zip included, is a string.
 */
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    public class Address
    {
        public string Street { get; set; }
        public string Number { get; set; }
        public string CountryCode { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
    }
}
