/*
 * Base plugin that holds the KV-Connect settings: card reader options, fenlaNex servers and
 * KV-Connect users. GetConfiguration turns them into a flat string dictionary with encrypted
 * passwords, and SetConfiguration reads them back. The host calls Start and Shutdown, around which
 * subclasses hook in, and GetMenuItems builds the menu that opens the subclass's windows.
 * StartJobEngines runs one job engine and one postbox check per valid user until StopJobEngines
 * stops them. LoginFenlaNexServer and TestServerSettingsAsync log in with the subclass's device
 * data and fall back to its credential and two-factor prompts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.KVConnect.BL.Processing;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.BL.Standalone;
using fenlaNex.Core.Rest;
using Newtonsoft.Json;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.KVConnect.BL.Standalone
{
    /// <summary>
    /// Abstract base of the KV-Connect plugin: the KV-Connect users with their jobs, and the fenlaNex
    /// server and card reader used to sign and send SoldaVia documents. Subclasses supply the windows,
    /// password encryption and device data of the host platform (modelled on the SoldaVia QES plugin).
    /// </summary>
    public abstract class StandalonePlugin : IStandalonePlugin
    {
        #region Consts and Fields

        /// <summary>
        /// Reason used until another one is chosen. It is left out of the stored configuration, so
        /// only a differing reason is persisted.
        /// </summary>
        public const string DefaultRecentReason = "SoldaVia Laborauftrag";

        public const string PathOfUnsignedFilesKey = "PathOfUnsignedFiles";
        /// <summary>
        /// Servers and users are stored under these prefixes plus their array index, for example
        /// Server_0 or User_1.
        /// </summary>
        public const string ConfigurationServerPrefix = "Server_";
        public const string ConfigurationUserPrefix = "User_";
        public const string CardReaderTypeKey = "CardReaderType";
        public const string CardReaderIdentifierKey = "CardReaderIdentifier";
        public const string CtApiCardTerminalNumberKey = "CtApiCardTerminalNumber";
        public const string CtApiPortNumberKey = "CtApiPortNumber";
        public const string CtApiIccPortKey = "CtApiIccPort";
        private const string RecentReasonKey = "RecentReason";
        private const string RecentLocationKey = "RecentLocation";

        /// <summary>
        /// Filled by StartJobEngines and emptied by StopJobEngines. Both lists grow in step, with
        /// one entry per valid user.
        /// </summary>
        private readonly List<JobEngine> jobEngines = new List<JobEngine>();
        private readonly List<CheckMessagesAndMDNHandle> messageChecks = new List<CheckMessagesAndMDNHandle>();
        /// <summary>
        /// True while the inbox or outbox window is open. Its menu item sets it, and only HideInbox
        /// or HideOutbox clears it.
        /// </summary>
        private bool inboxShown;
        private bool outboxShown;

        #endregion Consts and Fields

        #region Properties

        protected FenlaNexServer[] Servers { get; set; } = new FenlaNexServer[0];

        public KVCUserConfig[] Users { get; set; } = new KVCUserConfig[0];

        public string PathOfUnsignedFiles { get; set; }
        public CardReaderType CardReaderType { get; set; }
        public string CardReaderIdentifier { get; set; }
        public ushort CtApiCardTerminalNumber { get; set; }
        public ushort CtApiPortNumber { get; set; }
        /// <summary>
        /// Defaults to 1. SetConfiguration accepts only stored values of 1 or more.
        /// </summary>
        public byte CtApiIccPort { get; set; } = 1;

        public string RecentReason { get; private set; } = DefaultRecentReason;

        public string RecentLocation { get; private set; }

        /// <summary>
        /// Passed to every login; DeviceName is used only by LoginFenlaNexServer.
        /// </summary>
        protected abstract string DeviceKey { get; }

        protected abstract string OperatingSystem { get; }

        protected abstract string OperatingSystemVersion { get; }

        protected abstract string DeviceModel { get; }

        protected abstract string DeviceName { get; }

        protected IPluginInvoker PluginInvoker { get; private set; }

        #endregion Properties

        #region Platform determined functions & methods

        /// <summary>
        /// GetConfiguration encrypts passwords and PINs with Crypt, and SetConfiguration restores
        /// them with Decrypt, so Decrypt must invert Crypt.
        /// </summary>
        protected abstract string Crypt(string password);
        protected abstract string Decrypt(string cryptedPassword);
        public abstract bool ShowConfigureDialog();
        public abstract void ShowInboxDialog();
        public abstract void ShowOutboxDialog();
        public abstract void ShowJob(JobConfig jobConfig, KVCUserConfig userConfig);
        public abstract void ShowSoldaViaSignSendDialog(ISmartCardManager reader);
        public abstract void ShowMessage(string message, PluginMessageType type);
        protected abstract bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username, out string password, out bool storePersistent);
        /// <summary>
        /// Both prompts return false when the user cancels, which ends the caller's retry loop.
        /// </summary>
        protected abstract bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted);

        #endregion Platform determined functions & methods

        #region IStandalonePlugin Members

        public virtual string Vendor => "Northwind Lab Systems AG";

        public virtual string Name => "KV-Connect";

        public virtual string Description => "Stellt Posteingang, Postausgang, den LDT-Befundabruf und den Versand signierter Digitaler Muster über KV-Connect bereit.";

        public bool IsRunning { get; private set; }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.MenuItems | PluginCapabilityMask.Config;

        public void Dispose()
        {
        }

        /// <summary>
        /// Server and user passwords (and the users' keystore PINs) are written encrypted; the
        /// objects in memory keep plain text.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            // Values may be null, for example an unset CardReaderIdentifier or
            // PathOfUnsignedFiles.
            var result = new Dictionary<string, string>
            {
                { CardReaderTypeKey, CardReaderType.ToString() },
                { CardReaderIdentifierKey, CardReaderIdentifier },
                { CtApiCardTerminalNumberKey, CtApiCardTerminalNumber.ToString() },
                { CtApiPortNumberKey, CtApiPortNumber.ToString() },
                { CtApiIccPortKey, CtApiIccPort.ToString() },
                { PathOfUnsignedFilesKey, PathOfUnsignedFiles }
            };
            // The server object itself is serialized with its password swapped for the encrypted
            // one. The finally block restores the plain text even if serialization throws.
            for (int i = 0; i < Servers.Length; i++)
            {
                var server = Servers[i];
                var backup = server.Password;
                try
                {
                    if (server.Password != null)
                    {
                        server.Password = Crypt(server.Password);
                    }
                    // Keys use the current array index, so servers are numbered again from 0 on
                    // every save.
                    result.Add(ConfigurationServerPrefix + i, JsonConvert.SerializeObject(server));
                }
                finally
                {
                    server.Password = backup;
                }
            }
            for (int i = 0; i < Users.Length; i++)
            {
                // Users are deep-copied through a JSON round trip, so encrypting the copy's
                // password and PIN never touches Users.
                var user = JsonConvert.DeserializeObject<KVCUserConfig>(JsonConvert.SerializeObject(Users[i]));
                user.Password = user.Password != null ? Crypt(user.Password) : null;
                user.Pin = user.Pin != null ? Crypt(user.Pin) : null;
                result.Add(ConfigurationUserPrefix + i, JsonConvert.SerializeObject(user));
            }
            // The default reason is left out, while RecentLocation is written even when it is
            // null.
            if (RecentReason != null && !RecentReason.Equals(DefaultRecentReason, StringComparison.Ordinal))
            {
                result.Add(RecentReasonKey, RecentReason);
            }
            result.Add(RecentLocationKey, RecentLocation);
            return result;
        }

        /// <summary>
        /// Keys that are missing or do not parse leave the current values; servers and users are
        /// replaced by the stored ones, in the order of their key numbers.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(CardReaderTypeKey, out var cardReaderType) && Enum.TryParse(cardReaderType, out CardReaderType cardReaderTypeValue))
            {
                CardReaderType = cardReaderTypeValue;
            }
            if (configuration.TryGetValue(CardReaderIdentifierKey, out var cardReaderIdentifier))
            {
                CardReaderIdentifier = cardReaderIdentifier;
            }
            if (configuration.TryGetValue(CtApiCardTerminalNumberKey, out var ctTerminal) && ushort.TryParse(ctTerminal, out var ctTerminalValue))
            {
                CtApiCardTerminalNumber = ctTerminalValue;
            }
            if (configuration.TryGetValue(CtApiPortNumberKey, out var port) && ushort.TryParse(port, out var portValue))
            {
                CtApiPortNumber = portValue;
            }
            // An ICC port of 0 is rejected, and the current value (1 by default) stays.
            if (configuration.TryGetValue(CtApiIccPortKey, out var iccPort) && byte.TryParse(iccPort, out var iccPortValue) && iccPortValue >= 1)
            {
                CtApiIccPort = iccPortValue;
            }
            if (configuration.TryGetValue(PathOfUnsignedFilesKey, out var pathOfUnsignedFiles))
            {
                PathOfUnsignedFiles = pathOfUnsignedFiles;
            }

            // SortedList orders entries by the numeric suffix, so Server_10 follows Server_2.
            // Prefixes match regardless of case, so for a repeated index such as Server_1 and
            // server_1, the entry enumerated last wins.
            var servers = new SortedList<int, FenlaNexServer>();
            var users = new SortedList<int, KVCUserConfig>();
            foreach (var entry in configuration)
            {
                // A malformed JSON value drops only that entry. Other exceptions, for example from
                // Decrypt, are not caught here.
                try
                {
                    // Keys whose suffix is not an integer, such as Server_x, match neither branch
                    // and are ignored.
                    if (entry.Key.StartsWith(ConfigurationServerPrefix, StringComparison.OrdinalIgnoreCase) && int.TryParse(entry.Key.Substring(ConfigurationServerPrefix.Length), out var serverIndex))
                    {
                        var server = JsonConvert.DeserializeObject<FenlaNexServer>(entry.Value);
                        if (server.Password != null)
                        {
                            server.Password = Decrypt(server.Password);
                        }
                        servers[serverIndex] = server;
                    }
                    else if (entry.Key.StartsWith(ConfigurationUserPrefix, StringComparison.OrdinalIgnoreCase) && int.TryParse(entry.Key.Substring(ConfigurationUserPrefix.Length), out var userIndex))
                    {
                        var user = JsonConvert.DeserializeObject<KVCUserConfig>(entry.Value);
                        user.Password = user.Password != null ? Decrypt(user.Password) : null;
                        user.Pin = user.Pin != null ? Decrypt(user.Pin) : null;
                        users[userIndex] = user;
                    }
                }
                catch (JsonException)
                {
                }
            }
            // Both arrays are replaced even when no server or user key exists, so such a
            // configuration leaves them empty.
            Servers = servers.Values.ToArray();
            Users = users.Values.ToArray();

            // A missing RecentReason key keeps the current reason, which matches GetConfiguration
            // leaving out the default one.
            if (configuration.TryGetValue(RecentReasonKey, out var recentReason))
            {
                RecentReason = recentReason;
            }
            if (configuration.TryGetValue(RecentLocationKey, out var recentLocation))
            {
                RecentLocation = recentLocation;
            }
        }

        /// <summary>
        /// Inbox and outbox (each disabled while its window is open), one entry per configured job
        /// of every user, and SoldaVia sign and send.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            // The third argument is the enabled check: the entry stays disabled from the click
            // until HideInbox resets the flag.
            yield return new PluginMenuItem("KV-Connect Posteingang", () => { inboxShown = true; ShowInboxDialog(); }, () => !inboxShown);
            yield return new PluginMenuItem("KV-Connect Postausgang", () => { outboxShown = true; ShowOutboxDialog(); }, () => !outboxShown);
            // As an iterator, the list is rebuilt from Users each time it is enumerated. Each
            // lambda captures its own job and user, and users without Jobs add no entries.
            foreach (var user in Users)
            {
                foreach (var job in user.Jobs ?? new JobConfig[0])
                {
                    yield return new PluginMenuItem(user.Username + ": " + job.Name, () => ShowJob(job, user));
                }
            }
            yield return new PluginMenuItem("SoldaVia signieren und versenden", () =>
            {
                // A reader is created only when both a reader type and a nonblank identifier are
                // set.
                if (CardReaderType == CardReaderType.None || string.IsNullOrWhiteSpace(CardReaderIdentifier))
                {
                    ShowMessage("Es ist kein SmartCard-Leser konfiguriert!", PluginMessageType.Error);
                    return;
                }
                // The reader is disposed as soon as ShowSoldaViaSignSendDialog returns, so the
                // dialog must not keep using it afterwards.
                using (var reader = GetCurrentSmartCardReader())
                {
                    ShowSoldaViaSignSendDialog(reader);
                }
            });
        }

        public void HideInbox()
        {
            inboxShown = false;
        }

        public void HideOutbox()
        {
            outboxShown = false;
        }

        public void Start(IPluginInvoker invoker)
        {
            // OnStarting runs before PluginInvoker is set and IsRunning becomes true; OnStarted
            // runs after both.
            OnStarting();
            PluginInvoker = invoker;
            IsRunning = true;
            OnStarted();
        }

        public void Shutdown()
        {
            // OnShuttingDown still sees the invoker; OnShuttedDown runs after it has been cleared.
            OnShuttingDown();
            IsRunning = false;
            PluginInvoker = null;
            OnShuttedDown();
        }

        protected virtual void OnStarting() { }
        protected virtual void OnStarted() { }
        protected virtual void OnShuttingDown() { }
        protected virtual void OnShuttedDown() { }

        #endregion IStandalonePlugin Members

        /// <summary>
        /// Starts, for every valid user, the job engine of its active jobs and the periodic postbox
        /// check that files delivery receipts. Invalid users are reported and skipped.
        /// </summary>
        protected void StartJobEngines(string senderSystem)
        {
            // Stopping first keeps repeated calls from leaving a second engine and check running
            // for the same user.
            StopJobEngines();
            foreach (var user in Users)
            {
                try
                {
                    user.AssertValid();
                }
                catch (UserValidationException ex)
                {
                    // The warning carries the username and the validation message; that user gets
                    // neither an engine nor a check.
                    ShowMessage($"KV-Connect Benutzer {user.Username}: {ex.Message}", PluginMessageType.Warning);
                    continue;
                }
                var engine = new JobEngine(user, senderSystem);
                engine.Start();
                jobEngines.Add(engine);
                var check = new CheckMessagesAndMDNHandle(this, user, senderSystem);
                check.Start();
                messageChecks.Add(check);
            }
        }

        protected void StopJobEngines()
        {
            // Each engine and check is stopped before the lists are cleared, so none keeps running
            // once it is no longer referenced.
            jobEngines.ForEach(x => x.Stop());
            jobEngines.Clear();
            messageChecks.ForEach(x => x.Stop());
            messageChecks.Clear();
        }

        protected void ChangeRecentReason(StandalonePlugin invoker, string newRecentReason)
        {
            // Debug.Assert only acts in debug builds. The invoker is passed on as the plugin that
            // owns the runtime setting.
            Debug.Assert(invoker != null);
            RecentReason = newRecentReason;
            // Mirrors GetConfiguration by storing the default reason as null.
            var stored = RecentReason != null && !RecentReason.Equals(DefaultRecentReason, StringComparison.Ordinal) ? RecentReason : null;
            PluginInvoker?.AddRuntimeSetting(invoker, RecentReasonKey, stored);
        }

        protected void ChangeRecentLocation(StandalonePlugin invoker, string newRecentLocation)
        {
            Debug.Assert(invoker != null);
            RecentLocation = newRecentLocation;
            // Without an invoker (before Start or after Shutdown), the change stays in memory
            // only.
            PluginInvoker?.AddRuntimeSetting(invoker, RecentLocationKey, RecentLocation);
        }

        protected ISmartCardManager GetCurrentSmartCardReader()
        {
            // The caller owns the returned reader and disposes it, as the SoldaVia menu item does.
            return CardReaderService.CreateReader(CardReaderType, CardReaderIdentifier, CtApiCardTerminalNumber, CtApiPortNumber, CtApiIccPort);
        }

        protected async Task TestServerSettingsAsync(FenlaNexServer server)
        {
            // A separate REST client is used, so the test leaves the credentials of
            // FenlaNexService untouched.
            var core = new RestCoreFramework(GetServerAddressAsUri(server.ServerAddress));
            var authenticateResponse = await core.Authentication.LoginAsync(server.Username, server.Password, DeviceKey, OperatingSystem, OperatingSystemVersion,
                                                                DeviceModel, server.Workstation, "");
            if (authenticateResponse.RequiresSecondFactor)
            {
                // A second factor is asked for only when the server requires one, and this call
                // blocks until a code is accepted.
                Authenticate2F(core);
            }

            await core.Authentication.LogoutAsync();
        }

        /// <summary>
        /// Sets the fenlaNex service up for the server and logs in. When the login fails the user
        /// is asked for other credentials, which are kept in the server (and stored, if wanted) once
        /// they work. False when the user cancels.
        /// </summary>
        public bool LoginFenlaNexServer(FenlaNexServer server)
        {
            // The first attempt uses the stored credentials. storePersistent stays false until the
            // user asks for it in the prompt.
            var username = server.Username;
            var password = server.Password;
            var storePersistent = false;
            while (true)
            {
                // Credentials are set on the shared FenlaNexService instance before each attempt,
                // so the successful credentials remain on that instance.
                FenlaNexService.Instance.SetCredentials(GetServerAddressAsUri(server.ServerAddress), username, password, DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName);
                if (FenlaNexService.Instance.Login())
                {
                    if (username != server.Username || password != server.Password)
                    {
                        server.Username = username;
                        server.Password = password;
                        if (storePersistent && Servers.Length > 0)
                        {
                            Servers[0].Username = username;
                            Servers[0].Password = password;
                            // GetConfiguration returns the passwords encrypted, and each of its
                            // keys is pushed as a runtime setting so the whole configuration is
                            // saved.
                            var configuration = GetConfiguration();
                            foreach (var key in configuration.Keys)
                            {
                                PluginInvoker?.AddRuntimeSetting(this, key, configuration[key]);
                            }
                        }
                    }
                    return true;
                }
                // A failed login, whatever its cause, leads to the prompt. The loop ends only on
                // success or cancel.
                if (!AskUserForUsernameAndPasswordForServer(server, out username, out password, out storePersistent))
                {
                    return false;
                }
            }
        }

        protected virtual Uri GetServerAddressAsUri(string serverAddress)
        {
            return new Uri(serverAddress.EndsWith("/") ? serverAddress.Substring(0, serverAddress.Length - 1) : serverAddress, UriKind.Absolute);
        }

        /// <summary>
        /// Copies the document to a read-only temp .pdf and opens it with the default viewer.
        /// </summary>
        protected async Task OpenPdfAsync(ISignatureFileSource fileSource)
        {
            if (fileSource == null)
            {
                throw new ArgumentNullException(nameof(fileSource));
            }

            // A new GUID in N format (32 hex digits) gives a fresh file name in the temp folder on
            // every call.
            var pdfFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            using (var fs = File.Create(pdfFilePath))
            {
                await fileSource.CopyContentTo(fs, default);
            }
            // The read-only flag is set only after the stream above has been closed.
            File.SetAttributes(pdfFilePath, File.GetAttributes(pdfFilePath) | FileAttributes.ReadOnly);
            System.Diagnostics.Process.Start(pdfFilePath);
        }

        /// <summary>
        /// Loops until the code is accepted; a wrong code (403) asks again, a cancel or 401 throws.
        /// </summary>
        private void Authenticate2F(RestCoreFramework core)
        {
            while (true)
            {
                if (!AskUserForTwoFactorCode(out var twoFactorCode, out var markDeviceAsTrusted))
                {
                    throw new TwoFactorAuthenticationException("Die Authentifizierung wurde abgebrochen.");
                }
                // The when filter catches only a 403 response, and the empty handler lets the loop
                // ask again. Any other WebException, including one without a response, leaves the
                // method.
                try
                {
                    core.Authentication.ValidateSecondFactor(twoFactorCode, markDeviceAsTrusted);
                    return;
                }
                catch (System.Net.WebException webException) when ((webException.Response as System.Net.HttpWebResponse)?.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                }
            }
        }
    }
}
