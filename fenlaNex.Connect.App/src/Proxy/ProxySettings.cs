/*
 * Holds one proxy configuration. Address, port and local bypass are fixed once constructed, while
 * the authentication flag and credentials can still be changed. The two shorter constructors chain
 * to the full one with authentication off, so username and password start as empty strings rather
 * than null.
 */
namespace fenlaNex.Connect.App.Proxy
{
    public class ProxySettings
    {
        public string Address { get; private set; }

        public int Port { get; private set; }

        public bool BypassLocal { get; private set; }

        public bool NeedAuthentication { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public ProxySettings(string address, int port)
            : this(address, port, false, false, string.Empty, string.Empty)
        {
        }

        public ProxySettings(string address, int port, bool bypassLocal)
            : this(address, port, bypassLocal, false, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Values are stored as given; the port is not range-checked, and the address may be null.
        /// </summary>
        public ProxySettings(string address, int port, bool bypassLocal, bool needAuthentication, string username, string password)
        {
            Address = address;
            Port = port;
            BypassLocal = bypassLocal;
            NeedAuthentication = needAuthentication;
            Username = username;
            Password = password;
        }

        public override string ToString()
        {
            return string.Format("Adresse ({0}) Port ({1}) LokaleUmgehen ({2}) AuthentifizierungNoetig ({3}) Benutzername ({4}) Password ({5})", AppData.CustomProxySettings?.Address, AppData.CustomProxySettings?.Port, AppData.CustomProxySettings?.BypassLocal, AppData.CustomProxySettings?.NeedAuthentication, AppData.CustomProxySettings?.Username, "".PadLeft(AppData.CustomProxySettings?.Password?.Length ?? 0, '*'));
        }
    }
}
