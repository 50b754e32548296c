using System.Net;

namespace fenlaNex.Connect.Core.Proxy
{
    /// <summary>
    /// Proxy credentials that the user gave in answer to a ProxyCredentialResolveCallback.
    /// </summary>
    public class ProxyCredentialInformation
    {
        public ProxyCredentialInformation(NetworkCredential credential, bool savePassword)
        {
            Credential = credential;
            SavePassword = savePassword;
        }

        public NetworkCredential Credential { get; }

        public bool SavePassword { get; }
    }
}
