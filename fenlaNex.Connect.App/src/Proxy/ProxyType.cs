/*
 * Selects the system proxy settings, a custom proxy, or no proxy.
 */
namespace fenlaNex.Connect.App.Proxy
{
    public enum ProxyType
    {
        System,
        Custom,
        Disabled
    }
}
