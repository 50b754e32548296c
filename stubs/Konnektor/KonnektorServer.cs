// Stand-in for the TI Konnektor. One HttpListener on 127.0.0.1 serves
//   GET  /connector.sds                     service directory (EventService 7.2.0, CardService 8.1.2, SignatureService 7.4.0)
//   POST /ws/EventService, /ws/CardService, /ws/SignatureService   SOAP 1.1
//   GET  /control/insert?ctid=&slot=&type=&holder=   simulates plugging a card in (pushes CARD/INSERTED)
//   GET  /control/pinpad?pin=               sets what the simulated user types on the PIN pad
// State (terminals, cards, PIN counters, subscriptions) is kept in memory. The HBA carries a
// software RSA key made at start (no real card). Events go to the CETP addresses given by
// Subscribe, over TLS, as "CETP" + length + XML, and the connection is then closed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Konnektor
{
    public class KonnektorServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ev = "http://ws.gematik.de/conn/EventService/v7.2";
        private static readonly XNamespace Conn = "http://ws.gematik.de/conn/ConnectorCommon/v5.0";
        private static readonly XNamespace CardCmn = "http://ws.gematik.de/conn/CardServiceCommon/v2.0";
        private static readonly XNamespace Card = "http://ws.gematik.de/conn/CardService/v8.1";
        private static readonly XNamespace Ct = "http://ws.gematik.de/conn/CardTerminalInfo/v8.0";
        private static readonly XNamespace Pi = "http://ws.gematik.de/int/version/ProductInformation/v1.1";
        private static readonly XNamespace Sig = "http://ws.gematik.de/conn/SignatureService/v7.4";
        private static readonly XNamespace Dss = "urn:oasis:names:tc:dss:1.0:core:schema";
        private static readonly XNamespace Err = "http://ws.gematik.de/tel/error/v2.0";

        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly List<Terminal> terminals = new List<Terminal>();
        private readonly List<CardState> cards = new List<CardState>();
        private readonly Dictionary<string, string> subscriptions = new Dictionary<string, string>();
        private int jobCounter;
        private int handleCounter;

        public KonnektorServer(int port, string pinPadEntry)
        {
            Port = port;
            PinPadEntry = pinPadEntry;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            terminals.Add(new Terminal { CtId = "CT_ID_0001", Name = "Kartenterminal Empfang", Ip = "127.0.0.1", Slots = 4 });
            Hba = new SoftwareHba("Dr. Erika Mustermann");
            InsertCard("CT_ID_0001", 1, "HBA", Hba.HolderName, "80276883110000095711");
            InsertCard("CT_ID_0001", 2, "SMC-B", "Praxis Dr. Mustermann", "80276883110000095712");
        }

        public int Port { get; }

        public string PinPadEntry { get; set; }

        public SoftwareHba Hba { get; }

        public string BaseUrl => $"http://127.0.0.1:{Port}";

        public void Start()
        {
            listener.Start();
            Task.Run(() => Loop());
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                var _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var status = 200;
            string body;
            try
            {
                var path = request.Url.AbsolutePath;
                if (path.EndsWith("/connector.sds", StringComparison.OrdinalIgnoreCase))
                {
                    body = ServiceDirectory();
                }
                else if (path.StartsWith("/control/"))
                {
                    body = Control(path.Substring(9), request.QueryString);
                }
                else
                {
                    string text;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
                    // The client declares encoding="utf-16" but sends UTF-8: parse the text, not the bytes.
                    var operation = XDocument.Parse(text).Root.Element(Soap + "Body").Elements().First();
                    body = Envelope(Dispatch(operation));
                }
            }
            catch (KonnektorFault fault)
            {
                status = 500;
                body = Envelope(new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", fault.Message),
                    new XElement("detail", new XElement(Err + "Error",
                        new XElement(Err + "MessageID", Guid.NewGuid()),
                        new XElement(Err + "Timestamp", DateTime.UtcNow.ToString("o")),
                        new XElement(Err + "Trace", new XElement(Err + "Code", fault.Code), new XElement(Err + "ErrorText", fault.Message))))));
            }
            catch (Exception e)
            {
                status = 500;
                body = Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message)));
            }

            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Envelope(XElement content) =>
            new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content))).ToString();

        private string ServiceDirectory()
        {
            XNamespace sds = "http://ws.gematik.de/conn/ServiceDirectory/v3.1";
            XNamespace si = "http://ws.gematik.de/conn/ServiceInformation/v2.0";
            XNamespace pi = "http://ws.gematik.de/int/version/ProductInformation/v1.0";
            XElement Service(string name, string version, string path) =>
                new XElement(si + "Service", new XAttribute("Name", name), new XElement(si + "Abstract", name),
                    new XElement(si + "Versions", new XElement(si + "Version",
                        new XAttribute("TargetNamespace", $"http://ws.gematik.de/conn/{name}/v{version.Substring(0, 3)}"), new XAttribute("Version", version),
                        new XElement(si + "Abstract", name + " " + version),
                        new XElement(si + "EndpointTLS", new XAttribute("Location", BaseUrl + path)),
                        new XElement(si + "Endpoint", new XAttribute("Location", BaseUrl + path)))));
            return new XDocument(new XElement(sds + "ConnectorServices",
                new XAttribute(XNamespace.Xmlns + "si", si), new XAttribute(XNamespace.Xmlns + "pi", pi),
                new XElement(pi + "ProductInformation",
                    new XElement(pi + "InformationDate", DateTime.UtcNow.ToString("s")),
                    new XElement(pi + "ProductTypeInformation", new XElement(pi + "ProductType", "Konnektor"), new XElement(pi + "ProductTypeVersion", "4.80.3")),
                    new XElement(pi + "ProductIdentification", new XElement(pi + "ProductVendorID", "FNXSTUB"), new XElement(pi + "ProductCode", "KONN"),
                        new XElement(pi + "ProductVersion", new XElement(pi + "Local", new XElement(pi + "HWVersion", "1.0.0"), new XElement(pi + "FWVersion", "1.0.0")))),
                    new XElement(pi + "ProductMiscellaneous", new XElement(pi + "ProductVendorName", "fenlaNex stand-in"), new XElement(pi + "ProductName", "Konnektor stand-in"))),
                new XElement(sds + "TLSMandatory", "false"),
                new XElement(sds + "ClientAutMandatory", "false"),
                new XElement(si + "ServiceInformation",
                    Service("EventService", "7.2.0", "/ws/EventService"),
                    Service("CardService", "8.1.2", "/ws/CardService"),
                    Service("SignatureService", "7.4.0", "/ws/SignatureService")))).ToString();
        }

        private string Control(string command, System.Collections.Specialized.NameValueCollection query)
        {
            switch (command)
            {
                case "insert":
                    var card = InsertCard(query["ctid"] ?? "CT_ID_0001", int.Parse(query["slot"] ?? "3"), query["type"] ?? "HBA", query["holder"] ?? Hba.HolderName, query["iccsn"] ?? "80276883110000095799");
                    Push("CARD/INSERTED", card);
                    return card.Handle;
                case "pinpad":
                    PinPadEntry = query["pin"];
                    return "OK";
                default:
                    throw new KonnektorFault(4000, "Unbekanntes Steuerkommando " + command);
            }
        }

        private CardState InsertCard(string ctId, int slot, string type, string holder, string iccsn)
        {
            lock (sync)
            {
                // Every inserted card gets PIN 123456 and PUK 12345678, and all PIN types of a
                // card (PIN.CH and PIN.QES of an HBA) are checked against that one PIN. A real
                // card holds its own secret for each PIN.
                var card = new CardState
                {
                    Handle = $"{type}-{++handleCounter}", Type = type, CtId = ctId, Slot = slot, Holder = holder, Iccsn = iccsn,
                    InsertTime = DateTime.Now, Pin = "123456", Puk = "12345678"
                };
                cards.RemoveAll(c => c.CtId == ctId && c.Slot == slot);
                cards.Add(card);
                return card;
            }
        }

        private XElement Dispatch(XElement operation)
        {
            var name = operation.Name.LocalName;
            switch (name)
            {
                case "GetCardTerminals":
                    return new XElement(Ev + "GetCardTerminalsResponse", Ok(),
                        new XElement(Ct + "CardTerminals", terminals.Select(t => new XElement(Ct + "CardTerminal",
                            new XElement(Pi + "ProductInformation",
                                new XElement(Pi + "ProductTypeInformation", new XElement(Pi + "ProductType", "KT"), new XElement(Pi + "ProductTypeVersion", "1.2.0")),
                                new XElement(Pi + "ProductIdentification", new XElement(Pi + "ProductVendorID", "FNXSTUB"), new XElement(Pi + "ProductCode", "KT"))),
                            new XElement(CardCmn + "CtId", t.CtId),
                            new XElement(Ct + "Name", t.Name),
                            new XElement(Ct + "IPAddress", new XElement(Ct + "IPV4Address", t.Ip)),
                            new XElement(Ct + "Slots", t.Slots),
                            new XElement(Ct + "IS_PHYSICAL", "true"),
                            new XElement(Ct + "Connected", "true")))));
                case "GetCards":
                    var ctId = Child(operation, "CtId");
                    var type = Child(operation, "CardType");
                    List<CardState> found;
                    lock (sync) found = cards.Where(c => (ctId == null || c.CtId == ctId) && (type == null || c.Type == type)).ToList();
                    // CertificateExpirationDate is four years from today for every card, while a
                    // real card reports the expiry of the certificate it holds. The SoftwareHba
                    // certificate ends five years after start.
                    return new XElement(Ev + "GetCardsResponse", Ok(), new XElement(Card + "Cards", found.Select(c => new XElement(Card + "Card",
                        new XElement(Conn + "CardHandle", c.Handle),
                        new XElement(CardCmn + "CardType", c.Type),
                        new XElement(CardCmn + "Iccsn", c.Iccsn),
                        new XElement(CardCmn + "CtId", c.CtId),
                        new XElement(CardCmn + "SlotId", c.Slot),
                        new XElement(Card + "InsertTime", c.InsertTime.ToString("s")),
                        new XElement(Card + "CardHolderName", c.Holder),
                        new XElement(Card + "CertificateExpirationDate", DateTime.Today.AddYears(4).ToString("yyyy-MM-dd"))))));
                case "GetPinStatus":
                    {
                        var pin = FindCard(operation).PinOf(Child(operation, "PinTyp"));
                        return new XElement(Card + "GetPinStatusResponse", Ok(),
                            new XElement(Card + "PinStatus", pin.Status), new XElement(Card + "LeftTries", pin.LeftTries));
                    }
                case "VerifyPin":
                case "ChangePin":
                case "UnblockPin":
                    return PinOperation(name, FindCard(operation), Child(operation, "PinTyp"));
                case "Subscribe":
                    var id = Guid.NewGuid().ToString();
                    lock (sync) subscriptions[id] = Child(operation, "EventTo");
                    return new XElement(Ev + "SubscribeResponse", Ok(), new XElement(Ev + "SubscriptionID", id),
                        new XElement(Ev + "TerminationTime", DateTime.UtcNow.AddDays(1).ToString("o")));
                case "Unsubscribe":
                    lock (sync) subscriptions.Remove(Child(operation, "SubscriptionID") ?? "");
                    return new XElement(Ev + "UnsubscribeResponse", Ok());
                case "GetJobNumber":
                    var number = Interlocked.Increment(ref jobCounter);
                    return new XElement(Sig + "GetJobNumberResponse", new XElement(Sig + "JobNumber", $"FNX-{number % 1000:000}"));
                case "SignDocument":
                    return SignDocument(operation);
                default:
                    throw new KonnektorFault(4000, $"Operation {name} wird nicht unterstützt.");
            }
        }

        private XElement PinOperation(string name, CardState card, string pinType)
        {
            var pin = card.PinOf(pinType);
            string result;
            lock (sync)
            {
                if (pin.Status == "BLOCKED" && name != "UnblockPin")
                {
                    result = "WASBLOCKED";
                }
                else if (PinPadEntry == (name == "UnblockPin" ? card.Puk : card.Pin))
                {
                    result = "OK";
                    pin.Status = name == "VerifyPin" ? "VERIFIED" : "VERIFIABLE";
                    pin.LeftTries = 3;
                }
                else
                {
                    pin.LeftTries = Math.Max(0, pin.LeftTries - 1);
                    result = pin.LeftTries == 0 ? "NOWBLOCKED" : "REJECTED";
                    if (pin.LeftTries == 0) pin.Status = "BLOCKED";
                }
            }
            return new XElement(Card + name + "Response", Ok(), new XElement(CardCmn + "PinResult", result), new XElement(CardCmn + "LeftTries", pin.LeftTries));
        }

        private XElement SignDocument(XElement operation)
        {
            var card = FindCard(operation);
            if (card.Type != "HBA")
            {
                throw new KonnektorFault(4001, $"Die Karte {card.Handle} ist kein HBA.");
            }
            var qes = card.PinOf("PIN.QES");
            // A wrong entry lowers the PIN.QES counter but never marks it BLOCKED, and signing
            // does not look at the PIN state, so signing still works after three failures once the
            // right entry is set. A real card blocks its PIN when the retry counter reaches zero.
            if (PinPadEntry != card.Pin)
            {
                qes.LeftTries = Math.Max(0, qes.LeftTries - 1);
                throw new KonnektorFault(4065, "PIN.QES falsch eingegeben.");
            }

            var responses = operation.Elements().Where(e => e.Name.LocalName == "SignRequest").Select(request =>
            {
                var pdf = Convert.FromBase64String(request.Descendants().First(e => e.Name.LocalName == "Base64Data").Value);
                var signed = Hba.SignPdf(pdf);
                return new XElement(Sig + "SignResponse", new XAttribute("RequestID", (string)request.Attribute("RequestID") ?? ""),
                    Ok(),
                    new XElement(Dss + "SignatureObject", new XElement(Dss + "Base64Signature", new XAttribute("Type", "urn:ietf:rfc:3369"), Convert.ToBase64String(signed))));
            }).ToList();
            return new XElement(Sig + "SignDocumentResponse", responses);
        }

        private CardState FindCard(XElement operation)
        {
            var handle = Child(operation, "CardHandle");
            lock (sync)
            {
                return cards.FirstOrDefault(c => c.Handle == handle) ?? throw new KonnektorFault(4008, $"Karte {handle} nicht gefunden.");
            }
        }

        private static string Child(XElement element, string localName) =>
            element.Descendants().FirstOrDefault(e => e.Name.LocalName == localName)?.Value;

        private static XElement Ok() => new XElement(Conn + "Status", new XElement(Conn + "Result", "OK"));

        private void Push(string topic, CardState card)
        {
            List<string> targets;
            lock (sync) targets = subscriptions.Select(s => s.Key + " " + s.Value).ToList();
            foreach (var target in targets)
            {
                var parts = target.Split(' ');
                var uri = new Uri(parts[1]);
                var xml = new XElement(Ev + "Event",
                    new XElement(Ev + "Topic", topic), new XElement(Ev + "Type", "Operation"), new XElement(Ev + "Severity", "Info"),
                    new XElement(Ev + "SubscriptionID", parts[0]),
                    new XElement(Ev + "Message",
                        Parameter("CardHandle", card.Handle), Parameter("CardType", card.Type), Parameter("CtID", card.CtId),
                        Parameter("SlotID", card.Slot.ToString()), Parameter("ICCSN", card.Iccsn), Parameter("CardHolderName", card.Holder)));
                var payload = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
                var length = BitConverter.GetBytes(payload.Length);
                if (BitConverter.IsLittleEndian) Array.Reverse(length);
                using (var tcp = new TcpClient(uri.Host, uri.Port))
                using (var ssl = new SslStream(tcp.GetStream(), false, (s, c, ch, e) => true))
                {
                    ssl.AuthenticateAsClient(uri.Host);
                    var message = Encoding.ASCII.GetBytes("CETP").Concat(length).Concat(payload).ToArray();
                    ssl.Write(message, 0, message.Length);
                    ssl.Flush();
                }
            }

            XElement Parameter(string key, string value) => new XElement(Ev + "Parameter", new XElement(Ev + "Key", key), new XElement(Ev + "Value", value));
        }

        private class Terminal
        {
            public string CtId, Name, Ip;
            public int Slots;
        }

        private class CardState
        {
            public string Handle, Type, CtId, Holder, Iccsn, Pin, Puk;
            public int Slot;
            public DateTime InsertTime;
            private readonly Dictionary<string, PinState> pins = new Dictionary<string, PinState>();

            public PinState PinOf(string pinType)
            {
                var valid = Type == "HBA" ? new[] { "PIN.CH", "PIN.QES" } : Type == "SMC-B" ? new[] { "PIN.SMC" } : new string[0];
                if (!valid.Contains(pinType)) throw new KonnektorFault(4072, $"PIN-Typ {pinType} ist für {Type} nicht vorhanden.");
                if (!pins.TryGetValue(pinType, out var pin)) pins[pinType] = pin = new PinState();
                return pin;
            }
        }

        private class PinState
        {
            public string Status = "VERIFIABLE";
            public int LeftTries = 3;
        }
    }

    public class KonnektorFault : Exception
    {
        public KonnektorFault(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }
}
