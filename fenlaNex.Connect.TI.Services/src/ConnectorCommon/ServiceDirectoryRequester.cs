using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services.ConnectorCommon
{
    /// <summary>
    /// Fetches the connector's service directory as raw text over HTTP GET; the three overloads
    /// differ only in how the request is authenticated.
    /// </summary>
    public class ServiceDirectoryRequester : IServiceDirectoryRequester
    {
        /// <summary>
        /// returns the service information without SSL client authentication from the connector.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task<string> RequestInformationAsync(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                // An empty or null url is rejected before any request object is built, so
                // WebRequest.Create never sees it.
                throw new ArgumentException("url");
            }

            var webRequest = CreateWebRequest(url);
            return await RequestAsync(webRequest);
        }

        /// <summary>
        /// returns the service information secured with SSL client authentification from the connector
        /// </summary>
        /// <param name="url">url of the service directory of the connector</param>
        /// <param name="certificate">certificate used for SSL client authentification</param>
        /// <returns></returns>
        public async Task<string> RequestInformationAsync(string url, X509Certificate2 certificate)
        {
            if (String.IsNullOrEmpty(url))
            {
                throw new ArgumentException("url");
            }

            var webRequest = CreateWebRequest(url);
            // The certificate is attached as-is; a null certificate is not checked here.
            webRequest.ClientCertificates.Add(certificate);

            return await RequestAsync(webRequest);
        }

        /// <summary>
        /// returns the service information secured via HTTP header authentification from the connector
        /// </summary>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public async Task<string> RequestInformationAsync(string url, string username, string password)
        {
            if (String.IsNullOrEmpty(url))
            {
                throw new ArgumentException("url");
            }

            var webRequest = CreateWebRequest(url);
            if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
            {
                // Basic authentication is added only when both username and password are
                // non-empty; otherwise the request goes out unauthenticated. ASCII encoding turns
                // any non-ASCII character in the credentials into '?'.
                webRequest.Headers.Add("Authorization", "Basic " +
                    Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(username + ":" + password)));
            }
            return await RequestAsync(webRequest);
        }

        private async Task<string> RequestAsync(HttpWebRequest webRequest)
        {
            // A non-success HTTP status makes GetResponseAsync throw a WebException, so callers
            // get an exception rather than an error body.
            using (var webResponse = await webRequest.GetResponseAsync())
            using (var reader = new StreamReader(webResponse.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        private static HttpWebRequest CreateWebRequest(string url)
        {
            // The cast holds only for http and https URLs; other schemes yield a different
            // WebRequest type and the cast throws.
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "GET";
            return webRequest;
        }

    }
}
