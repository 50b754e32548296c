/*
 * Mac side of the Databox standalone plugin, exported via MEF as IStandalonePlugin; it fills in
 * the platform hooks of its business-layer base class. Those hooks cover device data, AppKit
 * dialogs for configuration, credentials, two-factor codes and errors, password encryption and
 * path comparison. It also runs an external trigger: OnStarted starts a background task that
 * subscribes to a local NetMQ IPC socket. Each incoming message whose first frame begins with the
 * trigger prefix starts a retrieval of either all Databoxes or one named Databox. An interlocked
 * flag lets only one trigger run at a time, and OnShuttingDown cancels the task and waits up to
 * ten seconds for it.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using AppKit;

using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration;

using log4net;

using NetMQ;
using NetMQ.Sockets;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone
{
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.StandalonePlugin
    {
        #region Protected Properties

        /// <summary>
        /// These five properties pass through to the shared Mac DeviceIdentification instance, so
        /// every read returns that singleton's current value.
        /// </summary>
        protected override string DeviceKey => fenlaNex.Connect.Core.Mac.Forms.DeviceIdentification.Instance.DeviceKey;
        protected override string OperatingSystem => fenlaNex.Connect.Core.Mac.Forms.DeviceIdentification.Instance.OperatingSystem;
        protected override string OperatingSystemVersion => fenlaNex.Connect.Core.Mac.Forms.DeviceIdentification.Instance.OperatingSystemVersion;
        protected override string DeviceModel => fenlaNex.Connect.Core.Mac.Forms.DeviceIdentification.Instance.DeviceModel;
        protected override string DeviceName => fenlaNex.Connect.Core.Mac.Forms.DeviceIdentification.Instance.DeviceName;

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Opens the configuration window without blocking and always returns true. While a window
        /// is open, inConfiguration makes further calls skip the window and only write back the
        /// current Servers. A null Servers is treated as an empty array.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            DataBoxServer[] servers = Servers ?? new DataBoxServer[0];
            bool retVal = true;

            if (!this.inConfiguration)
            {
                this.inConfiguration = true;

                ConfigurationWindowController window = new ConfigurationWindowController();
                {
                    // Rejects a server whose address is null, blank or not an absolute URI with an
                    // ArgumentException; any other server is passed to the base class lookup. The
                    // window calls this through ResolveDataBoxesForServerAsync.
                    async Task<DataBoxInformation[]> resolveDataboxesAsync(DataBoxServer server)
                    {
                        if (server?.ServerAddress == null ||
                            string.IsNullOrWhiteSpace(server.ServerAddress) ||
                            !Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out Uri serverUri))
                        {
                            throw new ArgumentException("Die angegebene Server-Adresse ist ungültig.");
                        }

                        return await this.GetDataboxesFromServerAsync(server);
                    }

                    window.ResolveDataBoxesForServerAsync += resolveDataboxesAsync;
                    Debug.WriteLine($"Servers count: {servers?.Length}");

                    // The known servers are pushed into the window only after it reports
                    // OnLoadDone, when its controls exist; with no servers, no handler is attached
                    // at all.
                    if (servers?.Length > 0)
                    {
                        window.OnLoadDone += (_, __) => Debug.WriteLine("OnLoadDone");
                        window.OnLoadDone += async (sender, e) => await window.SetAvailableServersAsync(servers);
                    }

                    // Closing the window is the only place that takes over the edited server list
                    // and clears the re-entry guard.
                    window.OnClose += (sender, e) =>
                    {
                        Servers = window.Servers;
                        this.inConfiguration = false;
                    };
                    window.ShowWindow(window.Window);
                    window.Window.MakeKeyAndOrderFront(window.Window);
                }
            }

            // This runs right after the window is shown, not after it closes, so it only writes
            // back the list read at the start. The edited list arrives later through the OnClose
            // handler.
            Servers = servers;
            return retVal;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Encrypts the UTF-8 bytes of the password with Rijndael in CBC mode and returns the
        /// cipher text as Base64. The key comes from PasswordDeriveBytes with SHA256 and one
        /// iteration: cryptKeySize 128 / 8 gives a 16-byte key. Decrypt derives the same key from
        /// the same inputs, which is what lets it reverse this output.
        /// </summary>
        protected override string Crypt(string password)
        {
            byte[] source = Encoding.UTF8.GetBytes(password);

            using (PasswordDeriveBytes passwordDerivation = new PasswordDeriveBytes(cryptPassPhrase, additionalEntropy, "SHA256", 1))
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                rijndaelManaged.Mode = CipherMode.CBC;

                byte[] key = passwordDerivation.GetBytes(cryptKeySize / 8);
                using (ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor(key, initVector))
                using (MemoryStream outputStream = new MemoryStream())
                using (CryptoStream cryptoOutputStream = new CryptoStream(outputStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    cryptoOutputStream.Write(source, 0, source.Length);
                    cryptoOutputStream.FlushFinalBlock();

                    return Convert.ToBase64String(
                        outputStream.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses Crypt: Base64-decodes the text, then decrypts with the same derived key and
        /// initVector. Input that is not valid Base64 makes Convert.FromBase64String throw.
        /// </summary>
        protected override string Decrypt(string cryptedPassword)
        {
            byte[] source = Convert.FromBase64String(cryptedPassword);

            using (PasswordDeriveBytes passwordDerivation = new PasswordDeriveBytes(cryptPassPhrase, additionalEntropy, "SHA256", 1))
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                rijndaelManaged.Mode = CipherMode.CBC;
                byte[] key = passwordDerivation.GetBytes(cryptKeySize / 8);
                using (ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor(key, initVector))
                using (MemoryStream inputStream = new MemoryStream(source))
                using (CryptoStream cryptoInputStream = new CryptoStream(inputStream, cryptoTransform, CryptoStreamMode.Read))
                {
                    // The buffer is sized to the cipher text, which with block padding is never
                    // shorter than the clear text it holds.
                    byte[] clearTextBytes = new byte[source.Length];
                    int clearTextBytesCount = cryptoInputStream.Read(clearTextBytes, 0, clearTextBytes.Length);

                    return Encoding.UTF8.GetString(clearTextBytes, 0, clearTextBytesCount);
                }
            }
        }

        /// <summary>
        /// Shows a modal username/password dialog pre-filled from the server and returns true only
        /// if the user confirmed with Ok. storePersistent ends up true in every case. If
        /// PluginInvoker is null, no dialog is shown and the method returns false with empty
        /// outputs.
        /// </summary>
        protected override bool AskUserForUsernameAndPasswordForServer(DataBoxServer server, out string username, out string password, out bool storePersistent)
        {
            bool dialogResult = false;
            username = string.Empty;
            password = string.Empty;
            storePersistent = true;
            string dialogUsername = server.Username;
            string dialogPassword = server.Password;
            bool dialogStorePersistent = storePersistent;

            // The dialog is marshalled to the main thread through PluginInvoker. The lambdas write
            // the captured locals, which are copied into the out parameters afterwards.
            PluginInvoker?.InvokeOnMainThread(() =>
            {
                using (UsernamePasswordWindowController window = new UsernamePasswordWindowController())
                {
                    window.OnClose += (sender, e) =>
                    {
                        if (window.OkClicked)
                        {
                            dialogUsername = window.Username;
                            dialogPassword = window.Password;
                            dialogResult = true;
                        }

                        // Ends the RunModalForWindow loop below, so the modal session ends on
                        // either button, not just on Ok.
                        NSApplication.SharedApplication.StopModal();
                    };
                    // The fields are filled only after the window has loaded, when its controls
                    // are available.
                    window.OnLoadDone += (sender, e) =>
                    {
                        window.Username = dialogUsername;
                        window.Password = dialogPassword;
                    };
                    NSApplication.SharedApplication.RunModalForWindow(window.Window);
                }
            });

            // Ist nur true, wenn der User die Eingaben bestätigt hat
            if (dialogResult)
            {
                username = dialogUsername;
                password = dialogPassword;
                storePersistent = dialogStorePersistent;
            }

            return dialogResult;
        }

        /// <summary>
        /// Works like the credentials dialog, but runs the modal loop directly on the calling
        /// thread. It returns true with the entered code and trust flag only when Ok was clicked;
        /// otherwise it returns an empty code and false.
        /// </summary>
        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool deviceIsTrusted)
        {
            bool dialogResult = false;
            twoFactorCode = string.Empty;
            deviceIsTrusted = false;
            string dialogTwoFactorCode = string.Empty;
            bool dialogMarkDeviceAsTrusted = false;

            using (TwoFactorWindowController window = new TwoFactorWindowController())
            {
                window.OnClose += (sender, e) =>
                {
                    if (window.OkClicked)
                    {
                        dialogTwoFactorCode = window.TwoFactorCode;
                        dialogMarkDeviceAsTrusted = window.MarkDeviceAsTrusted;
                        dialogResult = true;
                    }

                    NSApplication.SharedApplication.StopModal();
                };
                NSApplication.SharedApplication.RunModalForWindow(window.Window);
            }

            // Ist nur true, wenn der User die Eingaben bestätigt hat
            if (dialogResult)
            {
                twoFactorCode = dialogTwoFactorCode;
                deviceIsTrusted = dialogMarkDeviceAsTrusted;
            }

            return dialogResult;
        }

        /// <summary>
        /// Appending a separator before GetDirectoryName makes the path count as a directory
        /// itself, so "/Users/x/data" becomes "/Users/x/data/" and yields "/Users/x/data". The two
        /// results are then compared ordinally, ignoring case.
        /// </summary>
        protected override bool IsSamePath(string path1, string path2)
        {
            Debug.Assert(path1 != null, "Pfadangabe #1 ist NULL");
            Debug.Assert(path2 != null, "Pfadangabe #2 ist NULL");

            string directoryName1 = Path.GetDirectoryName(path1 + Path.DirectorySeparatorChar);
            string directoryName2 = Path.GetDirectoryName(path2 + Path.DirectorySeparatorChar);
            bool isSamePath = directoryName1.Equals(directoryName2, StringComparison.OrdinalIgnoreCase);

            return isSamePath;
        }

        /// <summary>
        /// Returns true when the user picks Ok in the warning, meaning the caller should carry on
        /// despite the failed delete.
        /// </summary>
        protected override bool FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(string path, Exception exception)
        {
            return MessageDialogHandler.ShowAskAndHideDialog("Datei oder Verzeichnis '" + path + "' konnte nicht gelöscht werden. Trotzdem fortfahren?");
        }

        protected override void OnPendingImportDetectedInMedistarSpecialTreatment(string path)
        {
            MessageDialogHandler.ShowErrorDialog("Vorheriger Datensatz wurde noch nicht in Medistar importiert. Es kann kein neuer Abfruf der gewählten Datenbox(en) durchgeführt werden. Bitte importieren Sie zunächst die existierenden Daten.");
        }

        /// <summary>
        /// The base start-up runs first, and only then does the external trigger begin listening.
        /// </summary>
        protected override void OnStarted()
        {
            base.OnStarted();

            this.StartExternalTrigger();
        }

        /// <summary>
        /// The trigger is stopped before the base shutdown, so no trigger-started retrieval begins
        /// while the base class is shutting down.
        /// </summary>
        protected override void OnShuttingDown()
        {
            this.StopExternalTrigger();

            base.OnShuttingDown();
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// Salt for the key derivation and the 16-byte initialization vector; Crypt and Decrypt
        /// must use the same values to round-trip a password.
        /// </summary>
        private static byte[] additionalEntropy = new byte[11];
        private static byte[] initVector = new byte[16];
        private static readonly ILog Log = LogManager.GetLogger(typeof(StandalonePlugin));
        private const string cryptPassPhrase = "<crypt-passphrase>";
        private const int cryptKeySize = 128;
        /// <summary>
        /// Guard set while a configuration window is open; it is cleared only by that window's
        /// OnClose handler.
        /// </summary>
        private bool inConfiguration = false;
        /// <summary>
        /// Only messages whose first frame starts with this prefix are handled; the exact prefix
        /// alone means all Databoxes.
        /// </summary>
        private const string LocalTriggerEventNamePrefix = "fenlanex_iconnect_databox";
        private const int LocalTriggerShutdownTimeoutInMilliseconds = 10 * 1000;

        #endregion Private Fields

        #region Private Fields

        /// <summary>
        /// 0 means no trigger is being handled and 1 means one is running; it is changed only
        /// through Interlocked.CompareExchange and reset in a finally block.
        /// </summary>
        private volatile int externalTriggerIsLocked = 0;
        private CancellationTokenSource externalTriggerCancellationSource = null;
        private Task externalTrigger = null;

        #endregion Private Fields

        #region Protected Methods

        /// <summary>
        /// Must not be called twice without a StopExternalTrigger in between, as the asserts check.
        /// The task is created unstarted and then started, so it runs RunExternalTriggerHandler on
        /// the thread pool with the new token.
        /// </summary>
        protected void StartExternalTrigger()
        {
            Log.Info("Externer Trigger Databox wird initialisiert.");

            Debug.Assert(this.externalTriggerCancellationSource == null);
            Debug.Assert(this.externalTrigger == null);
            this.externalTriggerCancellationSource = new CancellationTokenSource();
            this.externalTrigger = new Task(() => this.RunExternalTriggerHandler(this.externalTriggerCancellationSource.Token));

            Log.Info("Externer Trigger Databox wird gestartet.");
            this.externalTrigger.Start();
        }

        protected void StopExternalTrigger()
        {
            Log.Info("Externer Trigger Databox wird gestoppt.");

            // Cancelling the token ends the wait loop in RunExternalTriggerHandler, which then
            // stops the poller and disposes the socket. The wait gives that up to 10 * 1000 ms,
            // i.e. ten seconds.
            this.externalTriggerCancellationSource?.Cancel();
            this.externalTrigger?.Wait(TimeSpan.FromMilliseconds(LocalTriggerShutdownTimeoutInMilliseconds));
            // Clearing both fields lets a later StartExternalTrigger pass its asserts.
            this.externalTrigger = null;
            this.externalTriggerCancellationSource = null;

            Log.Info("Externer Trigger Databox wurde gestoppt.");
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Runs for the plugin's whole lifetime on the background task. The NetMQ poller handles
        /// incoming messages on its own thread, while this thread only checks for cancellation
        /// every 50 ms. Any exception is logged and not rethrown, so the task ends normally.
        /// </summary>
        private void RunExternalTriggerHandler(CancellationToken cancellationToken)
        {
            try
            {
                using (SubscriberSocket localTriggerSocket = new SubscriberSocket())
                {
                    // The handler is an async lambda, so the poller thread goes on after the first
                    // await and another message can arrive while one is still being handled; the
                    // lock in OnReceiveReady covers that case.
                    localTriggerSocket.ReceiveReady += async (sender, args) =>
                    {
                        await this.OnReceiveReady(sender, args);
                    };
                    string connectionString = PluginInvoker.AppendClientHash("ipc://myIpcConnectionFor");
                    // Bindestriche und Unterstriche für die Subscriber-Verbindung entfernen
                    connectionString = connectionString.Replace("-", "").Replace("_", "");
                    localTriggerSocket.Connect(connectionString);
                    Log.Debug($"IPC Connection Databox gestartet: {connectionString}");

                    // An empty subscription accepts every topic, so filtering happens by the first
                    // frame in OnReceiveReady.
                    localTriggerSocket.Subscribe(string.Empty);

                    var poller = new NetMQPoller();
                    poller.Add(localTriggerSocket);
                    poller.RunAsync();

                    while (!cancellationToken.IsCancellationRequested)
                    {
                        System.Threading.Thread.Sleep(50);
                    }

                    // The poller is stopped before the using block disposes the socket it still
                    // polls.
                    poller.Stop();
                }
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim Behandeln des externen Triggers.", exception);
            }
        }

        /// <summary>
        /// Reads all frames of the message and takes the first as the trigger name. A matching
        /// trigger that arrives while another is still running is logged and dropped, not queued.
        /// </summary>
        private async Task OnReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            System.Collections.Generic.List<string> messageFrames = e.Socket.ReceiveMultipartStrings();
            string triggerName = messageFrames?.FirstOrDefault();
            if (triggerName?.StartsWith(LocalTriggerEventNamePrefix) == true)
            {
                // CompareExchange writes 1 only if the flag is 0 and returns the old value, so
                // exactly one caller sees 0 and gets the lock.
                if (Interlocked.CompareExchange(ref this.externalTriggerIsLocked, 1, 0) == 0)
                {
                    try
                    {
                        // Skips the retrieval if shutdown has already begun.
                        if (!this.externalTriggerCancellationSource.Token.IsCancellationRequested)
                        {
                            await this.HandleTheTrigger(triggerName);
                        }
                    }
                    catch (OperationCanceledException exception)
                    {
                        Log.Error("Externer Trigger abgebrochen.", exception);
                    }
                    finally
                    {
                        this.externalTriggerIsLocked = 0;
                    }
                }
                else
                {
                    Log.Debug($"Anderer externer Trigger wird zur Zeit abgearbeitet. Externer Trigger '{triggerName}' wird daher ignoriert.");
                }
            }
        }

        /// <summary>
        /// The exact prefix retrieves all servers from GetServersForRetrieval. Otherwise the rest
        /// of the name, minus one leading underscore, is the Databox name. For example,
        /// "fenlanex_iconnect_databoxBox1" and "fenlanex_iconnect_databox_Box1" both select "Box1".
        /// </summary>
        private async Task HandleTheTrigger(string triggerName)
        {
            if (triggerName == LocalTriggerEventNamePrefix)
            {
                Log.Debug($"Externer Trigger '{triggerName}' wird ausgelöst.");

                await this.RetrieveDataBoxMessagesAsync(this.GetServersForRetrieval());
            }
            else
            {
                string databoxName = triggerName.Substring(LocalTriggerEventNamePrefix.Length);
                if (databoxName.StartsWith("_"))
                {
                    databoxName = databoxName.Substring(1);
                }

                Log.Debug($"Externer Trigger empfangen für {databoxName}");

                DataBoxServer[] allActiveDataboxes = this.GetServersForRetrieval();
                // The name must match exactly, including case. When no active Databox has it, an
                // error is logged and nothing is retrieved.
                DataBoxServer databoxForRetrieval = allActiveDataboxes.FirstOrDefault(d => d.Name.Equals(databoxName));
                if (databoxForRetrieval != null)
                {
                    Log.Debug($"Externer Trigger für '{databoxName}' wird ausgelöst.");

                    await this.RetrieveDataBoxMessagesAsync(new DataBoxServer[] { databoxForRetrieval });
                }
                else
                {
                    Log.Error($"Datenbox für externen Trigger ist nicht vorhanden... '{databoxName}'");
                }
            }
        }

        #endregion Private Methods
    }
}
