using System.Net;
using fenlaNex.Connect.Core.Proxy;

namespace fenlaNex.Connect.Core.Proxy
{
    /// <summary>
    /// Dieser Callback wird wieder verwendet, um dem Plugin Zugangsdaten für einen Proxy anzufordern. 
    /// </summary>
    /// <param name="pluginInvoker">Das Plugin von dem der Callback aufgerufen wurde.</param>
    /// <param name="httpWebResponse">Das Antwort-Objekt der Anfrage. Wird in der Regel benötigt, um die authentifizierungsmethoden 
    /// vom Server abzufragen - und um dem Callback bereits im Voraus zu bedienen.</param>
    /// <param name="realm">Der Realm der auf dem Proxy-Server konfiguriert ist.</param>
    /// <param name="credentials">Falls Zugangsdaten vom Anwender im Zuge des Callbacks angegeben wurden, dann können diese so rückübergeben werden.
    /// Wenn keine Informationen angegeben werden, dann enthält dieser Parameter null.</param>
    public delegate bool ProxyCredentialResolveCallback(IPluginInvoker pluginInvoker
                                                        , HttpWebResponse httpWebResponse
                                                        , string realm
                                                        , out ProxyCredentialInformation credentials);
}
