/*
 * Post office box address: box number plus country code, zip and city, all strings.
 */
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    public class PostBox
    {
        public string Number { get; set; }
        public string CountryCode { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
    }
}
