/*
 * Base for the QES signing plugin: it keeps card reader, server and folder settings, converts them
 * to and from the host's string dictionary, and runs the signing flow behind its single menu item.
 * Platform subclasses supply the dialogs, password encryption, device details and the
 * SignProcessWorker. Start stores the host's IPluginInvoker and Shutdown clears it; while it is
 * null, messages and runtime-setting updates made through null-conditional calls are dropped.
 * DoQesSignatureAsync opens the configured reader, shows the sign form, waits for a card with a
 * QES app and a PIN, runs the worker and then remembers the reason and location used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.Base;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Rest;
using Newtonsoft.Json;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.CtApi;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;
using Telvenor.SmartCardManager.PCSC;

namespace fenlaNex.Connect.ValraRo.BL.Standalone
{
    [Component("soldavia_qes")]
    public abstract class StandalonePlugin : IStandalonePlugin
    {
        #region Consts and Fields

        /// <summary>
        /// Starting reason and the value treated as not set: GetConfiguration leaves it out and
        /// ChangeRecentReason pushes null for it, so only a reason the user changed is persisted.
        /// </summary>
        public const string DefaultRecentReason = "SoldaVia Laborauftrag";

        /// <summary>
        /// Keys shared by GetConfiguration and SetConfiguration; renaming one stops settings saved
        /// earlier from being read back.
        /// </summary>
        public const string PathOfUnsignedFilesKey = "PathOfUnsignedFiles";
        public const string PathOfSignedFilesKey = "PathOfSignedFiles";
        /// <summary>
        /// Each server is stored as JSON under this prefix plus its index, e.g. "Server_0",
        /// "Server_1".
        /// </summary>
        public const string ConfigurationServerPrefix = "Server_";
        public const string CardReaderTypeKey = "CardReaderType";
        public const string CardReaderIdentifierKey = "CardReaderIdentifier";
        public const string CtApiCardTerminalNumberKey = "CtApiCardTerminalNumber";
        public const string CtApiPortNumberKey = "CtApiPortNumber";
        public const string CtApiIccPortKey = "CtApiIccPort";
        private const string RecentReasonKey = "RecentReason";
        private const string RecentLocationKey = "RecentLocation";

        /// <summary>
        /// Starts empty rather than null and is replaced as a whole by SetConfiguration; passwords
        /// in these objects are held decrypted.
        /// </summary>
        protected FenlaNexServer[] Servers { get; set; } = new FenlaNexServer[0];

        /// <summary>
        /// Defaults to 1; SetConfiguration ignores stored values below 1.
        /// </summary>
        public byte CtApiIccPort { get; set; } = 1;

        #endregion Consts and Fields

        #region Properties

        public string PathOfUnsignedFiles { get; set; }
        public string PathOfSignedFiles { get; set; }
        public CardReaderType CardReaderType { get; set; }
        public string CardReaderIdentifier { get; set; }
        public ushort CtApiCardTerminalNumber { get; set; }
        public ushort CtApiPortNumber { get; set; }

        /// <summary>
        /// Only set through SetConfiguration or ChangeRecentReason, the latter also passing the
        /// change to the host.
        /// </summary>
        public string RecentReason { get; private set; } = DefaultRecentReason;

        public string RecentLocation { get; private set; }

        /// <summary>
        /// Device details sent with the login in TestServerSettingsAsync.
        /// </summary>
        protected abstract string DeviceKey { get; }

        protected abstract string OperatingSystem { get; }

        protected abstract string OperatingSystemVersion { get; }

        protected abstract string DeviceModel { get; }

        protected abstract string DeviceName { get; }

        #endregion Properties
        #region Platform determined functions & methods
        /// <summary>
        /// Applied to server passwords when configuration is written and read; Decrypt has to undo
        /// Crypt or restored passwords are unusable.
        /// </summary>
        public abstract string Crypt(string password);
        public abstract string Decrypt(string cryptedPassword);
        /// <summary>
        /// The dialogs return false when the user cancels, and DoQesSignatureAsync then stops
        /// without a message.
        /// </summary>
        protected abstract bool ShowPleaseInsertCard();
        protected abstract bool ShowNoHbaAppFoundOnCardInsertCorrectCard();
        protected abstract bool ShowPleaseEnterPin(out string pin);
        /// <summary>
        /// Returns the worker that signs with the connected card; DoQesSignatureAsync fills its
        /// inputs and awaits its RunWorkerCompleted event.
        /// </summary>
        protected abstract SignProcessWorker GetSignProcessWorker(ISCard card);
        public abstract bool ShowConfigureDialog();
        /// <summary>
        /// Supplies the files to sign and the options handed to the worker: deletion after signing,
        /// reason, location and its caption, and an optional signature graphic path.
        /// </summary>
        protected abstract bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign, out string reason, out string location, out string locationCaption, out string signatureGraphicFilePath);
        /// <summary>
        /// Returns new credentials after a login failed with invalid username or password, and
        /// whether they are to be stored.
        /// </summary>
        protected abstract bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent);
        protected abstract bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted);

        /// <summary>
        /// Checks a server's stored settings by logging in with them and the device details,
        /// answering a second-factor request through the dialog, and logging out; any failure
        /// reaches the caller as an exception.
        /// </summary>
        protected async Task TestServerSettingsAsync(FenlaNexServer server)
        {
            var core = this.GetRestCoreFramework(server.ServerAddress);
            var authenticateResponse = await core.Authentication.LoginAsync(server.Username, server.Password, this.DeviceKey, this.OperatingSystem, this.OperatingSystemVersion,
                                                                this.DeviceModel, server.Workstation, "");
            if (authenticateResponse.RequiresSecondFactor)
            {
                this.Authenticate2F(core);
            }

            await core.Authentication.LogoutAsync();
        }

        protected virtual RestCoreFramework GetRestCoreFramework(string serverAddress)
        {
            return new RestCoreFramework(this.GetServerAddressAsUri(serverAddress));
        }

        protected virtual Uri GetServerAddressAsUri(string serverAddress)
        {
            return new Uri(serverAddress.EndsWith("/") ? serverAddress.Substring(0, serverAddress.Length - 1) : serverAddress, UriKind.Absolute);
        }
        #endregion Platform determined functions & methods
        #region IStandalonePlugin Members

        virtual public string Vendor => "Northwind Lab Systems AG";

        virtual public string Name => "Digitale Muster QES Signierung";

        virtual public string Description => "Stellt Menüeinträge und Konfigurationsmöglichkeiten für die QES Signierung von Digitalen Mustern bereit.";

        /// <summary>
        /// True between Start and Shutdown.
        /// </summary>
        public bool IsRunning { get; private set; }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.MenuItems | PluginCapabilityMask.Config;

        #endregion IStandalonePlugin Members

        protected IPluginInvoker PluginInvoker { get; private set; }

        public void Dispose()
        {
        }

        #region IPluginCommon Members

        /// <summary>
        /// Flattens the settings into strings for the host. Each server is written as JSON with its
        /// password passed through Crypt, and a blank Server_0 is added when no server exists, so
        /// that key is always present. RecentReason is left out while it equals the default,
        /// whereas RecentLocation is always written, possibly as null.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            var result = new Dictionary<string, string>();
            // Reader Settings
            result.Add(StandalonePlugin.CardReaderTypeKey, this.CardReaderType.ToString());
            result.Add(StandalonePlugin.CardReaderIdentifierKey, this.CardReaderIdentifier);
            result.Add(StandalonePlugin.CtApiCardTerminalNumberKey, this.CtApiCardTerminalNumber.ToString());
            result.Add(StandalonePlugin.CtApiPortNumberKey, this.CtApiPortNumber.ToString());
            result.Add(StandalonePlugin.CtApiIccPortKey, this.CtApiIccPort.ToString());
            // Server Configuration
            for (int i = 0; i < this.Servers.Length; i++)
            {
                FenlaNexServer server = this.Servers[i];
                // These are the live server objects: the password is swapped for its encrypted
                // form only for serialization, and the finally block puts the plain one back even
                // if Crypt or serialization throws.
                string backup = server.Password;
                try
                {
                    var password = server.Password;
                    if (password != null)
                    {
                        server.Password = this.Crypt(server.Password);
                    }

                    result.Add(string.Format("{0}{1}", ConfigurationServerPrefix, i), JsonConvert.SerializeObject(server));
                }
                finally
                {
                    server.Password = backup;
                }
            }

            if (!result.ContainsKey("Server_0"))
            {
                var defaultServer = new FenlaNexServer
                {
                    Username = "",
                    Password = "",
                    ServerAddress = "",
                    Workstation = ""
                };
                result.Add("Server_0", JsonConvert.SerializeObject(defaultServer));
            }

            result.Add(PathOfUnsignedFilesKey, this.PathOfUnsignedFiles);
            result.Add(PathOfSignedFilesKey, this.PathOfSignedFiles);

            if (this.RecentReason != null && !this.RecentReason.Equals(DefaultRecentReason, StringComparison.Ordinal))
            {
                result.Add(StandalonePlugin.RecentReasonKey, this.RecentReason);
            }

            result.Add(StandalonePlugin.RecentLocationKey, this.RecentLocation);

            return result;
        }

        /// <summary>
        /// Reads settings written by GetConfiguration. A missing or unparsable reader value leaves
        /// the current one in place, but the server list is rebuilt from the Server_ keys alone, so
        /// servers absent from the dictionary are dropped.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            var servers = new List<FenlaNexServer>();

            // Reader Settings
            string cardReaderType;
            CardReaderType cardReaderTypeValue;
            // Enum.TryParse reads back the enum name that GetConfiguration writes with ToString.
            if (configuration.TryGetValue(CardReaderTypeKey, out cardReaderType) && Enum.TryParse(cardReaderType, out cardReaderTypeValue))
            {
                this.CardReaderType = cardReaderTypeValue;
            }

            string cardReaderIdentifier;
            if (configuration.TryGetValue(CardReaderIdentifierKey, out cardReaderIdentifier))
            {
                this.CardReaderIdentifier = cardReaderIdentifier;
            }

            string ctTerminal;
            ushort ctTerminalValue;
            if (configuration.TryGetValue(StandalonePlugin.CtApiCardTerminalNumberKey, out ctTerminal) && ushort.TryParse(ctTerminal, out ctTerminalValue))
            {
                this.CtApiCardTerminalNumber = ctTerminalValue;
            }

            string port;
            ushort portValue;
            string iccPort;
            byte iccPortValue;
            if (configuration.TryGetValue(CtApiPortNumberKey, out port) && ushort.TryParse(port, out portValue))
            {
                this.CtApiPortNumber = portValue;
            }
            else
            {
                string ctPort;
                ushort ctPortValue;
                // Fallback for a port stored with a COM prefix, e.g. "COM3" gives 3; a value such
                // as "COMX" leaves the port unchanged.
                if (configuration.TryGetValue(StandalonePlugin.CtApiPortNumberKey, out ctPort) && ctPort.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && ushort.TryParse(ctPort.Substring("COM".Length), out ctPortValue))
                {
                    this.CtApiPortNumber = ctPortValue;
                }
            }

            // Zero is rejected, so a stored "0" keeps the previous ICC port.
            if (configuration.TryGetValue(CtApiIccPortKey, out iccPort) && byte.TryParse(iccPort, out iccPortValue) && iccPortValue >= 1)
            {
                this.CtApiIccPort = iccPortValue;
            }

            // Servers
            foreach (string key in configuration.Keys)
            {
                // Server keys match the prefix case-insensitively, and servers are added in the
                // order the dictionary enumerates its keys.
                if (key.StartsWith(StandalonePlugin.ConfigurationServerPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        var configurationValue = configuration[key];
                        // An entry whose JSON cannot be read throws JsonException and is skipped;
                        // an exception from Decrypt is not caught here.
                        var server = JsonConvert.DeserializeObject<FenlaNexServer>(configurationValue);
                        if (server.Password != null)
                        {
                            server.Password = this.Decrypt(server.Password);
                        }

                        servers.Add(server);
                    }
                    catch (JsonException)
                    {
                    }
                }
                else if (key.Equals(PathOfUnsignedFilesKey, StringComparison.OrdinalIgnoreCase))
                {
                    this.PathOfUnsignedFiles = configuration[key];
                }
                else if (key.Equals(PathOfSignedFilesKey, StringComparison.OrdinalIgnoreCase))
                {
                    this.PathOfSignedFiles = configuration[key];
                }
            }

            // Replaces the previous servers even when no server entry was found.
            this.Servers = servers.ToArray();

            // RuntimeSettings
            string recentReason;
            if (configuration.TryGetValue(StandalonePlugin.RecentReasonKey, out recentReason))
            {
                this.RecentReason = recentReason;
            }

            string recentLocation;
            if (configuration.TryGetValue(StandalonePlugin.RecentLocationKey, out recentLocation))
            {
                this.RecentLocation = recentLocation;
            }
        }

        /// <summary>
        /// Pushes the reason to the host as a runtime setting under the invoker; null or the
        /// default reason is pushed as null, matching GetConfiguration, which omits the default.
        /// </summary>
        protected void ChangeRecentReason(StandalonePlugin invoker, string newRecentReason)
        {
            Debug.Assert(invoker != null);
            this.RecentReason = newRecentReason;

            if (this.RecentReason != null && !this.RecentReason.Equals(DefaultRecentReason, StringComparison.Ordinal))
            {
                this.PluginInvoker?.AddRuntimeSetting(invoker, RecentReasonKey, this.RecentReason);
            }
            else
            {
                this.PluginInvoker?.AddRuntimeSetting(invoker, RecentReasonKey, null);
            }
        }

        protected void ChangeRecentLocation(StandalonePlugin invoker, string newRecentLocation)
        {
            Debug.Assert(invoker != null);
            this.RecentLocation = newRecentLocation;
            // The location is pushed as it is, including null.
            this.PluginInvoker?.AddRuntimeSetting(invoker, RecentLocationKey, this.RecentLocation);
        }

        #endregion IPluginCommon Members

        #region IStandalonePlugin Members

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            // The menu action runs the signing flow without a cancellation token.
            yield return new PluginMenuItem(Name, async () => await DoQesSignatureAsync());
        }
        /// <summary>
        /// Überprüft, ob die aktuellen Einstellungen vorhanden sind, die zum Signieren benötigt werden.
        /// </summary>
        public bool IsSmartCardConfigured
        {
            // True when the reader type is PC/SC or CT-API and a non-blank identifier is set; any
            // other reader type counts as not configured.
            get
            {
                if (this.CardReaderType == CardReaderType.PCSC && !string.IsNullOrWhiteSpace(this.CardReaderIdentifier))
                {
                    return true;
                }
                else if (this.CardReaderType == CardReaderType.CTAPI && !string.IsNullOrWhiteSpace(this.CardReaderIdentifier))
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Hooks just before and after RunWorkerAsync, e.g. for a subclass to attach to the worker
        /// before it begins.
        /// </summary>
        virtual protected void OnSignProcessWorkerStarting(SignProcessWorker signProcessWorker) { }
        virtual protected void OnSignProcessWorkerStarted(SignProcessWorker signProcessWorker) { }


        /// <summary>
        /// Every cancel in a dialog ends the flow quietly, while reader errors and worker errors
        /// are shown through the invoker.
        /// </summary>
        public async Task DoQesSignatureAsync(CancellationToken cancellationToken = default)
        {
            if (!this.IsSmartCardConfigured)
            {
                this.PluginInvoker?.ShowMessage("Es ist kein SmartCard-Leser konfiguriert!", PluginMessageType.Error);
                return;
            }

            // The reader is created before the sign form opens and disposed once the documents are
            // signed.
            using (var reader = this.GetCurrentSmartCardReader())
            {
                // Returning here still disposes the reader through the using block.
                if (!this.ShowSignForm(out var filesToProcess, out var deleteFilesAfterSign, out var reason, out var location, out var locationCaption, out var signatureGraphicFilePath))
                {
                    return;
                }

                // As the Mac plugin's sign window does: connect the card with its QES app, then the worker
                // signs the documents into the signed folder.
                ISCard card = null;
                // Repeats until a card with a QES app is connected: a missing card asks the user
                // to insert one, any other connect error is shown and ends the flow, and a card
                // without a QES app is disconnected so another can be inserted.
                while (card == null)
                {
                    try
                    {
                        reader.Connect();
                        card = reader.GetCard();
                    }
                    catch (Exception exception)
                    {
                        // The message text decides the case; only the card-missing message keeps
                        // the loop going.
                        var message = CardReaderUserMessages.GetErrorMessageOnCardCheck(reader, exception);
                        if (message != CardReaderUserMessages.CardIsMissing)
                        {
                            this.PluginInvoker?.ShowMessage(message, PluginMessageType.Error);
                            return;
                        }
                    }

                    // Card is null here after a caught error or when GetCard itself returned null.
                    if (card == null)
                    {
                        if (!this.ShowPleaseInsertCard())
                        {
                            return;
                        }
                    }
                    else if (!card.IsQESAppAvailable())
                    {
                        card = null;
                        reader.Disconnect();
                        if (!this.ShowNoHbaAppFoundOnCardInsertCorrectCard())
                        {
                            return;
                        }
                    }
                }

                if (!this.ShowPleaseEnterPin(out var pin))
                {
                    return;
                }

                // Signed files go to PathOfSignedFiles; the worker receives the reader by name,
                // while the card object goes to the factory.
                var worker = this.GetSignProcessWorker(card);
                worker.SourceFiles = filesToProcess;
                worker.DeleteAfterSign = deleteFilesAfterSign;
                worker.DestinationPath = this.PathOfSignedFiles;
                worker.Reader = reader.ReaderName;
                worker.CardPin = pin;
                worker.Reason = reason;
                worker.Location = location;
                worker.LocationCaption = locationCaption;
                // Without a chosen picture the worker signs without a signature graphic.
                if (!string.IsNullOrWhiteSpace(signatureGraphicFilePath))
                {
                    worker.SignatureGraphicFileName = signatureGraphicFilePath;
                }

                // Bridges the worker's completion event to an awaitable task; TrySetResult keeps a
                // repeated event from throwing.
                var completed = new TaskCompletionSource<RunWorkerCompletedEventArgs>();
                worker.RunWorkerCompleted += (sender, e) => completed.TrySetResult(e);
                this.OnSignProcessWorkerStarting(worker);
                worker.RunWorkerAsync();
                this.OnSignProcessWorkerStarted(worker);
                var result = await completed.Task;

                // Reason and location are remembered once the worker ends, whether or not it
                // failed.
                this.ChangeRecentReason(this, reason);
                this.ChangeRecentLocation(this, location);

                // An error takes precedence; the worker's PopupMessage is shown as a warning only
                // after a run without error.
                if (result.Error != null)
                {
                    this.PluginInvoker?.ShowMessage(CardReaderUserMessages.GetErrorMessageOnSignProcess(result.Error), PluginMessageType.Error);
                }
                else if (!string.IsNullOrWhiteSpace(worker.PopupMessage))
                {
                    this.PluginInvoker?.ShowMessage(worker.PopupMessage, PluginMessageType.Warning);
                }
            }
        }

        /// <summary>
        /// Writes the data as the id plus ".pdf" in the unsigned folder, e.g. id 42 gives "42.pdf",
        /// replacing any existing file, and returns the full path.
        /// </summary>
        protected string SaveDocumentToUnsignedFolder(int fileId, byte[] data)
        {
            var path = Path.Combine(this.PathOfUnsignedFiles, fileId + ".pdf");
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// OnShuttingDown runs before the state is cleared, so it still sees the invoker and
        /// IsRunning true.
        /// </summary>
        public void Shutdown()
        {
            OnShuttingDown();
            IsRunning = false;
            PluginInvoker = null;
            OnShuttedDown();
        }

        /// <summary>
        /// OnStarting runs before the invoker is stored, so it sees PluginInvoker null; OnStarted
        /// sees it set.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            OnStarting();
            PluginInvoker = invoker;
            IsRunning = true;
            OnStarted();
        }
        
        virtual protected void OnStarting() { }
        virtual protected void OnStarted() { }
        virtual protected void OnShuttingDown() { }
        virtual protected void OnShuttedDown() { }

        /// <summary>
        /// Opens the reader for the current settings; the managers behind it are cached by
        /// CardReaderService.
        /// </summary>
        protected ISmartCardManager GetCurrentSmartCardReader()
        {
            return CardReaderService.CreateReader(this.CardReaderType, this.CardReaderIdentifier, this.CtApiCardTerminalNumber, this.CtApiPortNumber, this.CtApiIccPort);
        }
        #endregion IStandalonePlugin Members

        /// <summary>
        /// Logs in synchronously with the server's stored credentials, retrying with credentials
        /// from the user while the server reports an invalid username or password; a second-factor
        /// request is answered on the main thread. When the accepted credentials differ from the
        /// stored ones they are written to the server and, if the user chose so, the whole
        /// configuration is pushed as runtime settings. Other API errors, a cancelled credential
        /// dialog and web errors without a response reach the caller.
        /// </summary>
        protected virtual void AuthenticateOnServer(ICoreFramework core, FenlaNexServer server)
        {
            Debug.Assert(server != null);
            var username = server.Username;
            var password = server.Password;
            // Starts true; only the credential dialog can turn it off.
            var storePersistant = true;
            while (true)
            {
                try
                {
                    var r = core.Authentication.Login(username, password, "", "", "", "", "", "", default(LayoutEngine));

                    if (r.RequiresSecondFactor)
                    {
                        PluginInvoker.InvokeOnMainThread(() => { Authenticate2F(core); });
                    }

                    // On the first attempt the values are the stored ones, so this only runs after
                    // a successful retry with new credentials.
                    if (username.Equals(server.Username, StringComparison.Ordinal) == false || password.Equals(server.Password, StringComparison.Ordinal) == false)
                    {
                        // Username or Password changed - store in configuration (if test login okay)
                        server.Username = username;
                        server.Password = password;

                        if (storePersistant)
                        {
                            // GetConfiguration encrypts the passwords, so the pushed server
                            // entries hold encrypted values.
                            var serverConfiguration = this.GetConfiguration();
                            foreach (var serverConfigurationKey in serverConfiguration.Keys)
                            {
                                PluginInvoker.AddRuntimeSetting(this, serverConfigurationKey, serverConfiguration[serverConfigurationKey]);
                            }
                        }
                    }
                    break;
                }
                catch (WebException webException) when (webException.Response != null)
                {
                    ApiErrorResult apiErrorResult;

                    // Reads the error body as JSON to find the API error code.
                    using (var stream = new StreamReader(webException.Response.GetResponseStream()))
                    {
                        apiErrorResult = JsonConvert.DeserializeObject<ApiErrorResult>(stream.ReadToEnd());
                    }

                    if (apiErrorResult != null && apiErrorResult.ErrorCode == ApiErrorCode.InvalidUsernameOrPassword)
                    {
                        if (AskUserForUsernameAndPasswordForServer(server, out username, out password, out storePersistant) == true)
                        {
                            // Retry with new credentials
                            continue;
                        }
                    }
                    // Rethrows the original exception with its stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the document into a temporary file, turns it into a read-only .pdf file and opens
        /// it through Process.Start.
        /// </summary>
        protected async Task OpenPdfAsync(ISignatureFileSource fileSource)
        {
            if (fileSource == null)
            {
                throw new ArgumentNullException(nameof(fileSource));
            }

            var filePath = Path.GetTempFileName();
            using (var fs = File.Open(filePath, FileMode.OpenOrCreate))
            {
                await fileSource.CopyContentTo(fs);
            }

            // Rename to PDF
            var pdfFilePath = Path.ChangeExtension(filePath, ".pdf");
            // GetTempFileName created the file under a .tmp name, e.g. "tmpA1.tmp" becomes
            // "tmpA1.pdf"; the renamed copy is then made read-only so a viewer cannot write over
            // it.
            File.Move(filePath, pdfFilePath);

            // Make readonly
            File.SetAttributes(pdfFilePath, File.GetAttributes(pdfFilePath) | FileAttributes.ReadOnly);

            System.Diagnostics.Process.Start(pdfFilePath);
        }

        /// <summary>
        /// Asks for a two-factor code until the server accepts one; a cancelled dialog or a 401
        /// answer throws TwoFactorAuthenticationException, and a 403 answer asks for the code
        /// again.
        /// </summary>
        private void Authenticate2F(ICoreFramework core)
        {
            while (true)
            {
                try
                {
                    if (this.AskUserForTwoFactorCode(out var twoFactorCode, out var markDeviceAsTrusted))
                    {
                        core.Authentication.ValidateSecondFactor(twoFactorCode, markDeviceAsTrusted);
                        return;
                    }
                    else
                    {
                        // Thrown inside the try, but only WebException is caught, so it leaves the
                        // method.
                        throw new TwoFactorAuthenticationException("Die Authentifizierung wurde abgebrochen.");
                    }
                }
                catch (WebException webException)
                {
                    var response = webException.Response as HttpWebResponse;
                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        continue;
                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new TwoFactorAuthenticationException("Der Benutzer konnte nicht angemeldet werden.");
                    }
                }
            }
        }

    }
}
