// Stand-in for the fenlaNex lab portal server ("fenlaNex #web") that the plugins call: the REST routes
// api/v2/* and service/v1/* of fenlaNex.Core's RestCoreFramework and the data-box client (login with
// two-factor, data boxes, senders, SoldaVia documents), the api/v3 routes of the fenlaNex transform's
// client (login, order prepare with sender/doctor selection, view URLs, document types, printed marks,
// export documents, screening), simple HTML pages for the order dialog that link to fenlanex://main/close,
// and the SignalR hub "OrderHub" (classic ASP.NET SignalR protocol, long-polling transport).
// It binds 127.0.0.1 on the port given as argument or by the "Port" setting. It answers only from what it
// was started with (user, senders), what lies in its data folder and what it has been sent.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace LabServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(Settings.Read(args));
            server.Start();
            Console.WriteLine($"Lab server stand-in on {server.BaseAddress} (user '{server.Settings.Username}', data '{server.State.DataFolder}'). Enter ends it.");
            // Without a console (input at end) it runs until killed.
            if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            server.Stop();
        }
    }

    /// <summary>Settings from LabServer.exe.config; "key=value" arguments override them, a lone number is the port.</summary>
    public class Settings
    {
        public int Port;
        public string Username, Password, TwoFactorCode, Senders, DataFolder;

        public static Settings Read(string[] args)
        {
            var values = ConfigurationManager.AppSettings.AllKeys.ToDictionary(k => k, k => ConfigurationManager.AppSettings[k], StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                if (split > 0) values[arg.Substring(0, split)] = arg.Substring(split + 1);
                else values["Port"] = arg;
            }
            string Get(string key) => values.TryGetValue(key, out string v) ? v : "";
            return new Settings
            {
                Port = int.Parse(Get("Port")),
                Username = Get("Username"),
                Password = Get("Password"),
                TwoFactorCode = Get("TwoFactorCode"),
                Senders = Get("Senders"),
                DataFolder = Get("DataFolder")
            };
        }
    }

    /// <summary>The listener: each request runs on a pool thread (long polls wait there) and goes to one of the route groups.</summary>
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        public Settings Settings { get; }
        public LabState State { get; }
        public Hub Hub { get; } = new Hub();
        public string BaseAddress => $"http://127.0.0.1:{Settings.Port}/";
        private readonly RestV2 v2;
        private readonly RestV3 v3;
        private readonly Pages pages;

        public Server(Settings settings)
        {
            Settings = settings;
            State = new LabState(settings);
            v2 = new RestV2(State);
            pages = new Pages(State, Hub);
            v3 = new RestV3(State, pages);
        }

        public void Start()
        {
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; } // stopped
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => listener.Stop();

        private void Answer(HttpListenerContext context)
        {
            var call = new Call(context);
            try
            {
                string[] parts = call.Path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 4 && parts[0].Equals("api", StringComparison.OrdinalIgnoreCase) && parts[1].Equals("v3", StringComparison.OrdinalIgnoreCase))
                    v3.Answer(call, parts[2], parts[3]);
                else if (parts.Length == 4)
                    v2.Answer(call, parts[0] + "/" + parts[1], parts[2], parts[3]);
                else if (parts.Length >= 2 && parts[0].Equals("signalr", StringComparison.OrdinalIgnoreCase))
                    Hub.Answer(call, parts[1]);
                else
                    pages.Answer(call, parts);
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{call.Path}: {exception}");
                call.Json(500, new { ErrorCode = "Unknown", Description = exception.Message });
            }
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} -> {call.Status}");
        }
    }

    /// <summary>One request and its answer.</summary>
    public class Call
    {
        private readonly HttpListenerContext context;
        public string Path => context.Request.Url.AbsolutePath;
        public string Method => context.Request.HttpMethod;
        public int Status { get; private set; }

        public Call(HttpListenerContext context)
        {
            this.context = context;
        }

        public string Query(string name) => context.Request.QueryString[name];

        private string body;
        public string Body => body ?? (body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());

        public T Read<T>() => JsonConvert.DeserializeObject<T>(Body);

        /// <summary>The bearer token of the api/v3 calls, or null.</summary>
        public string BearerToken
        {
            get
            {
                string header = context.Request.Headers["Authorization"];
                return header != null && header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            }
        }

        public void Json(int status, object value, string location = null) =>
            Send(status, value == null ? "" : JsonConvert.SerializeObject(value), "application/json; charset=utf-8", location);

        public void Html(string title, string bodyHtml) =>
            Send(200, $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(title)}</title></head><body><h1>{WebUtility.HtmlEncode(title)}</h1>{bodyHtml}</body></html>", "text/html; charset=utf-8");

        public void Send(int status, string text, string contentType, string location = null)
        {
            Status = status;
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            if (location != null) context.Response.Headers["Location"] = location;
            context.Response.ContentLength64 = bytes.Length;
            try
            {
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception) { } // client gone (e.g. an aborted long poll)
        }
    }
}
