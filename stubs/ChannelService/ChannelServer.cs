// Stand-in for the CGM CHANNEL service of fenlaNex.Connect.Jalrefen (AISConnectorService, SOAP 1.1 over
// HTTPS, namespace http://www.vision4health.de/). One HttpListener on 127.0.0.1 serves
//   POST /                 RequestAuthenticationToken, RequestChannelURIWithClientMachine, RequestLDTData
//   GET  /channel?order=   the CHANNEL page of an order: the patient of its LDT and the tests to request
//   GET  /channel/submit?order=&test=...   what the page sends: completes the order with those tests
// Logins are checked against the configured accounts and get a new token. The LDT an order is sent
// with is kept under that token; RequestLDTData(token, order token) answers with nothing until the
// page was submitted, then with a result LDT built from the order's patient and the chosen tests,
// and SessionDone. State is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ChannelService
{
    public class ChannelServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace V4h = "http://www.vision4health.de/";

        private class Order
        {
            public string Customer, Username, Ldt, Number;
            public string[] Tests;
            public DateTime Completed;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly int port;
        private readonly string[] accounts;
        private readonly (string Id, string Label)[] tests;
        private readonly string laboratoryId, laboratoryName;
        private readonly Dictionary<string, string[]> sessions = new Dictionary<string, string[]>();
        private readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        private int orderCount;

        /// <param name="accounts">"customer/user/password" entries.</param>
        /// <param name="tests">"ident=label" entries.</param>
        public ChannelServer(int port, X509Certificate2 certificate, string[] accounts, string[] tests, string laboratoryId, string laboratoryName)
        {
            this.port = port;
            this.accounts = accounts;
            this.tests = tests.Select(x => x.Split(new[] { '=' }, 2)).Select(x => (x[0], x.Length > 1 ? x[1] : x[0])).ToArray();
            this.laboratoryId = laboratoryId;
            this.laboratoryName = laboratoryName;
            // Mono's HttpListener takes the server certificate of an https prefix from this field.
            typeof(HttpListener).GetField("certificate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(listener, certificate);
            listener.Prefixes.Add($"https://127.0.0.1:{port}/");
        }

        /// <summary>The LDT texts received so far, one per order.</summary>
        public string[] ReceivedLdt
        {
            get { lock (orders) return orders.Values.Select(x => x.Ldt).ToArray(); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                var path = context.Request.Url.AbsolutePath;
                if (context.Request.HttpMethod == "POST")
                {
                    XElement call;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        call = XDocument.Load(reader).Root.Element(Soap + "Body").Elements().First();
                    }
                    Reply(context, 200, "text/xml; charset=utf-8", Envelope(Call(call)));
                }
                else if (path == "/channel/submit")
                {
                    Reply(context, 200, "text/html; charset=utf-8", Submit(context.Request.QueryString));
                }
                else if (path == "/channel")
                {
                    Reply(context, 200, "text/html; charset=utf-8", Page(context.Request.QueryString["order"]));
                }
                else
                {
                    Reply(context, 404, "text/plain", "not found");
                }
            }
            catch (Exception exception)
            {
                Reply(context, 500, "text/xml; charset=utf-8", Envelope(new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"), new XElement("faultstring", exception.Message))));
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Envelope(XElement body)
        {
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body))).ToString(SaveOptions.DisableFormatting);
        }

        private XElement Call(XElement call)
        {
            string Arg(string name) => (string)call.Element(V4h + name) ?? "";
            switch (call.Name.LocalName)
            {
                case "RequestAuthenticationToken":
                    return Response(call, Authenticate(Arg("CustomerKey"), Arg("Username"), Arg("Password")));
                case "RequestChannelURIWithClientMachine":
                    return Response(call, StoreOrder(Arg("token"), Arg("LDTContent")));
                case "RequestLDTData":
                    return Response(call, LdtData(Arg("SecurityT"), Arg("LegacyToken")));
                default:
                    throw new InvalidOperationException("Unbekannte Operation " + call.Name.LocalName);
            }
        }

        private static XElement Response(XElement call, params object[] result)
        {
            return new XElement(V4h + (call.Name.LocalName + "Response"), new XElement(V4h + (call.Name.LocalName + "Result"), result));
        }

        private static object[] Failed(string message) => new object[] { new XElement(V4h + "Succeeded", false), new XElement(V4h + "ErrorMessage", message) };

        private object[] Authenticate(string customer, string username, string password)
        {
            if (!accounts.Contains($"{customer}/{username}/{password}"))
            {
                return Failed("Kunde, Benutzer oder Passwort ist falsch.");
            }
            var token = Guid.NewGuid().ToString("N");
            lock (orders)
            {
                sessions[token] = new[] { customer, username };
            }
            return new object[] { new XElement(V4h + "Succeeded", true), new XElement(V4h + "Token", token), new XElement(V4h + "CreationDate", DateTime.Now.ToString("s")) };
        }

        private object[] StoreOrder(string token, string ldt)
        {
            lock (orders)
            {
                if (!sessions.TryGetValue(token, out var session))
                {
                    return Failed("Die Sitzung ist ungültig.");
                }
                if (ldt.Length == 0)
                {
                    return Failed("Es wurden keine LDT-Daten übergeben.");
                }
                orders[token] = new Order { Customer = session[0], Username = session[1], Ldt = ldt };
                var uri = $"https://127.0.0.1:{port}/channel?Customer={Uri.EscapeDataString(session[0])}&Username={Uri.EscapeDataString(session[1])}&order={token}";
                return new object[] { new XElement(V4h + "Succeeded", true), new XElement(V4h + "CGMChannelURI", uri) };
            }
        }

        private object[] LdtData(string securityToken, string orderToken)
        {
            lock (orders)
            {
                if (!sessions.ContainsKey(securityToken) || !orders.TryGetValue(orderToken, out var order))
                {
                    return Failed(sessions.ContainsKey(securityToken) ? "Der Auftrag ist nicht bekannt." : "Die Sitzung ist ungültig.").Concat(new[] { new XElement(V4h + "SessionDone", false) }).ToArray();
                }
                var data = new XElement(V4h + "LDTData");
                if (order.Tests != null)
                {
                    data.Add(new XElement(V4h + "string", ResultLdt(order)));
                }
                return new object[] { new XElement(V4h + "Succeeded", true), data, new XElement(V4h + "SessionDone", order.Tests != null) };
            }
        }

        private string Submit(System.Collections.Specialized.NameValueCollection query)
        {
            lock (orders)
            {
                if (!orders.TryGetValue(query["order"] ?? "", out var order))
                {
                    return "<html><body>Der Auftrag ist nicht bekannt.</body></html>";
                }
                order.Tests = query.GetValues("test") ?? new string[0];
                order.Number = $"CH{++orderCount:000000}";
                order.Completed = DateTime.Now;
                return $"<html><body>Auftrag {order.Number} mit {order.Tests.Length} Anforderung(en) übermittelt.</body></html>";
            }
        }

        private string Page(string orderToken)
        {
            Order order;
            lock (orders)
            {
                if (!orders.TryGetValue(orderToken ?? "", out order))
                {
                    return "<html><body>Der Auftrag ist nicht bekannt.</body></html>";
                }
            }
            var fields = Fields(order.Ldt);
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>CGM CHANNEL</title></head><body>");
            html.Append($"<h1>Auftrag für {Html(Field(fields, "3102"))} {Html(Field(fields, "3101"))} ({Html(Field(fields, "3103"))})</h1>");
            html.Append($"<form action=\"/channel/submit\" method=\"get\"><input type=\"hidden\" name=\"order\" value=\"{Html(orderToken)}\">");
            foreach (var test in tests)
            {
                html.Append($"<label><input type=\"checkbox\" name=\"test\" value=\"{Html(test.Id)}\"> {Html(test.Label)}</label><br>");
            }
            return html.Append("<button type=\"submit\">Auftrag absenden</button></form></body></html>").ToString();
        }

        private static string Html(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        /// <summary>The (tag, content) pairs of an LDT text; a line is length(3), tag(4), content.</summary>
        private static List<(string Tag, string Content)> Fields(string ldt)
        {
            return ldt.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Where(x => x.Length >= 7)
                .Select(x => (x.Substring(3, 4), x.Substring(7))).ToList();
        }

        private static string Field(List<(string Tag, string Content)> fields, string tag) => fields.FirstOrDefault(x => x.Tag == tag).Content ?? "";

        /// <summary>An LDT line as the plugin writes them; empty content gives no line.</summary>
        private static string Line(string tag, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return "";
            }
            var line = tag + content + "\r\n";
            return $"{3 + line.Length:000}{line}";
        }

        /// <summary>
        /// The order record (8230 … 8231) of the result: laboratory, customer, order ident and
        /// number, the patient's id, diagnoses and exclusion number from the order's LDT, and one
        /// 8410/8411 per chosen test.
        /// </summary>
        private string ResultLdt(Order order)
        {
            var fields = Fields(order.Ldt);
            var ldt = new StringBuilder();
            ldt.Append(Line("8000", "8230"));
            ldt.Append(Line("9106", "3"));
            ldt.Append(Line("8300", laboratoryId));
            ldt.Append(Line("8320", laboratoryName));
            ldt.Append(Line("8312", order.Customer));
            ldt.Append(Line("8310", order.Number));
            ldt.Append(Line("8311", order.Number));
            ldt.Append(Line("9103", order.Completed.ToString("yyyyMMdd")));
            ldt.Append(Line("3000", Field(fields, "8405")));
            foreach (var diagnosis in fields.Where(x => x.Tag == "4207"))
            {
                ldt.Append(Line("4207", diagnosis.Content));
            }
            ldt.Append(Line("4229", Field(fields, "4229")));
            foreach (var id in order.Tests)
            {
                ldt.Append(Line("8410", id));
                ldt.Append(Line("8411", tests.FirstOrDefault(x => x.Id == id).Label ?? id));
            }
            ldt.Append(Line("8432", order.Completed.ToString("yyyyMMdd")));
            ldt.Append(Line("8433", order.Completed.ToString("HHmm")));
            ldt.Append(Line("8000", "8231"));
            return ldt.ToString();
        }
    }
}
