/*
 * Immutable street and house-number pair, as returned by AddressHelper.GetAddressInfo.
 */
namespace fenlaNex.Connect.Core.Utilities
{
    public class AddressInfo
    {
        public string Street { get; }
        public string Housenumber { get; }

        public AddressInfo(string street, string housenumber)
        {
            Street = street;
            Housenumber = housenumber;
        }
    }
}
