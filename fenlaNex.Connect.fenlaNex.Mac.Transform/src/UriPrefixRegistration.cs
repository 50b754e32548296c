/*
 * Registers the framework's internal HTTP request creator for the scheme of a server address, so
 * WebRequest.Create uses it for that scheme. The type is found by its full name through reflection
 * in the assembly that defines WebRequest; when it is absent nothing is registered.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.Serialization;

    public static class UriPrefixRegistration
    {
        /// <summary>
        /// A null address throws once the creator type has been found.
        /// </summary>
        public static void RegisterUriPrefix(string serverAddress)
        {
            var systemAssembly = Assembly.GetAssembly(typeof(WebRequest));

            Type httpRequestCreatorType =
                systemAssembly.GetTypes().FirstOrDefault(t => t.FullName == "System.Net.HttpRequestCreator");

            if (httpRequestCreatorType != null)
            {
                // GetUninitializedObject allocates the instance without running any constructor,
                // so its fields keep their default values.
                var uninitializedObject = FormatterServices.GetUninitializedObject(httpRequestCreatorType);
                var requestCreator = (IWebRequestCreate)uninitializedObject;
                

                // The "https" check must come first: "https" also starts with "http", so an https
                // address would otherwise match the "http" prefix. Any other scheme registers nothing.
                if (serverAddress.StartsWith(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                {
                    // The bool result of RegisterPrefix is discarded.
                    WebRequest.RegisterPrefix(Uri.UriSchemeHttps, requestCreator);
                }
                else if (serverAddress.StartsWith(Uri.UriSchemeHttp,  StringComparison.OrdinalIgnoreCase))
                {
                    WebRequest.RegisterPrefix(Uri.UriSchemeHttp, requestCreator);
                }
            }
        }
    }
}
