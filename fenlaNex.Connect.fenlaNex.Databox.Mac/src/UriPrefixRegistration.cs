using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac
{
    public static class UriPrefixRegistration
    {
        #region UriPrefix Registration Fix (Mono not specific)

        /// <summary>
        /// Registriert sich als Standard URI Prefix Handler für die bezogene URL.
        /// Hinweis: trotz ser eigenen IWebRequestCreate liefert der Client unter Mono die <see cref="HttpWebRequest"/> mit einem
        /// entsprechenden Flag ("RegisteredAsHttpRequestCreator=true") zurück.
        /// Erst diese Relation zum Request ermöglicht es unter Mono unterhalb <see cref="HttpWebRequest"/> den <see cref="IWebRequestCreate"/>
        /// aufzurufen. Im <see cref="HttpWebRequest"/> wird der interne Request-Creator aufgerufen ("RealCreator").
        /// Der kann jedoch nicht von Partnern ersetzt / überschrieben werden.
        /// </summary>
        public static void RegisterUriPrefix(string serverAddress)
        {
            // Ersetzen der Standard URI Prefix Handler für http und https auf Client-Seite.
            Type httpRequestCreatorType = Assembly.GetAssembly(typeof(WebRequest))
                .GetTypes()
                .FirstOrDefault(t => t.FullName == "System.Net.HttpRequestCreator");
            // The type is looked up by name because it is internal. Where it does not exist,
            // nothing is registered.
            if (httpRequestCreatorType != null)
            {
                // No constructor of the internal type is run.
                var requestFactory = (IWebRequestCreate)FormatterServices.GetUninitializedObject(httpRequestCreatorType);
                if (serverAddress.StartsWith(Uri.UriSchemeHttp + ":", StringComparison.InvariantCultureIgnoreCase))
                {
                    WebRequest.RegisterPrefix(Uri.UriSchemeHttp, requestFactory);
                }
                else if (serverAddress.StartsWith(Uri.UriSchemeHttps, StringComparison.InvariantCultureIgnoreCase))
                {
                    WebRequest.RegisterPrefix(Uri.UriSchemeHttps, requestFactory);
                }
            }
        }

        #endregion UriPrefix Registration Fix (Mono not specific)
    }
}
