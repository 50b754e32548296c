/*
 * Shared HTTP plumbing for the API clients. It turns a controller and action, or a raw relative
 * path, into an absolute URL under Server, serializes the request object to JSON, sends it with
 * HttpWebRequest and deserializes the JSON reply into the caller's type. DoCall is synchronous and
 * always posts, while DoCallAsync picks GET or POST by whether a request object is given. Both
 * bracket the exchange with StartNetworkActivity and EndNetworkActivitiy, raising the end event
 * from a finally block so it follows the start event even when the request fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Zenlabex.Client.Framework.V1
{
    public class V1RemoteServiceBase
    {
        /// <summary>
        /// Version used by the controller/action overload of DoCall; it becomes the v1 segment of
        /// api/v1/....
        /// </summary>
        private const int ApiVersion = 1;

        public event EventHandler StartNetworkActivity;
        public event EventHandler EndNetworkActivitiy;

        /// <summary>
        /// Base address that every relative URL is resolved against; set once by the constructor.
        /// </summary>
        public Uri Server { get; private set; }

        public V1RemoteServiceBase(Uri server)
        {
            this.Server = server;
        }

        protected virtual string GetApiUrl(Uri server, string relativeUrl)
        {
            Uri url;
            if (Uri.TryCreate(server, relativeUrl, out url))
                return url.AbsoluteUri;
            throw new Exception("Invalid uri passed!");
        }

        /// <summary>
        /// For example, version 1, controller Update and action CheckForNewVersion give
        /// api/v1/Update/CheckForNewVersion.
        /// </summary>
        protected virtual string GetRelativeUrl(int version, string controller, string action)
        {
            var url = String.Format("api/v{0}/{1}/{2}", version, controller, action);
            return url;
        }

        protected async Task<T> DoCallAsync<T>(string relativeUrl, object requestObject, CancellationToken cancellationToken) where T : class
        {
            var url = GetApiUrl(Server, relativeUrl);
            // An absent request object becomes an empty string, and the branch below then sends no
            // body.
            var json = (requestObject == null) ? string.Empty : JsonConvert.SerializeObject(requestObject);
            // This is a process-wide static setting, so it affects every later HttpWebRequest in
            // the process. With it off, the body is sent at once without an Expect: 100-continue
            // handshake.
            ServicePointManager.Expect100Continue = false;

            var hasRequestObject = requestObject != null;
            var request = (HttpWebRequest)HttpWebRequest.Create(url);
            // The request has a body only when there is an object to send, and the method follows
            // from that.
            request.Method = hasRequestObject ? "POST" : "GET";
            request.ContentType = "application/json; charset=UTF-8";
            request.Accept = "application/json";
            request.KeepAlive = true;
            request.Host = new Uri(url).Host;
            request.UserAgent =
                "Mozilla/5.0 (Windows NT 10.0) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/96.0.4664.93 Safari/537.36";
            // Lets the request answer integrated-authentication challenges with the current
            // Windows user's credentials.
            request.Credentials = CredentialCache.DefaultNetworkCredentials;

            byte[] requestBytes;
            if (hasRequestObject)
            {
                // Re-encodes the UTF-16 bytes of the JSON into UTF-8 to match the declared
                // charset. ContentLength must be the UTF-8 count: the JSON {} is 4 bytes in UTF-16
                // but 2 in UTF-8.
                requestBytes = Encoding.Convert(
                    Encoding.Unicode,
                    Encoding.UTF8,
                    Encoding.Unicode.GetBytes(json));
                request.ContentLength = requestBytes.Length;
            }
            else
                requestBytes = Array.Empty<byte>();

            // Raised only after the request is fully prepared, so an invalid URL throws before any
            // start event and no end event follows.
            DoStartNetworkActivity();
            try
            {
                if (requestBytes.Length != 0)
                {
                    using (var requestStream = await request.GetRequestStreamAsync())
                    {
                        // The cancellation token is passed only to this write; waiting for the
                        // response and reading it take no token.
                        await requestStream.WriteAsync(requestBytes, 0, requestBytes.Length, cancellationToken);
                        requestStream.Close();
                    }
                }

                // For an error status code GetResponseAsync throws WebException, and the finally
                // block still raises the end event.
                using (var response = (HttpWebResponse)await request.GetResponseAsync())
                {
                    if (response.StatusCode == HttpStatusCode.NoContent)
                        return default;

                    using (var responseStream = response.GetResponseStream())
                    {
                        using (var responseStreamReader = new StreamReader(responseStream))
                        {
                            var responseText = await responseStreamReader.ReadToEndAsync();
                            responseStream.Close();
                            var result = JsonConvert.DeserializeObject<T>(responseText);
                            return result;
                        }
                    }
                }
            }
            finally
            {
                DoEndNetworkActivity();
            }
        }

        /// <summary>
        /// Synchronous counterpart that always uses POST; with no request object it still sends a
        /// body of length zero.
        /// </summary>
        protected T DoCall<T>(string relativeUrl, object requestObject = null) where T : class
        {
            var url = GetApiUrl(Server, relativeUrl);
            var json = (requestObject == null) ? string.Empty : JsonConvert.SerializeObject(requestObject);
            ServicePointManager.Expect100Continue = false;
            var request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=UTF-8";
            request.Accept = "application/json";
            request.KeepAlive = true;
            request.Host = new Uri(url).Host;
            request.UserAgent =
                "Mozilla/5.0 (Windows NT 10.0) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/96.0.4664.93 Safari/537.36";
            request.Credentials = CredentialCache.DefaultNetworkCredentials;
            
            // Same UTF-16 to UTF-8 re-encoding as in DoCallAsync; an empty JSON string gives an
            // empty array and a ContentLength of 0.
            var requestBytes = Encoding.Convert(
                    Encoding.Unicode,
                    Encoding.UTF8,
                    Encoding.Unicode.GetBytes(json));
            request.ContentLength = requestBytes.Length;

            DoStartNetworkActivity();
            try
            {
                // The body stream is opened and written even when it is empty, which is what sends
                // the zero-length POST.
                using (var requestStream = request.GetRequestStream())
                {
                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                    requestStream.Close();
                }

                using (var response = request.GetResponse())
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        using (var responseStreamReader = new StreamReader(responseStream))
                        {
                            var responseText = responseStreamReader.ReadToEnd();
                            responseStream.Close();
                            var result = JsonConvert.DeserializeObject<T>(responseText);
                            return result;
                        }
                    }
                }
            }
            finally
            {
                DoEndNetworkActivity();
            }
        }

        protected T DoCall<T>(string controller, string action, object requestObject) where T : class
        {
            // Builds api/v{ApiVersion}/{controller}/{action} and delegates to the URL overload;
            // every v1 service method goes through here.
            return DoCall<T>(GetRelativeUrl(ApiVersion, controller, action), requestObject);
        }

        protected void DoStartNetworkActivity()
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the check and the call cannot leave a null to invoke.
            var handler = StartNetworkActivity;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected void DoEndNetworkActivity()
        {
            var handler = EndNetworkActivitiy;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }


        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are dropped unless DEBUG is
        /// defined where they are made. The caller attributes fill in the member name, source file
        /// and line, and only the file-name part of the path is printed.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugOut(string message, [CallerMemberName] string member = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
                Debug.WriteLine(
                    $"{message} [{member} @{Path.GetFileName(filePath)}#{lineNumber}]");
        }
    }
}
