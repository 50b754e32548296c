/*
 * Attribute that pairs a product name with a public key; the constructor sets both, and they are
 * read-only afterwards.
 */
using System;

namespace Zenlabex.Client.License
{
    public class LicenseKeyAttribute : Attribute
    {
        public string ProductName { get; private set; }
        public string PublicKey { get; private set; }

        public LicenseKeyAttribute(string productName, string publicKey)
        {
            this.ProductName = productName;
            this.PublicKey = publicKey;
        }
    }
}
