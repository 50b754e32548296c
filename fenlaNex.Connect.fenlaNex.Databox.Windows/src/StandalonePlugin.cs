using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone
{
    /// <summary>
    /// Implementiert ein Plugin für das Connect-Framework ohne Integration in Medistar GM. Dieses Plugin ist dafür
    /// gedacht, in Medistar-Installationen genutzt werden zu können, wo die Connect-Datenbox.Medistar
    /// noch nicht verfügbar ist (managed Web-Server mit Zertifikatsproblematik). 
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin:
        BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// Definiert den Präfix für die Namen der externen Trigger, mit denen währen der Laufzeit ein Datenbox-Abruf 
        /// angestoßen werden kann. 
        /// </summary>
        public const string LocalTriggerDataboxEventNamePrefix = "fenlanex_connect_databox";

        /// <summary>
        /// Definiert eine Zeitspanne (Timeout) in Millisekunden, die pro Datenbox auf externe Trigger gewartet wird. 
        /// Ein kleiner Wert sorgt für eine quick reaktion auf eintreffende Trigger und erlaubt dafür eine schnelle
        /// Beendung des Instanz zum Gemeinschafts-Server.
        /// </summary>
        public const int LocalTriggerDataboxWaitTimeoutInMilliseconds = 20;

        /// <summary>
        /// Definiert einen Timeout, in dem alle Datenbox-Threads auf eine Aufforderung zum Beenden reagiert haben
        /// müssen. Wird dieser Timeout überschritten, können sie Threads nicht beendet werden, auch wenn sie die Stopp-
        /// Aufforderung erhalten haben. Dies beeinflusst nicht zwingend, ob eine vorher gestartete Datenbox-Verarbeitung
        /// beendet wird. Das serverseitige Datum beim Gemeinschafts-Server ist aber davon betroffen.
        /// </summary>
        public const int LocalTriggerDataboxShutdownTimeoutInMilliseconds = 10 * 1000;

        /// <summary>
        /// Definiert die Zusicherung von Vertraulichkeit für die zu gericht verteilten Daten. Diese Daten werden 
        /// in verschlüsselter Form vorgehalten.
        /// </summary>
        static byte[] additionalEntropy = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Definiert das CancellationToken, über welches die externen Trigger informiert werden, wenn sie beendet
        /// werden müssen.
        /// </summary>
        private CancellationTokenSource externalTriggerCancellationSource;

        /// <summary>
        /// Übergibt die Tasks, die dauerhaft auf externe Trigger verwaltet. Wird mit <see cref="StartExternalTrigger"/>
        /// vorbereitet und gestartet. Das Beenden der Tasks wird mit <see cref="StopExternalTrigger"/> durchgeführt.
        /// </summary>
        private Task[] externalTrigger;

        /// <summary>
        /// Definiert, ob der aktuelle Trigger gerade abgearbeitet wird. Da jeder Task separat Trigger zum anstoß des
        /// Datenbox-Abrufs senden kann, ist es möglich, dass mehrere Tasks hier Trigger enthalten. In diesem Fall
        /// wird verhindert, dass mehrere Datenbox-Abrufe parallel durchgeführt werden, in dem jeder Task nur auf
        /// die Sperre zugreift, wenn 'externalTriggerIsLocked' auf 0 steht. Die Sperre wird für das Setzen auf 1
        /// gesperrt und nach Beendigung des Datenbox-Abrufs wieder auf 0 gesetzt.
        /// </summary>
        static volatile int externalTriggerIsLocked = 0;

        /// <summary>
        /// Gibt den eindeutigen Schlüssel des Geräte an, auf dem die Datenbox gestartet wurde. Der Schlüssel bleibt 
        /// so lange konstant, wie die Windows-Installation nicht irreparabel geändert wurde.
        /// </summary>
        protected override string DeviceKey { get { return Core.Forms.DeviceIdentification.Instance.DeviceKey; } }

        /// <summary>
        /// Gibt das Betriebssystem an, auf dem die Datenbox gestartet wurden.
        /// </summary>
        protected override string OperatingSystem { get { return Core.Forms.DeviceIdentification.Instance.OperatingSystem; } }

        /// <summary>
        /// Gibt die Version (Major.Minor.Build.Revision) des Betriebssystems an, auf dem die Datenbox gestartet wurden.
        /// </summary>
        protected override string OperatingSystemVersion { get { return Core.Forms.DeviceIdentification.Instance.OperatingSystemVersion; } }

        /// <summary>
        /// Gibt den originalen Gerätenamen an, auf dem die Datenbox gestartet wurde.
        /// </summary>
        protected override string DeviceModel { get { return Core.Forms.DeviceIdentification.Instance.DeviceModel; } }

        /// <summary>
        /// Gibt einen lesbaren Gerätenamen an, auf dem die Datenbox gestartet wurde.
        /// </summary>
        protected override string DeviceName { get { return Core.Forms.DeviceIdentification.Instance.DeviceName; } }

        /// <summary>
        /// Führt den Dialog für die Konfiguration der Datenboxen im KIS durch.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            using (var dialog = new ConfigurationForm() { Connections = Servers })
            {
                dialog.ResovleDataBoxesForServerAsync = async (server) =>
                {
                    var uri = null as Uri;
                    // Only absolute URIs pass. A value like "server/path" is rejected before any
                    // request is made.
                    if ((server == null) || (String.IsNullOrWhiteSpace(server.ServerAddress)) || (Uri.TryCreate(server.ServerAddress, UriKind.Absolute, out uri) == false))
                        throw new ArgumentException("Die angegebene Server-Adresse ist ungültig.");
                    return await GetDataboxesFromServerAsync(server);
                };
                dialog.ShowDialog();
                // The connections are taken from the dialog whatever the dialog returned, and the
                // method always reports true.
                Servers = dialog.Connections;
                return true;
            }
        }

        /// <summary>
        /// Verschlüsselt die übergebenen Daten, so dass mit <see cref="Decrypt(string)"/> wieder der Nartext abgerufen werden kann. Die
        /// Verschlüsselung erfolgt mit Windows DPAPI. Verschlüsselte Nutzerdaten der Datenbox können also nur auf dem gleichen Rechner mit
        /// dem gleichen Nutzer wieder abgerufen werden. Wird die Datenbox unter einem anderen Benutzer oder auf einem anderem Gerät gestartet,
        /// ist eine neue Eingabe der Login-Daten notwendig.
        /// </summary>
        protected override string Crypt(string password)
        {
            try
            {
                // DataProtectionScope.CurrentUser ties the result to this Windows user. Decrypt
                // must pass the same entropy and scope, or Unprotect fails.
                var protectedPasswordBytes = ProtectedData.Protect(Encoding.Unicode.GetBytes(password), additionalEntropy, DataProtectionScope.CurrentUser);
                // The bytes are written as hex without dashes, two characters per byte. For
                // example, 0x0A 0xFF gives "0AFF". Decrypt relies on this format.
                return BitConverter.ToString(protectedPasswordBytes).Replace("-", "");
            }
            catch
            {
                // Any failure, including a null password, yields "". Callers cannot tell this
                // apart from an empty password.
                return "";
            }
        }

        /// <summary>
        /// Entschlüsselt die übergebenen Daten. Näheres zur Entschlüsselung siehe <see cref="Crypt(string)"/>.
        /// </summary>
        protected override string Decrypt(string cryptedPassword)
        {
            try
            {
                var length = cryptedPassword.Length;
                // Each pair of hex characters becomes one byte. An odd length such as "0AF" makes
                // Substring throw on the last character, so the result is "".
                var bytesOfCryptedPassword = new byte[length / 2];
                for (var i = 0; i < length; i += 2)
                    bytesOfCryptedPassword[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);
                // Data protected by another user or on another machine fails here, and the method
                // returns "".
                var unprotectedPasswordBytes = ProtectedData.Unprotect(bytesOfCryptedPassword, additionalEntropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(unprotectedPasswordBytes);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Prüft nach, ob zwei Pfade übereinstimmen (Absolute Pfade werden verglichen). 
        /// </summary>
        protected override bool IsSamePath(string path1, string path2)
        {
            // Appending a separator makes GetDirectoryName return the path itself rather than its
            // parent. For example, "C:\Data" becomes "C:\Data\", which gives back "C:\Data". The
            // comparison then ignores case.
            var directory1 = Path.GetDirectoryName(path1 + Path.DirectorySeparatorChar);
            var directory2 = Path.GetDirectoryName(path2 + Path.DirectorySeparatorChar);
            return directory1.Equals(directory2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fragt den Nutzer, ob bei einem Fehler beim Löschen trotzdem eine Datei oder ein Verzeichnis fortgefahren werden soll.
        /// Wenn nicht alle existierenden Dateien bzw. Verzeichnissen gelöscht werden können, wird der weitere Datenbox-Workflow
        /// abgebrochen. Solange auf Windows der Pfad noch von einer Datenbox-Instanz verwendet wird, können die Pfade aber nicht
        /// gelöscht werden.
        /// </summary>
        protected override bool FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(string path, Exception exception)
        {
            // Only Yes continues. No returns false, which cancels the further workflow.
            return (MessageBox.Show(
                $"Datei oder Verzeichnis '{path}' konnte nicht gelöscht werden. Trotzdem fortfahren?", null, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes);
        }

        /// <summary>
        /// Fordert den Nutzer auf, mit Username und Password die Zugangsdaten zum Gemeinschafts-Server zu übergeben.
        /// Solange die Datenbox nicht im Ganzen abgebrochen wird, wird sofern ein Serverwechsel eintritt, der Nutzer 
        /// erneut zur Eingabe der Authentifizierungsinformationen gebeten.
        /// </summary>
        protected override bool AskUserForUsernameAndPasswordForServer(
            DataBoxServer server, out string username, out string password, out bool storePersistent)
        {
            var dialogResult = false;
            username = "";
            password = "";
            // storePersistent is never changed by the dialog. After OK it is always true.
            storePersistent = true;
            var dialogUsername = server.Username;
            var dialogPassword = server.Password;
            var dialogStorePersistent = storePersistent;
            // The dialog has to run on the main thread, while this method may be called from a
            // trigger task. Out parameters cannot be captured in a lambda, so locals carry the
            // values across.
            PluginInvoker.InvokeOnMainThread(() =>
            {
                using (var dialog = new EnterUsernameAndPasswordForm())
                {
                    dialog.Username = dialogUsername;
                    dialog.Password = dialogPassword;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dialogUsername = dialog.Username;
                        dialogPassword = dialog.Password;
                        dialogResult = true;
                    }
                    else
                        dialogResult = false;
                }
            });
            // On cancel the out values stay empty and false is returned.
            if (dialogResult)
            {
                username = dialogUsername;
                password = dialogPassword;
                storePersistent = dialogStorePersistent;
            }
            return dialogResult;
        }

        /// <summary>
        /// Fordert den Nutzer auf, einen Two-Factor-Login-Code anzugeben.
        /// </summary>
        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            twoFactorCode = string.Empty;
            markDeviceAsTrusted = false;
            using (var dialog = new TwoFactorForm())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    twoFactorCode = dialog.TwoFactorCode;
                    markDeviceAsTrusted = dialog.MarkDeviceAsTrusted;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Informiert den Nutzer, wenn zuvor importierte Daten noch nicht mit Medistar abgeglichen wurden. In diesem
        /// Fall kann kein neuer Datenbox-Import-Durchgang gestartet werden.
        /// </summary>
        protected override void OnPendingImportDetectedInMedistarSpecialTreatment(string path)
        {
            MessageBox.Show(
                "Vorheriger Datensatz wurde noch nicht in Medistar importiert. Es kann kein " +
                "neuer Abfruf der gewählten Datenbox(en) durchgeführt werden. " +
                "Bitte importieren Sie zunächst die existierenden Daten.", null, 
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Fügt der übergebenen Textausgabe zum Debuggen einen Präfix hinzu, der das aufrufende Plugin angibt.
        /// </summary>
        protected virtual void _Trace(string text) => System.Diagnostics.Trace.WriteLine($"[{System.Reflection.Assembly.GetExecutingAssembly().GetName().Name}] {text}");

        /// <summary>
        /// Überschreibt für diese Variante des Plugins <see cref="CustomBLPlugin.OnStarted"/>, um den Start der externen
        /// Trigger anzustoßen.
        /// </summary>
        protected override void OnStarted()
        {
            base.OnStarted();
            // The triggers are started only after the base start has completed.
            StartExternalTrigger();
        }

        /// <summary>
        /// Überschreibt für diese Variante des Plugins <see cref="CustomBLPlugin.OnShuttingDown"/>, um das Beenden der
        /// externen Trigger anzustoßen.
        /// </summary>
        protected override void OnShuttingDown()
        {
            // The triggers are stopped before the base shutdown, so no new trigger-started fetch
            // begins once shutdown is under way.
            StopExternalTrigger();
            base.OnShuttingDown();
        }

        /// <summary>
        /// Startet ein externe Trigger, mit denen zur Laufzeit der Anstoß eines Datenbox-Abrufs angestoßen werden kann.
        /// Dafür sind wird für jede Datenbox ein separat Event-Trigger angelegt, der mit
        /// <see cref="PrepareExternalTriggerTask(DataBoxServer, CancellationToken)"/> angelegt wird. Die Trigger und
        /// deren Reaktion werden dann in einem separaten Task ausgeführt.
        /// </summary>
        protected virtual void StartExternalTrigger()
        {
            _Trace("Externe Trigger werden initialisiert.");
            externalTriggerCancellationSource = new CancellationTokenSource();
            externalTrigger = GetTriggerTasksForDataboxes(externalTriggerCancellationSource.Token);
            _Trace("Externe Trigger werden gestartet.");
            foreach (var trigger in externalTrigger)
                trigger.Start();
        }

        /// <summary>
        /// Beendet die externen Trigger, die mit <see cref="StartExternalTrigger"/> gestartet wurden.
        /// </summary>
        protected virtual void StopExternalTrigger()
        {
            _Trace("Externe Trigger werden gestoppt.");
            // Cancel first, so each loop leaves after its current wait or fetch.
            externalTriggerCancellationSource?.Cancel();
            // This waits at most 10 s. A fetch still running after that is not aborted, and the
            // fields are cleared anyway.
            Task.WaitAll(externalTrigger, TimeSpan.FromMilliseconds(LocalTriggerDataboxShutdownTimeoutInMilliseconds));
            externalTrigger = null;
            externalTriggerCancellationSource = null;
            _Trace("Externe Trigger wurden gestoppt.");
        }

        /// <summary>
        /// Übergibt die Tasks zur Verwaltung der externen Trigger.
        /// </summary>
        protected virtual Task[] GetTriggerTasksForDataboxes(CancellationToken cancellationToken)
        {
            var result = new List<Task>();
            var servers = GetServersForRetrieval();
            if (servers.Length > 0)
            {
                // The task with a null server fetches every server. It and the per-server tasks
                // are only created when at least one server exists. With zero servers the array is
                // empty and nothing is started.
                result.Add(PrepareExternalTriggerTask(null, cancellationToken));
                foreach (var server in servers)
                    result.Add(PrepareExternalTriggerTask(server, externalTriggerCancellationSource.Token));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Bereitet einen Task zur Verarbeitung der Trigger für eine Datenbox vor.
        /// </summary>
        protected virtual Task PrepareExternalTriggerTask(DataBoxServer server, CancellationToken cancellationToken)
        {
            var escapedName = null as string;
            if (server == null)
                escapedName = PluginInvoker.AppendClientHash(LocalTriggerDataboxEventNamePrefix);
            else
                escapedName = PluginInvoker.AppendClientHash(LocalTriggerDataboxEventNamePrefix, server.Name);
            // In kernel object names a backslash separates the namespace, so it cannot stay inside
            // the name.
            escapedName = escapedName.Replace('\\', '_');
            
            _Trace($"Externer Trigger '{escapedName}' zum Datenbox-Abruf {(server == null ? "allen Datenboxen" : $"der Datenbox '{server.Name}'")} wird angelegt.");
            // The task is created unstarted. StartExternalTrigger starts it only after all tasks
            // have been prepared.
            return new Task(() => RunExternalTriggerHandler(escapedName, server, cancellationToken));
        }

        /// <summary>
        /// Behandelt die externen Trigger zur Auslösung des Datenbox-Abrufs für die angegebene Datenbox.
        /// </summary>
        protected virtual void RunExternalTriggerHandler(string name, DataBoxServer server, CancellationToken cancellationToken)
        {
            _Trace($"Externer Trigger '{name}' wird gestartet.");
            // "Local\" puts the event in the current session's namespace, so only programs in the
            // same session can signal it. With AutoReset, one signal releases one wait and then
            // resets the event.
            using (var handle = new global::fenlaNex.Connect.Core.Utilities.ExternalTriggerHandle(name, out var created))
            {
                // If another handle already created this named event, this task returns at once
                // and never watches the trigger. Signals then go to the existing owner. Two
                // servers that map to the same name also end up with only one watcher.
                if (!created)
                {
                    _Trace($"Externer Trigger '{name}' existiert bereits! Externer Trigger wird nicht weiter überwacht.");
                    return;
                }
                do
                {
                    // The short wait of 20 ms lets the loop check the cancellation token about
                    // every 20 ms. Shutdown then only has to wait for a fetch that is already
                    // running.
                    if (handle.WaitOne(TimeSpan.FromMilliseconds(LocalTriggerDataboxWaitTimeoutInMilliseconds)))
                    {
                        // Interlocked.Exchange sets the flag to 1 and returns the old value, so
                        // only the task that saw 0 runs a fetch. A trigger that arrives while
                        // another fetch is running is logged and dropped, not queued, because the
                        // auto-reset event has already been consumed.
                        if (Interlocked.Exchange(ref externalTriggerIsLocked, 1) == 0)
                        {
                            try
                            {
                                // Checked after taking the flag, so a trigger that arrives during
                                // shutdown does not start a new fetch.
                                if (!cancellationToken.IsCancellationRequested)
                                {
                                    _Trace($"Externer Trigger '{name}' ausgelöst.");
                                    // For the all-servers trigger the server list is read again at
                                    // trigger time. Per-server triggers exist only for the servers
                                    // known when the triggers were started.
                                    var task = RetrieveDataBoxMessagesAsync(server == null ? GetServersForRetrieval() : new[] { server });
                                    // This blocks the handler thread until the fetch finishes, so
                                    // the flag stays set for the whole fetch.
                                    Task.WaitAll(task);
                                }
                            }
                            catch (Exception exception)
                            {
                                _Trace($"Datenbox-Abruf über externen Trigger '{name}' fehlgeschlagen: {exception}");
                            }
                            finally
                            {
                                // Resetting in finally means a fetch that throws still releases
                                // the flag. Otherwise no trigger could ever start a fetch again.
                                externalTriggerIsLocked = 0;
                            }
                        }
                        else
                            _Trace($"Anderer externer Trigger wird zur Zeit abgearbeitet. Externer Trigger '{name}' wird daher ignoriert.");
                    }
                }
                while (!cancellationToken.IsCancellationRequested);
                _Trace($"Externer Trigger '{name}' beendet.");
            }
        }
    }
}
