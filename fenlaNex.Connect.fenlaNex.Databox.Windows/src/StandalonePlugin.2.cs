/*
 * Windows side of a standalone Databox plugin. It supplies device identity, the configuration
 * dialog, password encryption through the Windows data protection API, path comparison and the
 * user prompts the base class calls. It also runs a set of background "external trigger" tasks.
 * OnStarted builds and starts one task per named system event. OnShuttingDown cancels them and
 * waits for them to end. When another process signals an event, the matching task runs a Databox
 * retrieval, and a static flag lets only one retrieval run at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone
{
    /// <summary>
    /// Exported through MEF as an IStandalonePlugin. All device identification properties below
    /// just read the DeviceIdentification singleton, so each call reflects that object's current
    /// values.
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : BL.Standalone.StandalonePlugin
    {
        /*********************************************************************
         * Properties - Geräteidentifikation
         *********************************************************************/
        protected override string DeviceKey { get { return DeviceIdentification.Instance.DeviceKey; } }

        protected override string OperatingSystem { get { return DeviceIdentification.Instance.OperatingSystem; } }

        protected override string OperatingSystemVersion { get { return DeviceIdentification.Instance.OperatingSystemVersion; } }

        protected override string DeviceModel { get { return DeviceIdentification.Instance.DeviceModel; } }

        protected override string DeviceName { get { return DeviceIdentification.Instance.DeviceName; } }


        /*********************************************************************
         * Methods / Konfiguration
         *********************************************************************/
        public override bool ShowConfigureDialog()
        {
            using (ConfigurationForm form = new ConfigurationForm())
            {
                // The dialog edits the handed-in connection list, and the result is read back
                // after the dialog closes.
                form.Connections = Servers; // Konfiguration hereinreichen
                
                // Funktionalität für den "Databoxen auflösen"-Button hinzufügen
                form.ResovleDataBoxesForServerAsync = async server =>
                {
                    // Sicherstellen, dass die im Konfigurationsdialog hinterlegte Server-Konfiguration
                    // funktioniert. Andernfalls abbrechen (Zurück in den Dialog).
                    if (server == null || string.IsNullOrWhiteSpace(server.ServerAddress) ||
                        !Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out var serverUri))
                    { // URL für den Datenbox-Abruf ist nicht vorhanden!
                        // The exception ends the resolve action before any server is contacted.
                        // For example, a relative address such as "databox/api" fails the
                        // absolute-URI check.
                        throw new ArgumentException("Die angegebene Server-Adresse ist ungültig.");
                    }
                    
                    return await this.GetDataboxesFromServerAsync(server);
                };

                // The dialog result is ignored: whether the user confirms or cancels,
                // form.Connections is written back and the method returns true.
                form.ShowDialog();
                Servers = form.Connections;    // gespeicherte Konfiguration zurück übernehmen
                return true;
            }
        }

        protected override string Crypt(string password)
        {
            try
            {
                // UTF-16 bytes are used here, so Decrypt must decode with Encoding.Unicode as
                // well.
                byte[] PasswordInUnicode = Encoding.Unicode.GetBytes(password);

                // CurrentUser scope means only the same Windows user account can unprotect the
                // result. The same additionalEntropy must be passed on both sides.
                byte[] encryptedPassword = ProtectedData.Protect(PasswordInUnicode, additionalEntropy, DataProtectionScope.CurrentUser);

                // Produces uppercase hex with two characters per byte; for example, bytes
                // 0x0A,0xFF become "0AFF". Decrypt parses exactly this format.
                return BitConverter.ToString(encryptedPassword).Replace("-", "");
            }
            catch
            {
                // Any failure yields an empty string instead of an exception, so callers cannot
                // tell a failure from an empty input by the return value alone.
                return "";
            }
        }

        protected override string Decrypt(string cryptedPassword)
        {
            try
            {
                // Reverses the hex encoding from Crypt by reading two characters per byte. An
                // odd-length string makes the last Substring throw, which the catch turns into "".
                int numberChars = cryptedPassword.Length;
                byte[] bytes = new byte[numberChars / 2];
                for (int i = 0; i < numberChars; i += 2)
                    bytes[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);

                // Fails, and falls into the catch, if the data was protected by another Windows
                // user or with different entropy.
                byte[] PasswordInUnicode = ProtectedData.Unprotect(bytes, additionalEntropy, DataProtectionScope.CurrentUser);

                return Encoding.Unicode.GetString(PasswordInUnicode);
            }
            catch
            {
                return "";
            }
        }

        /*********************************************************************
         * Methods / FileSystem
         *********************************************************************/
        protected override bool IsSamePath(string path1, string path2)
        {
            Debug.Assert(path1 != null, "Pfadangabe #1 ist NULL");
            Debug.Assert(path2 != null, "Pfadangabe #2 ist NULL");

            // Verzeichnisname aus Pfad herausnehmen
            string directoryName1 = Path.GetDirectoryName(path1 + Path.DirectorySeparatorChar); // "test.txt" => "test.txt/"
            // Appending a separator before GetDirectoryName normalises a trailing separator away:
            // "C:\Data" becomes "C:\Data\" and then "C:\Data", and "c:\data\" ends up as
            // "c:\data". The ordinal, case-insensitive comparison then treats these as equal.
            string directoryName2 = Path.GetDirectoryName(path2 + Path.DirectorySeparatorChar);

            // Directory-Namen auf übereinstimmung vergleichen
            return directoryName1.Equals(directoryName2, StringComparison.OrdinalIgnoreCase);
        }

        protected override bool FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(string path, Exception exception)
        {
            // Returns true only if the user picks Yes, which lets the caller continue despite the
            // failed delete.
            return MessageBox.Show($"Datei oder Verzeichnis '{path}' konnte nicht gelöscht werden. Trotzdem fortfahren?", null, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /*********************************************************************
         * Methods / Dialoge und Interaktion
         *********************************************************************/
        protected override bool AskUserForUsernameAndPasswordForServer(DataBoxServer server , out string username, out string password, out bool storePersistent)
        {
            bool dialogResult = false;

            // Out parameters must be assigned on every path, so they get defaults first; a
            // cancelled dialog leaves username and password empty.
            username = "";
            password = "";
            storePersistent = true;

            // Out parameters cannot be used inside the lambda below, so the dialog works on these
            // local copies, which are copied back after it closes.
            var dialogUsername = server.Username;
            var dialogPassword = server.Password;

            var dialogStorePersistent = storePersistent;
            
            // The form is shown on the main thread because this method can be reached from trigger
            // tasks running on worker threads. The code after this call reads the lambda's
            // results, so it relies on the invoke returning only after the dialog has closed.
            PluginInvoker.InvokeOnMainThread(() =>
            {
                using (EnterUsernameAndPasswordForm form = new EnterUsernameAndPasswordForm())
                {
                    form.Username = dialogUsername;
                    form.Password = dialogPassword;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        dialogUsername = form.Username;
                        dialogPassword = form.Password;
                        dialogResult = true;
                    }
                    else
                    {
                        dialogResult = false;
                    }
                }
            });

            if (dialogResult==true)
            { // Anmeldeinformationen in den Aufrufparamteren ablegen
                username = dialogUsername;
                password = dialogPassword;
                // The dialog never changes this flag, so a confirmed prompt always reports
                // storePersistent as true.
                storePersistent = dialogStorePersistent;
            }

            return dialogResult;
        }

        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            twoFactorCode = string.Empty;
            markDeviceAsTrusted = false;

            // Unlike the credentials prompt, this form is shown on the calling thread without
            // going through PluginInvoker.
            using (TwoFactorForm form = new TwoFactorForm())
            {
                // On cancel, the defaults set above (empty code, device not trusted) are what the
                // caller receives.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    twoFactorCode = form.TwoFactorCode;
                    markDeviceAsTrusted = form.MarkDeviceAsTrusted;
                    return true;
                }

                return false;
            }
        }

        protected override void OnPendingImportDetectedInMedistarSpecialTreatment(string path)
        {
            MessageBox.Show("Vorheriger Datensatz wurde noch nicht in Medistar importiert. Es kann kein neuer Abfruf der gewählten Datenbox(en) durchgeführt werden. Bitte importieren Sie zunächst die existierenden Daten.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /*********************************************************************
         * Externe Trigger
         *********************************************************************/
        public const string LocalTriggerDataboxEventNamePrefix = @"fenlanex_connect_databox";
        /// <summary>
        /// A polling interval, not a deadline: each trigger task wakes this often to check for
        /// cancellation.
        /// </summary>
        public const int LocalTriggerDataboxWaitTimeoutInMilliseconds = 20;
        /// <summary>
        /// The upper bound StopExternalTrigger waits for the trigger tasks; tasks still running
        /// after 10 seconds are no longer waited for.
        /// </summary>
        public const int LocalTriggerDataboxShutdownTimeoutInMilliseconds = 1000 * 10;

        /// <summary>
        /// Shared by every trigger task created in one start cycle; cancelling it ends all of their
        /// wait loops.
        /// </summary>
        private CancellationTokenSource externalTriggerCancellationSource = null;
        private Task[] externalTrigger = null;

        protected virtual void _Trace(string text) { Trace.WriteLine($"[{Assembly.GetExecutingAssembly().GetName().Name}] {text}"); }

        protected override void OnStarted()
        {
            // The base start-up runs first, so the server configuration is in place before
            // GetServersForRetrieval is used to build the triggers.
            base.OnStarted();
            this.StartExternalTrigger();
        }

        protected override void OnShuttingDown()
        {
            // Triggers are stopped before the base shutdown, so no retrieval is started while the
            // base class is tearing down.
            StopExternalTrigger();
            base.OnShuttingDown();
        }

        protected virtual void StartExternalTrigger()
        {
            _Trace("Externe Trigger werden initialisiert.");

            // Start and stop must alternate; a second start without a stop in between would trip
            // these asserts.
            Debug.Assert(externalTriggerCancellationSource == null);
            Debug.Assert(externalTrigger == null);

            // Trigger vorbereiten
            externalTriggerCancellationSource = new CancellationTokenSource();
            // The token source has to exist before this call, because the per-server tasks are
            // created with its token.
            externalTrigger = this.GetTriggerTasksForDataboxes(externalTriggerCancellationSource.Token);

            // Trigger starten
            _Trace("Externe Trigger werden gestartet.");

            // The tasks are created unstarted with new Task, so nothing runs until Start is called
            // here.
            foreach (var t in externalTrigger)
                t.Start();
        }

        protected virtual void StopExternalTrigger()
        {
            _Trace("Externe Trigger werden gestoppt.");

            // Trigger (sofern noch nicht geschehen) beenden
            externalTriggerCancellationSource?.Cancel();

            // warten bis die Trigger sich beendet haben
            Task.WaitAll(externalTrigger, TimeSpan.FromMilliseconds(StandalonePlugin.LocalTriggerDataboxShutdownTimeoutInMilliseconds));

            // Clearing both fields restores the state that StartExternalTrigger asserts, so the
            // triggers can be started again.
            externalTrigger = null;
            externalTriggerCancellationSource = null;

            _Trace("Externe Trigger wurden gestoppt.");
        }


        protected virtual Task[] GetTriggerTasksForDataboxes(CancellationToken cancellationToken)
        {
            List<Task> newExternalTrigger = new List<Task>(); // neu anzulegende externe Trigger (lokal vorbereiten)
            var servers = base.GetServersForRetrieval();
            // With no servers configured, an empty array is returned and no events are created at
            // all. With n servers there are n+1 tasks: one for all Databoxes plus one per server.
            if (servers.Length != 0)
            {
                // A null server selects the shared event name, and a retrieval over all servers
                // when that event fires.
                newExternalTrigger.Add(this.PrepareExternalTriggerTask(null, cancellationToken));  // Externer Trigger auf die interne Abholung aller Dateien

                foreach (var server in servers)
                { // einen Trigger pro DataBox-Server anlegen (externer Trigger für die Abholung vom jeweiligen Server/Share)
                    newExternalTrigger.Add(this.PrepareExternalTriggerTask(server, externalTriggerCancellationSource.Token));
                }
            }
            return newExternalTrigger.ToArray();
        }

        protected virtual Task PrepareExternalTriggerTask(BL.Standalone.Configuration.DataBoxServer server, CancellationToken cancellationToken)
        {
            // Namen für den Trigger zusammenstellen
            string escapedName;
            if (server == null)
            { // gesamtes Datenbox-System
                // With no server, the name is just the prefix; a server named "Lab\A" gives
                // "fenlanex_connect_databox_Lab_A".
                escapedName = LocalTriggerDataboxEventNamePrefix;
            }
            else
            { // individuelle Datenboxen pro Server
                escapedName = @"fenlanex_connect_databox_" + server.Name;
            }
            // Replacing backslashes keeps "Local\" as the only backslash in the kernel object name
            // built in RunExternalTriggerHandler.
            escapedName = escapedName.Replace('\\', '_');   // '\'-Zeichen im Namen verbieten

            _Trace($"Externer Trigger '{escapedName}' zum Datenbox-Abruf {(server == null ? @"allen Datenboxen" : @"der Datenbox '" + server.Name + @"'")} wird angelegt.");
            // The escaped name and server are captured by the closure, and the task is returned
            // unstarted.
            return new Task(() => this.RunExternalTriggerHandler(escapedName, server, cancellationToken));
        }

        protected virtual void RunExternalTriggerHandler(string name, BL.Standalone.Configuration.DataBoxServer server, CancellationToken cancellationToken)
        {
            _Trace($"Externer Trigger '{name}' wird gestartet.");

            // für den Trigger eine EventWaitHandle anlegen, die von Instanzen mit verschiedenen Sitzungen und einschränkten Benutzerrechten verwendet werden kann
            EventWaitHandle externalTriggerHandle;
            bool createdNew;
            // The "Local\" prefix puts the event in the session namespace. AutoReset means each
            // Set releases one wait and clears the signal.
            externalTriggerHandle = new EventWaitHandle(false, EventResetMode.AutoReset, @"Local\" + name, out createdNew);
            try
            {   // Ist der Trigger vorhanden?
                // If the event already existed, another process or instance has created it. This
                // task then stops watching, and the finally block still disposes the handle.
                if (!createdNew)
                {   // ...nein: ggf existiert nochmal ein externer Trigger -> Eine Exception sollte hier nicht fliegen (auch wenn wir die Meldung nicht sehen)
                    _Trace($"Externer Trigger '{name}' existiert bereits! Externer Trigger wird nicht weiter überwacht.");
                    return;
                }

                // Trigger läuft noch?
                while (!cancellationToken.IsCancellationRequested)
                {   // ...ja:
                    // Auf den Trigger warten (dabei cancellationToken nicht vergessen; Zeitüberschreitung bei Abbruch); 
                    if (externalTriggerHandle.WaitOne(TimeSpan.FromMilliseconds(StandalonePlugin.LocalTriggerDataboxWaitTimeoutInMilliseconds)))
                    {   // Der Trigger wurde ausgelöst (Trigger ist standardmäßig ein AutoResetEvent und wird bei 'WaitOne' automatisch zurückgesetzt)

                        // prüfen, ob die Triggeraufarbeitung gerade nicht läuft und die Aktion blockiert
                        // andernfalls 'if' aufbrechen und direkt mit 'WaitOne' weiter machen
                        if ((Interlocked.Exchange(ref externalTriggerIsLocked,1)==0))
                        {   // Diesese Trigger konnte eine exklusive Sperre anfordern
                            try
                            {
                                if (!cancellationToken.IsCancellationRequested)
                                {   // Datenbox-Abruf ausführen (bis dahin den Trigger neu nicht bearbeiten!)
                                    _Trace($"Externer Trigger '{name}' ausgelöst.");

                                    // A per-server trigger retrieves only its own server. The
                                    // shared trigger re-reads the server list at the moment it
                                    // fires.
                                    var task = this.RetrieveDataBoxMessagesAsync(server!=null?new BL.Standalone.Configuration.DataBoxServer[1] { server }:this.GetServersForRetrieval());
                                    // Blocking here keeps the lock held until the retrieval is
                                    // finished. Any failure comes out of WaitAll as an
                                    // AggregateException and is caught below.
                                    Task.WaitAll(task); // noch nicht zurückkehren, bis die Datenbox-Abfrage fertig ist.
                                }
                            }
                            catch (Exception exception)
                            {
                                // The exception is only traced, so the loop keeps waiting for the
                                // next signal.
                                _Trace($"Datenbox-Abruf über externen Trigger '{name}' fehlgeschlagen: {exception}");
                            }
                            finally
                            {
                                // Released in finally so that a failed retrieval cannot leave
                                // every trigger locked out.
                                Interlocked.Exchange(ref externalTriggerIsLocked, 0);
                            }
                        }
                        else
                        {   // Sperre für diesen Trigger konnte nicht abgerufen werden; Ein anderer zeitgleicher Trigger ist bereits aktiv
                            // Trigger wird daher verworfen
                            _Trace($"Anderer externer Trigger wird zur Zeit abgearbeitet. Externer Trigger '{name}' wird daher ignoriert.");
                        }
                    }
                }
                _Trace($"Externer Trigger '{name}' beendet.");
            }
            finally
            {
                // Disposing the handle releases this process's reference to the named event.
                externalTriggerHandle?.Dispose();
            }
        }

        private static byte[] additionalEntropy = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B };
        /// <summary>
        /// Static, so the single-retrieval rule covers all trigger tasks of all plugin instances in
        /// the process. A value of 1 means a triggered retrieval is running, and a signal arriving
        /// meanwhile is dropped, not queued.
        /// </summary>
        private static volatile int externalTriggerIsLocked = 0;
    }
}
