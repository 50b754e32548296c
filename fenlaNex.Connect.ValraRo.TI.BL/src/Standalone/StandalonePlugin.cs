/*
 * Signs PDFs with an HBA through the Konnektor, sends them by KIM mail and fetches unsigned
 * documents from a lab server, on behalf of subclasses that supply the dialogs, password
 * encryption and device data. Settings travel through GetConfiguration and SetConfiguration as a
 * string dictionary with encrypted passwords. Start brings up the TI environment: the process-wide
 * service directory yields the event, card and signature endpoints, an event server listens on
 * EventServicePort, and two subscriptions point the Konnektor at it; Shutdown tears these down.
 * eventServiceUrl is set last and marks a running environment, and card, PIN and signing calls
 * check it through CardTerminalHandler, while the configuration tests build their own handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using IPAddress = System.Net.IPAddress;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.SignatureService;
using fenlaNex.Connect.TI.Services;
using fenlaNex.Connect.TI.Services.CardService;
using fenlaNex.Connect.TI.Services.ConnectorCommon;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.MailService;
using fenlaNex.Connect.TI.Services.Soap;
using fenlaNex.Connect.TI.Services.Soap.EventService;
using fenlaNex.Connect.TI.Services.Soap.SignatureService;
using Result1 = fenlaNex.Connect.TI.Services.SignatureService.Result1;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.BL.Standalone;
using fenlaNex.Core.Rest;
using log4net;
using MimeKit;
using Newtonsoft.Json;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    /// <summary>
    /// Abstract base of the TI plugins (SoldaVia-TI, and eArztbrief derived from it): the settings of
    /// the lab server, the Konnektor and KIM, the TI environment (service directory, event server and
    /// its subscription) and the calls to the Konnektor, KIM and the lab. Subclasses supply the
    /// windows, password encryption and device data.
    /// </summary>
    public abstract class StandalonePlugin : IStandalonePlugin
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(StandalonePlugin));

        /// <summary>
        /// Key under which the lab server settings are stored as one JSON string.
        /// </summary>
        private const string ServerKey = "Server_0";
        /// <summary>
        /// These four namespaces are used by SendEventServiceRequestAsync to build envelopes by
        /// hand: the SOAP frame, the operation, the context element and the context fields.
        /// </summary>
        private static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace EventNs = "http://ws.gematik.de/conn/EventService/v7.2";
        private static readonly XNamespace ContextNs = "http://ws.gematik.de/conn/ConnectorContext/v2.0";
        private static readonly XNamespace CommonNs = "http://ws.gematik.de/conn/ConnectorCommon/v5.0";

        /// <summary>
        /// The call context and client certificate are set at each start of the TI environment and
        /// used by every later Konnektor call; before the first start they are null.
        /// </summary>
        private Context context;
        private X509Certificate2 certificate;
        /// <summary>
        /// Set only at the very end of StartTiEnvironmentAsync and cleared first in
        /// StopTiEnvironment, so a non-null value means the environment runs; TryStartTiEnvironment
        /// and CardTerminalHandler test it.
        /// </summary>
        private string eventServiceUrl;
        private string cardServiceUrl;
        private string signatureServiceUrl;
        /// <summary>
        /// Holds one entry per successful Subscribe: the event service address and the
        /// SubscriptionID the Konnektor returned. StopTiEnvironment unsubscribes each entry and
        /// then clears the list.
        /// </summary>
        private readonly List<(string EventService, string Id)> subscriptions = new List<(string, string)>();

        #region Settings

        public FenlaNexServer Server { get; set; }
        public string PathOfUnsignedFiles { get; set; }
        public string PathOfSignedFiles { get; set; }
        public string LastSelectedHba { get; set; }
        public string MandantId { get; set; }
        public string ClientId { get; set; }
        public string Workplace { get; set; }
        public string UserId { get; set; }
        public string ConnectorHostIp { get; set; }
        /// <summary>
        /// The local port the event server listens on; it is also the port in the cetp address sent
        /// with each subscription.
        /// </summary>
        public int EventServicePort { get; set; }
        public string CertificateFilePath { get; set; }
        public string CertificatePassword { get; set; }
        public string CardTerminalId { get; set; }
        public int LdapServerPort { get; set; }
        public string MailSenderUsername { get; set; }
        public string MailSenderPassword { get; set; }
        public string SmtpServer { get; set; }
        public int SmtpServerPort { get; set; }
        public string MailReceiverUsername { get; set; }
        public string MailReceiverPassword { get; set; }
        public string Pop3Server { get; set; }
        public int Pop3ServerPort { get; set; }
        public bool DeleteMailsAfterReceipt { get; set; }
        public string EmailDownloadPath { get; set; }
        public string EmailOutboxPath { get; set; }
        public bool RequestDeliveryNotification { get; set; }
        public bool AutoRequestUnsignedDocuments { get; set; }
        public bool RestrictUnsignedDocumentsRequest { get; set; }
        public List<int> UnsignedDocumentDoctorIds { get; set; } = new List<int>();

        /// <summary>
        /// How many of the unsigned documents one retrieval takes (0: all).
        /// </summary>
        public int UnsignedDocumentRequestItems { get; set; }

        #endregion

        /// <summary>
        /// Receives the Konnektor's events while the TI environment runs (null before).
        /// </summary>
        protected IConnectorEventServer EventServer { get; set; }

        /// <summary>
        /// The process-wide service directory, named like its type so that callers read it as
        /// ServiceDirectoryCache.X.
        /// </summary>
        protected ServiceDirectoryCache ServiceDirectoryCache => ServiceDirectoryCache.Instance;

        /// <summary>
        /// Set by Start and cleared by Shutdown, so it is null while the plugin is stopped, which
        /// is why GetMenuItems calls it with ?. .
        /// </summary>
        protected IPluginInvoker PluginInvoker { get; set; }

        #region Platform determined functions & methods

        protected abstract string DeviceKey { get; }
        protected abstract string OperatingSystem { get; }
        protected abstract string OperatingSystemVersion { get; }
        protected abstract string DeviceModel { get; }
        protected abstract string DeviceName { get; }
        public abstract string Crypt(string password);
        public abstract string Decrypt(string cryptedPassword);
        public abstract bool ShowConfigureDialog();
        protected abstract bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign);
        protected abstract bool ShowEmailInbox();
        protected abstract bool ShowEmailOutbox();

        /// <summary>
        /// Asks for the lab server's credentials; without a dialog (the eArztbrief plugin uses no lab
        /// server) there is no answer.
        /// </summary>
        protected virtual bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent)
        {
            // Both strings are null and the result is false, so callers must check the return
            // value before using the outputs.
            username = password = null;
            storePersistent = false;
            return false;
        }

        /// <summary>
        /// Returning false makes LoginAsync throw TwoFactorAuthenticationException, so a subclass
        /// without a dialog cannot log in to a server that asks for a second factor.
        /// </summary>
        protected virtual bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            twoFactorCode = null;
            markDeviceAsTrusted = false;
            return false;
        }

        #endregion

        #region IStandalonePlugin Members

        public virtual string Vendor => "Northwind Lab Systems AG";

        public virtual string Name => "SoldaVia-TI";

        public virtual string Description => "Stellt Menüeinträge und Konfigurationsmöglichkeiten für die Signierung von Digitalen Mustern über den TI-Konnektor und ihren Versand per KIM bereit.";

        public bool IsRunning { get; protected set; }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.MenuItems | PluginCapabilityMask.Config;

        /// <summary>
        /// Releases nothing itself; the event server and subscriptions are ended by Shutdown, not
        /// here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns every setting as text, with the four passwords passed through Crypt; a null
        /// password is encrypted as an empty string.
        /// </summary>
        public virtual IDictionary<string, string> GetConfiguration()
        {
            // The server object is changed in place so that it serializes with an encrypted
            // password, so its clear password is saved first and put back in finally, even when
            // Crypt or serialization throws.
            var backup = Server?.Password;
            string server = null;
            if (Server != null)
            {
                try
                {
                    Server.Password = Crypt(Server.Password ?? "");
                    server = JsonConvert.SerializeObject(Server);
                }
                finally
                {
                    Server.Password = backup;
                }
            }

            // The keys match the ones SetConfiguration reads, including SmptServer and
            // SmptServerPort, so renaming a key on one side only loses that setting on the next
            // load; doctor ids are joined by commas, e.g. [3, 17] becomes "3,17".
            return new Dictionary<string, string>
            {
                { ServerKey, server },
                { "PathOfUnsignedFiles", PathOfUnsignedFiles },
                { "PathOfSignedFiles", PathOfSignedFiles },
                { "LastSelectedHba", LastSelectedHba },
                { "MandantId", MandantId },
                { "ClientId", ClientId },
                { "Workplace", Workplace },
                { "UserId", UserId },
                { "ConnectorHostIp", ConnectorHostIp },
                { "EventServicePort", EventServicePort.ToString() },
                { "CertificateFilePath", CertificateFilePath },
                { "CertificatePassword", Crypt(CertificatePassword ?? "") },
                { "CardTerminalId", CardTerminalId },
                { "LdapServerPort", LdapServerPort.ToString() },
                { "MailSenderUsername", MailSenderUsername },
                { "MailSenderPassword", Crypt(MailSenderPassword ?? "") },
                { "SmptServer", SmtpServer },
                { "SmptServerPort", SmtpServerPort.ToString() },
                { "MailReceiverUsername", MailReceiverUsername },
                { "MailReceiverPassword", Crypt(MailReceiverPassword ?? "") },
                { "Pop3Server", Pop3Server },
                { "Pop3ServerPort", Pop3ServerPort.ToString() },
                { "DeleteMailsAfterReceipt", DeleteMailsAfterReceipt.ToString() },
                { "EmailDownloadPath", EmailDownloadPath },
                { "EmailOutboxPath", EmailOutboxPath },
                { "RequestDeliveryNotification", RequestDeliveryNotification.ToString() },
                { "AutoRequestUnsignedDocuments", AutoRequestUnsignedDocuments.ToString() },
                { "RestrictUnsignedDocumentsRequest", RestrictUnsignedDocumentsRequest.ToString() },
                { "UnsignedDocumentDoctorIds", string.Join(",", UnsignedDocumentDoctorIds) },
                { "UnsignedDocumentRequestItems", UnsignedDocumentRequestItems.ToString() },
            };
        }

        /// <summary>
        /// Takes the keys that are present; passwords arrive encrypted, numbers and flags that do
        /// not parse keep the current value.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            // A key that is present returns its value even when that value is empty or null, so
            // only absent keys keep the current setting.
            string Text(string key, string current) => configuration.TryGetValue(key, out var value) ? value : current;
            // Absent keys give null, which fails TryParse, so Number and Flag keep the current
            // value both for missing and for unparsable text; for example, "80x" leaves the port
            // unchanged.
            int Number(string key, int current) => int.TryParse(Text(key, null), out var value) ? value : current;
            bool Flag(string key, bool current) => bool.TryParse(Text(key, null), out var value) ? value : current;
            // Unlike Text, an empty stored password keeps the current one instead of being
            // decrypted.
            string Secret(string key, string current) => configuration.TryGetValue(key, out var value) && !string.IsNullOrEmpty(value) ? Decrypt(value) : current;

            // An empty or missing server entry leaves Server as it is; a present one replaces the
            // whole object, and its password is decrypted only when the JSON carries one.
            var server = Text(ServerKey, null);
            if (!string.IsNullOrEmpty(server))
            {
                Server = JsonConvert.DeserializeObject<FenlaNexServer>(server);
                if (Server?.Password != null)
                {
                    Server.Password = Decrypt(Server.Password);
                }
            }

            PathOfUnsignedFiles = Text("PathOfUnsignedFiles", PathOfUnsignedFiles);
            PathOfSignedFiles = Text("PathOfSignedFiles", PathOfSignedFiles);
            LastSelectedHba = Text("LastSelectedHba", LastSelectedHba);
            MandantId = Text("MandantId", MandantId);
            ClientId = Text("ClientId", ClientId);
            Workplace = Text("Workplace", Workplace);
            UserId = Text("UserId", UserId);
            ConnectorHostIp = Text("ConnectorHostIp", ConnectorHostIp);
            EventServicePort = Number("EventServicePort", EventServicePort);
            CertificateFilePath = Text("CertificateFilePath", CertificateFilePath);
            CertificatePassword = Secret("CertificatePassword", CertificatePassword);
            CardTerminalId = Text("CardTerminalId", CardTerminalId);
            LdapServerPort = Number("LdapServerPort", LdapServerPort);
            MailSenderUsername = Text("MailSenderUsername", MailSenderUsername);
            MailSenderPassword = Secret("MailSenderPassword", MailSenderPassword);
            SmtpServer = Text("SmptServer", SmtpServer);
            SmtpServerPort = Number("SmptServerPort", SmtpServerPort);
            MailReceiverUsername = Text("MailReceiverUsername", MailReceiverUsername);
            MailReceiverPassword = Secret("MailReceiverPassword", MailReceiverPassword);
            Pop3Server = Text("Pop3Server", Pop3Server);
            Pop3ServerPort = Number("Pop3ServerPort", Pop3ServerPort);
            DeleteMailsAfterReceipt = Flag("DeleteMailsAfterReceipt", DeleteMailsAfterReceipt);
            EmailDownloadPath = Text("EmailDownloadPath", EmailDownloadPath);
            EmailOutboxPath = Text("EmailOutboxPath", EmailOutboxPath);
            RequestDeliveryNotification = Flag("RequestDeliveryNotification", RequestDeliveryNotification);
            AutoRequestUnsignedDocuments = Flag("AutoRequestUnsignedDocuments", AutoRequestUnsignedDocuments);
            RestrictUnsignedDocumentsRequest = Flag("RestrictUnsignedDocumentsRequest", RestrictUnsignedDocumentsRequest);
            // Entries that do not parse are dropped, so "3,,x,17" gives [3, 17]; an entry that is
            // present but empty clears the list.
            var doctorIds = Text("UnsignedDocumentDoctorIds", null);
            if (doctorIds != null)
            {
                UnsignedDocumentDoctorIds = doctorIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(id => int.TryParse(id, out var value) ? value : (int?)null).Where(id => id.HasValue).Select(id => id.Value).ToList();
            }
            UnsignedDocumentRequestItems = Number("UnsignedDocumentRequestItems", UnsignedDocumentRequestItems);
        }

        /// <summary>
        /// Built lazily by the iterator, so the menu item objects are created anew each time the
        /// result is enumerated.
        /// </summary>
        public virtual IEnumerable<PluginMenuItem> GetMenuItems()
        {
            var parentMenuItem = new PluginMenuItem(Name);
            parentMenuItem.SubItems.Add(new PluginMenuItem("Signieren und Versenden", () =>
            {
                // The form's outputs are ignored; afterwards the possibly changed LastSelectedHba
                // is handed to the host as a runtime setting.
                ShowSignForm(out _, out _);
                PluginInvoker?.AddRuntimeSetting(this, "LastSelectedHba", LastSelectedHba);
            }));
            parentMenuItem.SubItems.Add(new PluginMenuItem("KIM-Posteingang", () => ShowEmailInbox()));
            parentMenuItem.SubItems.Add(new PluginMenuItem("KIM-Postausgang", () => ShowEmailOutbox()));
            yield return parentMenuItem;
        }

        /// <summary>
        /// The result of TryStartTiEnvironment is ignored: the plugin counts as running even when
        /// the Konnektor is unreachable, and Konnektor calls then fail in CardTerminalHandler until
        /// TryStartTiEnvironment succeeds.
        /// </summary>
        public virtual void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;
            IsRunning = true;
            TryStartTiEnvironment();
        }

        /// <summary>
        /// PluginInvoker is cleared before the TI environment is stopped.
        /// </summary>
        public virtual void Shutdown()
        {
            IsRunning = false;
            PluginInvoker = null;
            StopTiEnvironment();
        }

        #endregion

        #region TI environment

        /// <summary>
        /// Reads the Konnektor's service directory (over https with the client certificate, or over
        /// http where the Konnektor gives it out without TLS), starts the event server on
        /// EventServicePort and subscribes it to the card and card terminal events. Returns false
        /// (and logs why) when the Konnektor cannot be reached; true at once while it runs.
        /// </summary>
        protected bool TryStartTiEnvironment()
        {
            // When the environment already runs, nothing is restarted, so changed settings take
            // effect only after StopTiEnvironment and a new start.
            if (eventServiceUrl != null)
            {
                return true;
            }

            try
            {
                // Run off the calling (UI) thread, whose context the awaited calls would wait for.
                Task.Run(StartTiEnvironmentAsync).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, from an unreadable certificate file to a reply without
                // SubscriptionID, ends here; StopTiEnvironment then unsubscribes the subscriptions
                // that did succeed and disposes the event server.
                Log.Error("Die Verbindung zum TI-Konnektor konnte nicht hergestellt werden.", e);
                StopTiEnvironment();
                return false;
            }
        }

        private async Task StartTiEnvironmentAsync()
        {
            // The certificate and context are rebuilt from the current settings at each start.
            certificate = LoadCertificate(CertificateFilePath, CertificatePassword);
            context = BuildCallContext(MandantId, ClientId, Workplace, UserId);

            ServiceDirectoryCache.Certificate = certificate;
            // The https attempt runs first; only when it leaves the directory without service
            // names is the cache's certificate removed and the directory read again over plain
            // http.
            await ServiceDirectoryCache.RefreshAsync(BuildServiceDirectoryAddress(ConnectorHostIp, "https"));
            if (!ServiceDirectoryCache.GetServiceNames().Any())
            {
                ServiceDirectoryCache.Certificate = null;
                await ServiceDirectoryCache.RefreshAsync(BuildServiceDirectoryAddress(ConnectorHostIp, "http"));
            }

            // Each endpoint is looked up in the version this client supports; GetEndpoint prefers
            // the https address.
            var eventService = GetEndpoint(ConnectorDefaults.EventServiceName);
            cardServiceUrl = GetEndpoint(ConnectorDefaults.CardServiceName);
            signatureServiceUrl = GetEndpoint(ConnectorDefaults.SignatureServiceName);

            // The event server disposes the certificate it is given, so it gets its own copy.
            EventServer = new ConnectorEventSslServer(EventServicePort, LoadCertificate(CertificateFilePath, CertificatePassword));
            // StartAsync is not awaited, so the server keeps running in the background; only a
            // task that has already faulted is awaited, which rethrows its exception and aborts
            // the start.
            var listening = EventServer.StartAsync();
            if (listening.IsFaulted)
            {
                await listening;
            }

            // The Konnektor pushes to the address under which this computer reaches it.
            IPAddress localAddress;
            // Connecting a UDP socket sends no packet; it only makes the system pick the route,
            // and with it the local address used toward the event service host, so the target port
            // is never contacted.
            using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(new Uri(eventService).Host, 1);
                localAddress = ((IPEndPoint)socket.LocalEndPoint).Address;
            }

            foreach (var topic in new[] { "CARD", "CT" })
            {
                var reply = await SendEventServiceRequestAsync(eventService, "Subscribe",
                    new XElement(EventNs + "Subscription",
                        new XElement(EventNs + "EventTo", $"cetp://{localAddress}:{EventServicePort}"),
                        new XElement(EventNs + "Topic", topic)));
                // Takes the first element named SubscriptionID in any namespace; a reply without
                // one makes First throw, and the start fails.
                subscriptions.Add((eventService, reply.Descendants().First(e => e.Name.LocalName == "SubscriptionID").Value));
            }

            // Set last, so a start that fails partway never looks like a running environment.
            eventServiceUrl = eventService;
        }

        /// <summary>
        /// Ends the subscriptions and the event server. Never throws.
        /// </summary>
        protected void StopTiEnvironment()
        {
            // Cleared first, so CardTerminalHandler refuses new calls while the teardown runs.
            eventServiceUrl = null;
            try
            {
                // Each Unsubscribe runs on the thread pool and is waited for; the first failure
                // leaves the loop and is only logged, and the list is cleared regardless.
                foreach (var subscription in subscriptions)
                {
                    Task.Run(() => SendEventServiceRequestAsync(subscription.EventService, "Unsubscribe", new XElement(EventNs + "SubscriptionID", subscription.Id))).GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                Log.Warn("Die Anmeldung für die Konnektor-Ereignisse konnte nicht beendet werden.", e);
            }

            subscriptions.Clear();
            // Stop and Dispose run even when unsubscribing failed, and the property is nulled so
            // that a later start creates a fresh server.
            EventServer?.Stop();
            EventServer?.Dispose();
            EventServer = null;
        }

        private async Task<XDocument> SendEventServiceRequestAsync(string eventService, string operation, XElement content)
        {
            // The operation element sits in the event service namespace and holds the four context
            // fields first, then the operation's own content, such as Subscription or
            // SubscriptionID.
            var envelope = new XElement(SoapNs + "Envelope", new XElement(SoapNs + "Body", new XElement(EventNs + operation,
                new XElement(ContextNs + "Context",
                    new XElement(CommonNs + "MandantId", MandantId),
                    new XElement(CommonNs + "ClientSystemId", ClientId),
                    new XElement(CommonNs + "WorkplaceId", Workplace),
                    new XElement(CommonNs + "UserId", UserId)),
                content)));
            // The SOAP action is the service address with "/" and the operation appended, and the
            // client certificate loaded at start is passed along.
            var reply = await new SoapRequester(eventService, eventService + "/" + operation, envelope.ToString(), certificate).RequestAsync();
            // The whole raw reply is parsed, so malformed XML throws here.
            return XDocument.Parse(reply);
        }

        private string GetEndpoint(string serviceName)
        {
            // Asks the directory for the version this client supports and prefers its https
            // endpoint: an entry with both endpoints yields the https one, and an entry with only
            // http yields http.
            var version = ServiceDirectoryCache.GetServiceVersion(serviceName, ConnectorDefaults.GetSupportedServiceVersion(serviceName));
            return string.IsNullOrEmpty(version.EndpointHttps) ? version.EndpointHttp : version.EndpointHttps;
        }

        protected string BuildServiceDirectoryAddress(string connectorHostIp, string scheme)
        {
            return $"{scheme}://{connectorHostIp}/connector.sds";
        }

        protected X509Certificate2 LoadCertificate(string certificateFilePath, string certificatePassword)
        {
            return CertificateProvider.LoadFromFile(certificateFilePath, certificatePassword);
        }

        protected Context BuildCallContext(string mandantId, string clientId, string workplace, string userId)
        {
            return Context.Build(mandantId, clientId, workplace, userId);
        }

        #endregion

        #region Konnektor

        /// <summary>
        /// Builds a new handler for each call from the state the last start left, and throws while
        /// the environment is not running, so every card and PIN call fails the same way.
        /// </summary>
        private CardTerminalHandlerSoap CardTerminalHandler()
        {
            if (eventServiceUrl == null)
            {
                throw new InvalidOperationException("Der TI-Konnektor ist nicht verbunden.");
            }

            return new CardTerminalHandlerSoap(eventServiceUrl, cardServiceUrl, context, certificate);
        }

        /// <summary>
        /// Reads the service directory at the given address and describes the card terminal and its
        /// cards (the configuration dialog's test).
        /// </summary>
        protected async Task<string> TestCardTerminalAndCardsAsync(string cardTerminalId, string serviceDirectoryAddress, X509Certificate2 clientCertificate, Context callContext)
        {
            var handler = await TestCardTerminalHandlerAsync(serviceDirectoryAddress, clientCertificate, callContext);
            var terminal = await handler.GetCardTerminalAsync(cardTerminalId)
                           ?? throw new ConnectorDataNotFoundException($"Der Kartenleser {cardTerminalId} ist am Konnektor nicht bekannt.");
            return await handler.BuildCardTerminalAndCardsInfoAsync(terminal, await handler.GetCardsAsync(cardTerminalId));
        }

        protected async Task<List<CardTerminal>> TestGetCardTerminalsAsync(string serviceDirectoryAddress, X509Certificate2 clientCertificate, Context callContext)
        {
            var handler = await TestCardTerminalHandlerAsync(serviceDirectoryAddress, clientCertificate, callContext);
            return await handler.GetCardTerminalsAsync();
        }

        /// <summary>
        /// Points the process-wide directory at the tested Konnektor and certificate, so after a
        /// test the shared cache holds the tested entries until the environment is started again;
        /// the endpoints already stored in fields stay unchanged.
        /// </summary>
        private async Task<CardTerminalHandlerSoap> TestCardTerminalHandlerAsync(string serviceDirectoryAddress, X509Certificate2 clientCertificate, Context callContext)
        {
            ServiceDirectoryCache.Certificate = clientCertificate;
            await ServiceDirectoryCache.RefreshAsync(serviceDirectoryAddress);
            return new CardTerminalHandlerSoap(GetEndpoint(ConnectorDefaults.EventServiceName), GetEndpoint(ConnectorDefaults.CardServiceName), callContext, clientCertificate);
        }

        /// <summary>
        /// The HBAs in the configured card terminal.
        /// </summary>
        protected Task<List<Card>> GetAvailableHbaAsync()
        {
            // Lists only cards of type "HBA" in the configured card terminal.
            return CardTerminalHandler().GetCardsAsync(CardTerminalId, "HBA", CancellationToken.None);
        }

        protected Task<PinStatus> GetPinStatusAsync(string cardHandle, string pinType)
        {
            return CardTerminalHandler().TryGetPinStatusAsync(cardHandle, pinType);
        }

        protected async Task VerifyPinAsync(string cardHandle, string pinType)
        {
            // CheckPinResult turns the Try call's result into an exception, so the caller sees
            // success only when the Konnektor reports OK.
            CheckPinResult(await CardTerminalHandler().TryVerifyPinAsync(cardHandle, pinType), "Die PIN-Prüfung");
        }

        protected async Task ChangePinAsync(string cardHandle, string pinType)
        {
            CheckPinResult(await CardTerminalHandler().TryChangePinAsync(cardHandle, pinType), "Die PIN-Änderung");
        }

        protected async Task UnBlockPinAsync(string cardHandle, string pinType)
        {
            CheckPinResult(await CardTerminalHandler().TryUnblockPinAsync(cardHandle, pinType, true), "Das Entsperren der PIN");
        }

        /// <summary>
        /// Null stands for a call that failed before any result existed, hence the pointer to the
        /// log; any result other than OK, such as a wrong PIN, becomes an exception that names the
        /// result and the remaining tries.
        /// </summary>
        private static void CheckPinResult(PinResult result, string action)
        {
            if (result == null)
            {
                throw new InvalidOperationException($"{action} ist fehlgeschlagen. Nähere Informationen finden Sie im Log.");
            }

            if (result.Result != PinResultEnum.OK)
            {
                throw new InvalidOperationException($"{action} ist fehlgeschlagen: {result.Result} (verbleibende Versuche: {result.TriesLeft}).");
            }
        }

        /// <summary>
        /// Signs the files with the HBA of the given ICCSN in one Konnektor job and writes each signed
        /// PDF into PathOfSignedFiles. With describeForSending, a lab document's KIM address is kept
        /// beside it as a SignedFileDescription (name.xml).
        /// </summary>
        protected async Task<SignDocumentsResult> SignDocumentsAsync(string hbaIccsn, ISignatureFileSource[] files, bool describeForSending)
        {
            // The HBA is looked up by ICCSN again at each signing, so a card removed since it was
            // selected fails here with HbaNotfoundException before anything is sent.
            var hba = (await GetAvailableHbaAsync()).FirstOrDefault(c => c.Iccsn == hbaIccsn)
                      ?? throw new HbaNotfoundException(CardTerminalId, hbaIccsn);
            // One handler serves the whole batch, and one job number covers all documents of this
            // call.
            var signer = new SignDocumentHandlerSoap(eventServiceUrl, signatureServiceUrl, context, certificate);

            var result = new SignDocumentsResult();
            var requests = new List<SignRequest>();
            var sources = new Dictionary<string, ISignatureFileSource>();
            foreach (var file in files)
            {
                using (var content = new MemoryStream())
                {
                    // A file whose content cannot be read gets a Warning result without a
                    // RequestId and no sign request, so it uses up no id.
                    if (!await file.CopyContentTo(content))
                    {
                        result.Results.Add(new SignDocumentResult { FileName = file.Name, ResultState = Result1.Warning });
                        continue;
                    }

                    // Ids count only readable files: with files A (unreadable), B and C, B becomes
                    // Doc1 and C becomes Doc2, and sources maps each id back to its file.
                    var requestId = "Doc" + (sources.Count + 1);
                    sources[requestId] = file;
                    requests.Add(signer.CreateSignRequestObject(new Document
                    {
                        Base64Data = new Base64Data { MimeType = "application/pdf", Text = Convert.ToBase64String(content.ToArray()) }
                    }, requestId));
                }
            }

            // With no readable file the Konnektor is not called at all, and the result holds only
            // the warnings.
            if (!requests.Any())
            {
                return result;
            }

            // The job number is fetched right before signing, and all requests go into one
            // SignDocument call with the HBA's card handle.
            var response = await signer.SignDocumentsAsync(await signer.GetJobNumberAsync(), hba.CardHandle, requests);
            foreach (var signResponse in response.SignResponse)
            {
                // Responses are matched by RequestID, not by position; an id that is not in
                // sources throws KeyNotFoundException.
                var file = sources[signResponse.RequestID];
                // Only a status of exactly "OK" counts as signed; a missing status or any other
                // value becomes Warning.
                var signed = new SignDocumentResult
                {
                    FileName = file.Name,
                    RequestId = signResponse.RequestID,
                    ResultState = signResponse.Status?.Result == "OK" ? Result1.OK : Result1.Warning
                };

                if (signed.ResultState == Result1.OK)
                {
                    // ".pdf" is appended unless the name already ends with it in any letter case,
                    // and any directory part is dropped: "befund" becomes "befund.pdf", and
                    // "a/b.PDF" becomes "b.PDF".
                    var fileName = Path.GetFileName(file.Name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? file.Name : file.Name + ".pdf");
                    signed.ExportedFilePath = Path.Combine(PathOfSignedFiles, fileName);
                    // An existing file of the same name in PathOfSignedFiles is overwritten.
                    File.WriteAllBytes(signed.ExportedFilePath, Convert.FromBase64String(signResponse.SignatureObject.Base64Signature.Text));

                    // The description is written only for lab documents that have a KIM address,
                    // next to the PDF under the same base name, as befund.pdf and befund.xml.
                    if (describeForSending && file is RemoteSignatureFileSource remote && !string.IsNullOrEmpty(remote.KimAddress))
                    {
                        SignedFileDescriptionProvider.SaveToXmlFile(new SignedFileDescription { KimAddress = remote.KimAddress, FileName = fileName },
                            Path.ChangeExtension(signed.ExportedFilePath, ".xml"));
                    }
                }
                else
                {
                    Log.Warn($"Der Konnektor hat {file.Name} nicht signiert: {signResponse.Status?.Result}");
                }

                // Warnings are added too, so every response yields one entry.
                result.Results.Add(signed);
            }

            return result;
        }

        #endregion

        #region KIM

        /// <summary>
        /// Sends the text and attachments by KIM (split into several mails where the attachments are
        /// too large for one) and records each mail in the outbox (EmailOutboxPath).
        /// </summary>
        protected async Task SendMailAsync(string smtpServer, int smtpServerPort, string username, string password, string from, string to,
            string subject, string body, string serviceIdentifier, bool requestDeliveryNotification, List<KbvAttachment> attachments, string guid = null)
        {
            var client = new MailKitSmtpClient(smtpServer, smtpServerPort, null);
            // The connect happens outside the try, so a failed connect throws without a
            // disconnect.
            await client.ConnectAsync();
            try
            {
                await client.AuthenticateAsync(username, password);
                // One call can produce several messages here, and each is sent and recorded on its
                // own.
                foreach (var message in client.CreatePlainMessages(from, to, subject, body, attachments, serviceIdentifier, requestDeliveryNotification, "", guid ?? ""))
                {
                    var sent = false;
                    try
                    {
                        await client.SendMessageAsync(message);
                        sent = true;
                    }
                    finally
                    {
                        // Runs whether sending succeeded or threw, so a failed mail is recorded
                        // with SentSuccessfully false; the exception still propagates and stops
                        // the remaining messages.
                        SaveToOutbox(message, sent, requestDeliveryNotification);
                    }
                }
            }
            finally
            {
                // The connection is closed even after a failed login or send.
                await client.DisconnectAsync();
            }
        }

        private void SaveToOutbox(MimeMessage message, bool sent, bool requestDeliveryNotification)
        {
            // Without an existing outbox folder nothing is recorded; this method never creates the
            // folder.
            if (!Directory.Exists(EmailOutboxPath))
            {
                return;
            }

            // The message is serialized and parsed again before its short info is taken.
            var info = EmailShortInfoProvider.GetShortInfo(MimeKitHelper.CreateMessage(MimeKitHelper.ToByteArray(message)));
            info.SentSuccessfully = sent;
            info.RequestDeliveryNotification = requestDeliveryNotification;
            // Characters that are not allowed in file names become '_', so each Message-ID gives
            // one file name; a second mail with the same Message-ID would overwrite the first
            // record.
            var fileName = new string(info.MessageId.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            // FilePath is stored inside the info, so UpdateDeliveryNotificationInfo can write the
            // record back to the same file.
            info.FilePath = Path.Combine(EmailOutboxPath, fileName + ".xml");
            EmailShortInfoProvider.SaveToXmlFile(info, info.FilePath);
        }

        /// <summary>
        /// Marks the outbox mails whose read or delivery notification is among the downloaded mails.
        /// </summary>
        protected void UpdateDeliveryNotificationInfo(List<string> mailPaths)
        {
            // As in SaveToOutbox, a missing outbox folder means there is nothing to update.
            if (!Directory.Exists(EmailOutboxPath))
            {
                return;
            }

            // The outbox is read once; several notifications for the same mail each rewrite its
            // file, and the date of the last one remains.
            var outbox = EmailShortInfoProvider.GetEmailShortInfos(EmailOutboxPath, "*.xml");
            foreach (var mailPath in mailPaths)
            {
                var message = MimeMessage.Load(mailPath);
                // The Original-Message-ID of the first notification part that has one is trimmed
                // of spaces and angle brackets to match the stored MessageId, so " <abc@host>"
                // becomes "abc@host"; mails without such a part give null and match nothing.
                var originalId = message.BodyParts.OfType<MessageDispositionNotification>()
                    .Select(n => n.Fields["Original-Message-ID"]).FirstOrDefault(id => id != null)?.Trim().Trim('<', '>');
                foreach (var sent in outbox.Where(o => originalId != null && o.MessageId == originalId))
                {
                    sent.DeliveryNotificationReceived = true;
                    sent.DeliveryNotificationDate = message.Date.ToString(EmailShortInfo.DateFormat);
                    EmailShortInfoProvider.SaveToXmlFile(sent, sent.FilePath);
                }
            }
        }

        #endregion

        #region Lab server

        /// <summary>
        /// Logs in (with the second factor where the server asks for it) and out again.
        /// </summary>
        protected async Task TestServerSettingsAsync(FenlaNexServer server)
        {
            // Trailing slashes of the address are dropped first (see GetServerAddressAsUri).
            var core = new RestCoreFramework(GetServerAddressAsUri(server.ServerAddress));
            await LoginAsync(core, server);
            // A failed login throws before the logout is attempted.
            await core.Authentication.LogoutAsync();
        }

        /// <summary>
        /// The senders (doctors) of the user on the server.
        /// </summary>
        protected async Task<List<DoctorInfo>> GetDoctors(FenlaNexServer server)
        {
            var core = new RestCoreFramework(GetServerAddressAsUri(server.ServerAddress));
            await LoginAsync(core, server);
            try
            {
                // The logout runs in finally, so the session ends even when listing fails.
                var senders = await core.Sender.GetListAsync();
                return senders.Entries.Select(s => new DoctorInfo { Id = s.Id, Title = s.Title, Firstname = s.Firstname, Lastname = s.Lastname }).ToList();
            }
            finally
            {
                await core.Authentication.LogoutAsync();
            }
        }

        /// <summary>
        /// The lab's unsigned documents of the given doctors (at most UnsignedDocumentRequestItems
        /// of them); TotalItemsCount tells how many there are.
        /// </summary>
        protected async Task<DownloadDocumentsResult> GetDocumentsByDoctorIdsAsync(int[] doctorIds)
        {
            // Unlike the test methods, this uses the shared service instance and the saved Server
            // settings; a null Server throws here.
            var service = FenlaNexService.Instance;
            service.SetCredentials(GetServerAddressAsUri(Server.ServerAddress), Server.Username, Server.Password,
                DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName);
            var core = service.Core;
            // All unsigned documents of the given doctors are fetched, and the limit is applied
            // only afterwards.
            var list = await core.Order.GetUnsignedSoldaviaDocumentListAsync(doctorIds, CancellationToken.None);
            // Each document becomes a source that reads its content through the same core, is
            // named from the document prefix, id and extension, and keeps both addresses for
            // sending.
            var documents = list.Documents
                .Select(d => new RemoteSignatureFileSource(core, d.Id, $"{FenlaNexService.DocumentPrefix}{d.Id}{FenlaNexService.DocumentFileExtension}")
                {
                    KimAddress = d.KimAddress,
                    KvConnectAddress = d.KvConnectAddress
                })
                .ToArray();

            return new DownloadDocumentsResult
            {
                Documents = UnsignedDocumentRequestItems > 0 ? documents.Take(UnsignedDocumentRequestItems).ToArray() : documents,
                TotalItemsCount = documents.Length
            };
        }

        private async Task LoginAsync(RestCoreFramework core, FenlaNexServer server)
        {
            // The workstation comes from the server settings, not from Workplace.
            var response = await core.Authentication.LoginAsync(server.Username, server.Password, DeviceKey, OperatingSystem, OperatingSystemVersion,
                DeviceModel, server.Workstation, "");
            // The login response is never renewed, so the loop ends only on a successful second
            // factor, on the user cancelling, or on an exception other than 403; a 403 from
            // ValidateSecondFactorAsync asks for the code again. When no second factor is needed,
            // the loop does not run.
            while (response.RequiresSecondFactor)
            {
                if (!AskUserForTwoFactorCode(out var twoFactorCode, out var markDeviceAsTrusted))
                {
                    throw new TwoFactorAuthenticationException("Die Authentifizierung wurde abgebrochen.");
                }

                try
                {
                    await core.Authentication.ValidateSecondFactorAsync(twoFactorCode, markDeviceAsTrusted);
                    return;
                }
                catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Forbidden)
                {
                    // wrong code: ask again
                }
            }
        }

        private static Uri GetServerAddressAsUri(string serverAddress)
        {
            // Trailing slashes are removed, so addresses with and without them give the same Uri;
            // a relative or malformed address throws UriFormatException.
            return new Uri(serverAddress.TrimEnd('/'), UriKind.Absolute);
        }

        /// <summary>
        /// Copies the document into a read-only temporary PDF and opens it with the default viewer.
        /// </summary>
        protected async Task OpenPdfAsync(ISignatureFileSource fileSource)
        {
            // GetTempFileName creates an empty .tmp file; changing the extension gives a separate
            // path, which File.Create then makes.
            var filePath = Path.ChangeExtension(Path.GetTempFileName(), ".pdf");
            using (var file = File.Create(filePath))
            {
                await fileSource.CopyContentTo(file);
            }

            // The copy is made read-only before it is opened.
            File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.ReadOnly);
            System.Diagnostics.Process.Start(filePath);
        }

        #endregion
    }
}
