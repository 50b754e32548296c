using fenlaNex.Connect.Core;
using System;
using System.Security.Cryptography;
using System.Text;
using Zenlabex.Client.License;

namespace fenlaNex.Connect.App.Licensing
{
    /// <summary>
    /// The program's licence manager. The client id is derived from the machine name (the licence is
    /// requested with RefreshLicenseClientIdType.MachineName); the licence file lies under the user's
    /// application data: &lt;ApplicationData&gt;\&lt;ClientName&gt;\&lt;ProductName&gt;\license.xml.
    /// [LicenseKey] carries the publisher's public key, which LicenseManager reads from the entry assembly.
    /// </summary>
    [LicenseKey(ProductName, PublisherPublicKey)]
    public class ConnectLicenseManager : LicenseManager
    {
        public const string ProductName = "fenlaNex Connect";

        /// <summary>
        /// PLACEHOLDER, NOT A KEY. The publisher's RSA public key (RSAKeyValue XML) is not part of the
        /// source tree and no key pair was made for it. Until the publisher's key is put here, no licence
        /// passes the signature check, so the program loads no plugin.
        /// </summary>
        public const string PublisherPublicKey = "PLACEHOLDER-PUBLISHER-RSA-PUBLIC-KEY-XML";

        public ConnectLicenseManager() : base(AssemblyAttributeProvider.ClientName)
        {
        }

        public override Guid GetClientId()
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.ASCII.GetBytes(Environment.MachineName.ToUpperInvariant())));
            }
        }

        public override string GetLicenseFilePathRoot()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }
    }
}
