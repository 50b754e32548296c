// Stand-in for the Zenlabex licence server (the publisher's licence API that Zenlabex.Client calls).
// It binds 127.0.0.1 on the port given as first argument or by the "Port" setting, answers the licence
// routes and always refuses: it knows no licence and never hands out licence content.
using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Zenlabex.Core.Api.V1.Response.License;
using Zenlabex.Core.Api.V1.Response.Update;

namespace LicenseServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            HttpListener listener = Start(port);
            Console.WriteLine($"Licence server stand-in on http://127.0.0.1:{port}/ refuses every licence. Enter ends it (without a terminal it runs until stopped).");
            if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            listener.Stop();
        }

        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                Answer(context);
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            object body = null;
            // Only the path is checked: method, query and body are ignored, so any licence
            // identifier, known or not, gets LicenseNotFound.
            if (path.EndsWith("api/v1/License/GetByIdentifier", StringComparison.OrdinalIgnoreCase))
                body = new GetByIdentifierResponse { ErrorCode = LicenseErrorCodeType.LicenseNotFound };
            else if (path.EndsWith("api/v1/License/Refresh", StringComparison.OrdinalIgnoreCase))
                body = new RefreshLicenseResponseBody { ErrorCode = LicenseErrorCodeType.LicenseNotFound };
            else if (path.EndsWith("api/v1/Update/CheckForNewVersion", StringComparison.OrdinalIgnoreCase))
                body = new CheckForNewVersionResponseBody { ResponseType = CheckForNewVersionResponseType.LicenseNotFound };
            // Anything else, the statistics upload (api/v2/licenses/{id}/statistics) included: no such licence.

            Console.WriteLine($"{context.Request.HttpMethod} {path} -> {(body == null ? "404" : "licence not found")}");
            byte[] bytes = Encoding.UTF8.GetBytes(body == null ? "{}" : JsonConvert.SerializeObject(body));
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = "application/json; charset=UTF-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
