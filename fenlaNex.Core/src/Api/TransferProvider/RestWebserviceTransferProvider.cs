/*
 * Sends each API call as a JSON POST to the configured server and turns the JSON reply into the
 * requested type. BaseCore.DoCall passes itself in, so the URL uses that core's ApiVersion and
 * progress is written through its DoDebugOut. Once StartNetworkActivity has fired,
 * EndNetworkActivitiy fires in a finally block, on success and on failure alike.
 */
using fenlaNex.Core.Api.Base;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace fenlaNex.Core.Api.TransferProvider
{
    public class RestWebserviceTransferProvider : ICoreTransferProvider
    {
        protected const string DebugIdentifier = "Webservice-Transfer";

        public event EventHandler StartNetworkActivity;
        public event EventHandler EndNetworkActivitiy;

        /// <summary>
        /// Base address from the constructor; read on every call and not checked until GetApiUrl
        /// runs.
        /// </summary>
        public string ApiServer { get; private set; }

        public RestWebserviceTransferProvider(string apiServerUrl)
        {
            ApiServer = apiServerUrl;
        }

        protected virtual string GetApiUrl(string server, int version, string controller, string action)
        {
            if (Uri.TryCreate(server, UriKind.Absolute, out Uri uri))
            {
                if (Uri.TryCreate(uri, string.Format("api/v{0}/{1}/{2}", version, controller, action), out uri))
                {
                    return uri.AbsoluteUri;
                }
            }
            throw new Exception("Invalid uri passed!");
        }

        public async Task<T> DoCall<T>(BaseCore core, string controller, string action, object requestObject) where T : class
        {
            string url = GetApiUrl(ApiServer, core.ApiVersion, controller, action);

            core.DoDebugOut(string.Format("[{0}] Prepare usage of webservice. Url to call: {1}", DebugIdentifier, url));

            // A null request object serializes to the JSON text null, which is still sent as the
            // body.
            string requestJson = JsonConvert.SerializeObject(requestObject);

            core.DoDebugOut(string.Format("[{0}] Request as json prepared, length: {1}", DebugIdentifier, requestJson.Length));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=UTF-8";
            request.Accept = "application/json";

            // Converts the UTF-16 bytes of the JSON to UTF-8, matching the charset in ContentType;
            // the bytes equal those of encoding the string as UTF-8 directly.
            var requestBytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(requestJson));

            // Raised just before the try whose finally raises the end event.
            InvokeStartNetworkActivity();
            try
            {
                core.DoDebugOut(string.Format("[{0}] Sending request.", DebugIdentifier));
                // FromAsync wraps the Begin/End pair so the caller's thread is not blocked.
                // Disposing the stream completes the body, which has to happen before
                // BeginGetResponse is called.
                using (Stream requestStream = await Task.Factory.FromAsync<Stream>(request.BeginGetRequestStream, request.EndGetRequestStream, TaskCreationOptions.None))
                {
                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                }
                core.DoDebugOut(string.Format("[{0}] Receiving response.", DebugIdentifier));
                // HTTP error statuses make EndGetResponse throw a WebException whose Response
                // still holds the error body, which BaseCore.GetApiExceptionFromWebException can
                // read.
                using (var response = await Task.Factory.FromAsync<WebResponse>(request.BeginGetResponse, request.EndGetResponse, TaskCreationOptions.None))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // The reader decodes as UTF-8 unless a byte order mark says otherwise; the
                        // charset in the response header is not consulted.
                        using (StreamReader responseStreamReader = new StreamReader(responseStream))
                        {
                            string responseJson = responseStreamReader.ReadToEnd();

                            core.DoDebugOut(string.Format("[{0}] Got response json, length: {1}", DebugIdentifier, responseJson.Length));

                            // An empty reply body deserializes to null.
                            return JsonConvert.DeserializeObject<T>(responseJson);
                        }
                    }
                }
            }
            catch (WebException exc)
            {
                // Rethrown to BaseCore.DoCall, which logs the message.
                throw exc;
            }
            finally
            {
                // Runs whether the call returns, throws on the network, or fails while
                // deserializing.
                InvokeEndNetworkActivity();
            }
        }

        protected void InvokeStartNetworkActivity()
        {
            StartNetworkActivity?.Invoke(this, EventArgs.Empty);
        }

        protected void InvokeEndNetworkActivity()
        {
            EndNetworkActivitiy?.Invoke(this, EventArgs.Empty);
        }
    }
}
