/*
 * Downloads data box messages from one or more configured servers and writes them as files into
 * local destination directories. Server definitions live in Servers, which SetConfiguration fills
 * from JSON entries with decrypted passwords and GetConfiguration turns back into encrypted
 * entries. A retrieval run calls Prepare first, to empty directories and check a forced import
 * file. It then handles each server in turn: it logs in, prompting for credentials or a second
 * factor when needed, requests each active box's messages, groups them with LdtAggregator, and
 * writes each group or invalid source through the private HandleDataBoxMessageAsync according to
 * the box's file mode. Start must run before a retrieval, because user messages, main-thread
 * prompts and runtime settings all go through the PluginInvoker it stores, while derived classes
 * supply device data, prompts, path comparison and password encryption.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;
using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge.Json.Converter;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
using fenlaNex.Core.Api.Base;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.DataBox;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

// ReSharper disable LocalizableElement

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone
{
    /// <summary>
    /// The plugin registers under two component ids; the second one is also queried at run time by
    /// IsLdt3MergingEnabled to decide whether CombineLdt8205 can be switched on.
    /// </summary>
    [Component("fenlanex_databox")]
    [Component("fenlanex_databox_ldt3")]
    public abstract class StandalonePlugin : IStandalonePlugin
    {
        /// <summary>
        /// Upper bound, measured from the first attempt, for how long
        /// WriteAllBytesToUniqueFileAsync keeps trying counter-suffixed file names.
        /// </summary>
        private const int WriteToUniqueFileTimeoutInSeconds = 30;
        /// <summary>
        /// Key prefix of each configuration entry; GetConfiguration appends the server's array
        /// index, so three servers yield Server_0, Server_1 and Server_2, and SetConfiguration
        /// accepts any key with this prefix regardless of case.
        /// </summary>
        private const string ConfigurationServerPrefix = "Server_";
        /// <summary>
        /// Format string for a per-server menu item; the {0} placeholder receives the server name.
        /// </summary>
        private const string RetrieveDataBoxForServerText = "Datenboxen für '{0}' abrufen";
        private const string RetrieveDataBoxForAllText = "Alle";
        private const string RetrieveDataBoxes = "Datenboxen abrufen";

        /// <summary>
        /// Starts as an empty array so that configuration, menu building and retrieval work before
        /// SetConfiguration has run; SetConfiguration replaces the whole array rather than merging
        /// into it.
        /// </summary>
        protected DataBoxServer[] Servers { get; set; } = new DataBoxServer[0];

        public virtual string Vendor => "telvenor software solutions GmbH & Co. KG";
        public virtual string Name => "DFÜ-Datenboxen";
        public virtual string Description => "Stellt Menüeinträge und Konfigurationsmöglichkeiten bereit um Datenboxen aus fenlaNex #web abzurufen.";
        /// <summary>
        /// True between Start and Shutdown; the menu items built by GetMenuItems are enabled only
        /// while it holds.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Set by Start and cleared by Shutdown; user messages, prompts on the main thread and
        /// persisted runtime settings all go through it.
        /// </summary>
        protected IPluginInvoker PluginInvoker { get; private set; }

        /// <summary>
        /// Device data sent with every login request.
        /// </summary>
        protected abstract string DeviceKey { get; }
        protected abstract string OperatingSystem { get; }
        protected abstract string OperatingSystemVersion { get; }
        protected abstract string DeviceModel { get; }
        protected abstract string DeviceName { get; }

        /// <summary>
        /// Implementations return false when the user cancels; on true the out values replace the
        /// credentials for the next login attempt, and storePersistent decides whether the
        /// configuration is written back as runtime settings.
        /// </summary>
        protected abstract bool AskUserForUsernameAndPasswordForServer(DataBoxServer server, out string username, out string password, out bool storePersistent);

        /// <summary>
        /// Returning false makes Authenticate2F abort with a TwoFactorAuthenticationException.
        /// </summary>
        protected abstract bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted);

        /// <summary>
        /// Used to de-duplicate directories and forced file paths in Prepare, so two spellings that
        /// the implementation treats as one path are emptied or checked only once.
        /// </summary>
        protected abstract bool IsSamePath(string path1, string path2);

        /// <summary>
        /// Returning true lets ClearDirectory skip the failing entry and continue; false aborts the
        /// whole retrieval.
        /// </summary>
        protected abstract bool FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(string path, Exception exception);

        /// <summary>
        /// Called after Prepare found a forced import file that is not yet overwritable, right
        /// before the retrieval is aborted.
        /// </summary>
        protected abstract void OnPendingImportDetectedInMedistarSpecialTreatment(string path);

        /// <summary>
        /// Crypt and Decrypt must be inverses, because GetConfiguration stores Crypt output and
        /// SetConfiguration feeds it back through Decrypt.
        /// </summary>
        protected abstract string Crypt(string password);

        protected abstract string Decrypt(string cryptedPassword);

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.GetAllCapabilities;

        public void Dispose()
        {
        }

        /// <summary>
        /// Serializes each server as JSON under a prefixed index key, with the password temporarily
        /// replaced by its encrypted form.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            Dictionary<string, string> config = new Dictionary<string, string>();
            for (int i = 0; i < Servers.Length; i++)
            {
                DataBoxServer server = Servers[i];

                // The plain password is kept aside because the server object itself is changed for
                // serialization; the finally block restores it even when Crypt or serialization
                // throws, so the in-memory server keeps the plain value for logins.
                string password = server.Password;
                try
                {
                    // A null password is serialized as null without calling Crypt.
                    if (server.Password != null)
                    {
                        server.Password = Crypt(server.Password);
                    }

                    config.Add($"{ConfigurationServerPrefix}{i}", JsonConvert.SerializeObject(server));
                }
                finally
                {
                    server.Password = password;
                }
            }

            return config;
        }

        /// <summary>
        /// Rebuilds Servers from every entry whose key has the server prefix; other keys are
        /// ignored, and the array order follows the dictionary's key enumeration.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            List<DataBoxServer> servers = new List<DataBoxServer>();

            foreach (string key in configuration.Keys)
            {
                if (key.StartsWith(ConfigurationServerPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    // An entry that is not valid JSON drops only that server; the remaining
                    // entries still load.
                    try
                    {
                        string configEntry = configuration[key];
                        DataBoxServer server =
                            JsonConvert.DeserializeObject<DataBoxServer>(configEntry);
                        // Passwords are stored encrypted, so they are decrypted once here and held
                        // in plain form for as long as the loaded server lives.
                        if (server.Password != null)
                        {
                            server.Password = Decrypt(server.Password);
                        }

                        servers.Add(server);
                    }
                    catch (JsonException)
                    {
                    }
                }
            }

            Servers = servers.ToArray();
        }

        /// <summary>
        /// Runs one complete retrieval for the given servers and reports the outcome to the user
        /// through the plugin invoker.
        /// </summary>
        protected async Task RetrieveDataBoxMessagesAsync(params DataBoxServer[] servers)
        {
            // Counts every processed group and invalid source across all servers, including ones
            // whose write was skipped, and feeds the final summary message.
            int totalMessagesHandled = 0;
            // Maps server name to the error message of that server's failed run; a non-empty map
            // replaces the success summary with an error message.
            Dictionary<string, string> dataBoxesWithErrors = new Dictionary<string, string>();

            // Prepare runs once for all servers before any download; when it aborts, the method
            // returns without showing any message.
            Prepare(servers, out bool abortOperation);
            if (abortOperation)
            {
                return;
            }

            PluginInvoker.ShowMessage("Datenboxen werden abgerufen...", PluginMessageType.Information, "fenlaNex");

            // Shared across every server and data box of this run, so the OverwriteAndAppend mode
            // overwrites on the first write to a path and appends on later ones; two groups
            // targeting one file give a fresh file holding the first group followed by the second.
            List<string> handledFiles = new List<string>();
            foreach (var server in servers)
            {
                // Materialized once because the list is both tested for emptiness and iterated.
                var activeDataBoxes = GetActiveDataBoxes(server).ToList();
                if (!activeDataBoxes.Any())
                {
                    _log.Debug($"Es sind keine Datenboxen aktiviert für Server '{server.Name}' (@ {server.ServerAddress}).");
                    continue;
                }

                // Any exception for this server, from login through processing its boxes, ends
                // that server's work and is recorded, and the loop then continues with the next
                // server.
                try
                {
                    // A new REST framework per server, so login state is not shared between
                    // servers.
                    IFenlaNexRestCallFramework restCallFramework =
                        GetRestCallFramework(server.ServerAddress);
                    await AuthenticateOnServerAsync(restCallFramework, server);

                    foreach (var dataBox in activeDataBoxes)
                    {
                        List<string> filesHandledInDataBox = new List<string>();
                        // Data box keys are numeric strings; a key that int.Parse rejects throws
                        // and is handled by the per-server catch.
                        int databoxId = int.Parse(dataBox.Key);
                        _log.Debug(
                            string.Format($"Datenboxinformationen für Datenbox {databoxId} abfragen..."));

                        // Boxes without their own override use the server-wide default setting;
                        // Prepare makes the same choice, so both work with the same destination.
                        DataBoxSetting settingToUse = dataBox.Value.OverwriteGlobalSettings
                            ? dataBox.Value
                            : server.DefaultDataBoxSetting;

                        DataBoxMessageRequester requester =
                            new DataBoxMessageRequester(restCallFramework);
                        // A fresh requester per data box, each using the server's already
                        // authenticated framework.
                        List<ILdtSource> messages = await requester.RequestMessagesAsync(databoxId);
                        if (!messages.Any())
                        {
                            _log.Debug(
                                string.Format($"Es sind keine Nachrichten in der Datenbox {databoxId} verfügbar."));
                            continue;
                        }

                        try
                        {
                            // CombineLdt8205 is derived: it is true only when the ldt3 component
                            // is allowed and at least one of the other two merge flags is on, so
                            // CombineLdt8202 on with the component allowed gives true, while any
                            // setting gives false when the component is not allowed.
                            LdtProcessorOptions processorOptions = new LdtProcessorOptions
                            {
                                CombineLdt8201AndLdt8203 = settingToUse.CombineLdt8201AndLdt8203,
                                CombineLdt8202 = settingToUse.CombineLdt8202,
                                CombineLdt8205 = IsLdt3MergingEnabled && (settingToUse.CombineLdt8201AndLdt8203 || settingToUse.CombineLdt8202)
                            };
                            LdtAggregator agg = new LdtAggregator(RetrieveProductTitle(), processorOptions);
                            // The summary splits the messages into grouped documents and sources
                            // that could not be grouped; both kinds are written below.
                            LdtProcessingSummary summary = await agg.ParseAndGroupAsync(messages);
                            foreach (LdtGroup message in summary.Groups)
                            {
                                // The grouped overload lets the aggregator write the whole group
                                // into the target stream; the lambda answers true when the path
                                // was already written in this run and records the path otherwise.
                                string outputFilePath = await HandleDataBoxMessageAsync(agg, message, settingToUse, filename =>
                                {
                                    if (handledFiles.Contains(filename))
                                    {
                                        return true;
                                    }

                                    handledFiles.Add(filename);
                                    return false;
                                });

                                // An empty result means the message was skipped, so nothing is
                                // queued for archiving; the Contains check keeps one file listed
                                // once even when several groups write into it.
                                if (!string.IsNullOrEmpty(outputFilePath))
                                {
                                    if (!filesHandledInDataBox.Contains(outputFilePath))
                                    {
                                        filesHandledInDataBox.Add(outputFilePath);
                                    }
                                }

                                totalMessagesHandled++;
                            }

                            // Invalid sources are copied unchanged into their target by the plain
                            // overload.
                            foreach (var message in summary.InvalidSources)
                            {
                                string outputFilePath = await HandleDataBoxMessageAsync(message, settingToUse, filename =>
                                {
                                    if (handledFiles.Contains(filename))
                                    {
                                        return true;
                                    }

                                    handledFiles.Add(filename);
                                    return false;
                                });

                                if (!string.IsNullOrEmpty(outputFilePath))
                                {
                                    if (!filesHandledInDataBox.Contains(outputFilePath))
                                    {
                                        filesHandledInDataBox.Add(outputFilePath);
                                    }
                                }

                                totalMessagesHandled++;
                            }
                        }
                        finally
                        {
                            // Disposed in a finally block so the sources are released even when
                            // writing throws; only sources implementing IDisposable are affected.
                            foreach (var message in messages)
                            {
                                (message as IDisposable)?.Dispose();
                            }
                        }

                        // Archiving works only on the files written for this data box, after all
                        // its messages are written and their sources disposed.
                        if (settingToUse.ArchivingEnabled)
                        {
                            DataBoxMessageArchiver archiver = null;
                            // Archiver construction, archiving and cleanup each catch and log
                            // their own errors, so a failure there neither stops the remaining
                            // boxes nor appears in the user's error summary.
                            try
                            {
                                archiver = new DataBoxMessageArchiver(settingToUse);
                            }
                            catch (Exception exception)
                            {
                                _log.Error(
                                    $"Die Archivierung der Datenbox-Nachrichten ist fehlgeschlagen. Fehler bei der Initialisierung: {exception}");
                            }

                            if (archiver != null)
                            {
                                try
                                {
                                    archiver.ArchivingFiles(filesHandledInDataBox.ToArray());
                                }
                                catch (Exception exception)
                                {
                                    _log.Error(
                                        $"Die Archivierung der Datenbox-Nachrichten ist fehlgeschlagen. Fehler beim Archivieren der Dateien: {exception}");
                                }

                                try
                                {
                                    archiver.CleanUpArchiveFolder();
                                }
                                catch (Exception exception)
                                {
                                    _log.Error($"Die Bereinigung des Archivordners ist fehlgeschlagen. Fehler: {exception}");
                                }
                            }

                            archiver = null;
                        }
                    }

                    // Logout is awaited once all boxes of the server are processed.
                    await restCallFramework.Authentication.LogoutAsync();
                }
                catch (Exception exception)
                {
                    // The trace lists the active box ids of the failed server, showing which boxes
                    // were not fully retrieved.
                    Trace.WriteLine(
                        $@"Fehler beim Abruf der Datenboxen {string.Join(
                            ", ",
                            GetActiveDataBoxIds(server)
                        )} von Server '{server.Name}' (@ {server.ServerAddress}). {
                            exception
                        }");
                    dataBoxesWithErrors.Add(server.Name, exception.Message);
                }
            }

            // Errors take precedence: if any server failed, only the error list is shown, even
            // when other servers delivered messages.
            if (dataBoxesWithErrors.Count > 0)
            {
                PluginInvoker.ShowMessage("Beim Abrufen von Datenbox-Nachrichten kam es zu Fehlern:" + Environment.
                    NewLine + string.Join(Environment.NewLine, dataBoxesWithErrors.Select(x => x.Key + ": " + x.
                    Value)), PluginMessageType.Error, "fenlaNex");
            }
            else
            {
                // Zero gives the no-messages text, one uses the singular, and for example 3 gives
                // "3 Datenbox-Nachrichten verarbeitet.".
                PluginInvoker.ShowMessage(totalMessagesHandled == 0
                    ? "Keine Datenbox-Nachrichten vorhanden."
                    : $"{totalMessagesHandled} Datenbox-{(totalMessagesHandled == 1 ? "Nachricht" : "Nachrichten")} verarbeitet.",
                    PluginMessageType.Information, "fenlaNex");
            }
        }

        /// <summary>
        /// Falls back to a fixed product title when the assembly attribute cannot be read; the
        /// title is passed to every LdtAggregator.
        /// </summary>
        private string RetrieveProductTitle()
        {
            try
            {
                return AssemblyAttributeProvider.Title;
            }
            catch
            {
                return "fenlaNex #connect";
            }
        }

        /// <summary>
        /// Logs in with the stored credentials, handles an optional second factor, and loops with
        /// fresh credentials from the user while the server reports an invalid username or
        /// password.
        /// </summary>
        private async Task AuthenticateOnServerAsync(IFenlaNexRestCallFramework core, DataBoxServer server)
        {
            Debug.Assert(server != null);

            string username = server.Username;
            string password = server.Password;
            // Only matters once the user has entered new credentials; a login with the stored ones
            // writes nothing back.
            bool storePersistent = true;

            while (true)
            {
                try
                {
                    // A configured workstation name replaces DeviceName as the device name sent at
                    // login.
                    LoginResponse authenticateResponse = await core.Authentication.LoginAsync(username, password,
                        DeviceKey, OperatingSystem, OperatingSystemVersion,
                        DeviceModel, string.IsNullOrEmpty(server.Workstation) ? DeviceName : server.Workstation);
                    if (authenticateResponse.RequiresSecondFactor)
                    {
                        // The prompt runs on the main thread; the check is awaited so the data
                        // box calls start only after the second factor was accepted.
                        Task secondFactor = null;
                        PluginInvoker.InvokeOnMainThread(() =>
                        {
                            secondFactor = Authenticate2F(core);
                        });
                        await secondFactor;
                    }

                    // Detects by ordinal comparison whether the successful login used credentials
                    // typed by the user rather than the stored ones.
                    if (!username.Equals(server.Username, StringComparison.Ordinal) ||
                        !password.Equals(server.Password, StringComparison.Ordinal))
                    {
                        server.Username = username;
                        server.Password = password;
                        if (storePersistent)
                        {
                            // The whole configuration is re-read, which encrypts the new password
                            // through Crypt, and each server entry is written back as a runtime
                            // setting.
                            IDictionary<string, string> config = GetConfiguration();
                            foreach (string key in config.Keys)
                            {
                                PluginInvoker.AddRuntimeSetting(this, key, config[key]);
                            }
                        }
                    }

                    break;
                }
                catch (WebException exception) when (exception.Response != null)
                {
                    // Only WebExceptions carrying a response reach this handler; the response body
                    // is read as an API error, and a null result leads to the rethrow below like
                    // any other error code.
                    ApiErrorResult apiError;
                    using (StreamReader sr = new StreamReader(exception.Response.GetResponseStream()))
                    {
                        apiError = JsonConvert.DeserializeObject<ApiErrorResult>(sr.ReadToEnd());
                    }

                    // Only InvalidUsernameOrPassword leads to a credential prompt. If the user
                    // cancels, the original WebException is rethrown to the per-server handler.
                    if (apiError != null && apiError.ErrorCode == ApiErrorCode.InvalidUsernameOrPassword &&
                        AskUserForUsernameAndPasswordForServer(server, out username, out password,
                            out storePersistent))
                    {
                        continue;
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Prompts for the second-factor code until the server accepts it, the user cancels or the
        /// server refuses the login.
        /// </summary>
        private async Task Authenticate2F(IFenlaNexRestCallFramework core)
        {
            while (true)
            {
                try
                {
                    // Cancelling throws TwoFactorAuthenticationException, which the catch below
                    // does not handle because it only catches WebException.
                    if (AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted))
                    {
                        await core.Authentication.ValidateSecondFactorAsync(twoFactorCode, markDeviceAsTrusted);
                        break;
                    }

                    throw new TwoFactorAuthenticationException("Die Authentifizierung wurde abgebrochen.");
                }
                catch (WebException exception)
                {
                    // Forbidden leads to another prompt, so a mistyped code can be entered again;
                    // Unauthorized ends the login with a TwoFactorAuthenticationException.
                    HttpWebResponse response = exception.Response as HttpWebResponse;
                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        continue;
                    }

                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new TwoFactorAuthenticationException("Der Benutzer konnte nicht angemeldet werden.");
                    }
                }
            }
        }

        /// <summary>
        /// Performs cleanup steps and checks before a retrieve data box operation.
        /// </summary>
        /// <param name="servers">Servers for which the databox messages shall be retrieved.</param>
        /// <param name="abortOperation">Set to <c>true</c> if operation shall be aborted, <c>false</c> otherwise.</param>
        protected virtual void Prepare(DataBoxServer[] servers, out bool abortOperation)
        {
            // Directories and forced files are first collected across all servers and
            // de-duplicated with IsSamePath, so a folder shared by several boxes is emptied and
            // checked once per run.
            List<string> medistarFileCheckList = new List<string>();
            List<string> emptyDirectoryList = new List<string>();
            foreach (var server in servers)
            {
                foreach (var dataBoxKvp in GetActiveDataBoxes(server))
                {
                    DataBoxSetting settings = dataBoxKvp.Value.OverwriteGlobalSettings ? dataBoxKvp.Value : server.DefaultDataBoxSetting;

                    if (settings.EmptyDirectoryBeforeRetrieval)
                    {
                        bool alreadyPresent = emptyDirectoryList.Any(directory => IsSamePath(settings.DestinationPath, directory));

                        if (!alreadyPresent)
                        {
                            Trace.WriteLine($"Verzeichnis '{settings.DestinationPath}' wird zum leeren vorgemerkt.");
                            emptyDirectoryList.Add(settings.DestinationPath);
                        }
                        else
                        {
                            Trace.WriteLine($"Verzeichnis '{settings.DestinationPath}' ist bereits zum leeren vorgemerkt.");
                        }
                    }

                    if (settings.SpecialTreatment == DataBoxSpecialTreatment.Medistar)
                    {
                        Debug.Assert(!string.IsNullOrWhiteSpace(settings.DestinationPath));
                        Debug.Assert(!string.IsNullOrWhiteSpace(settings.SpecialTreatmentForcedFileName));

                        string fullPath = Path.Combine(settings.DestinationPath, settings.SpecialTreatmentForcedFileName);

                        bool alreadyPresent = medistarFileCheckList.Any(alreadyCheckedFilePath => IsSamePath(fullPath, alreadyCheckedFilePath));

                        if (!alreadyPresent)
                        {
                            Trace.WriteLine($"Datei '{fullPath}' wird für Medistar-Sonderbehandlung vorgemerkt.");
                            medistarFileCheckList.Add(fullPath);
                        }
                        else
                        {
                            Trace.WriteLine($"Datei '{fullPath}' ist bereits für Medistar-Sonderbehandlung vorgemerkt.");
                        }
                    }
                }
            }

            // Directories are emptied before forced files are checked, and the first user abort
            // stops Prepare at once.
            foreach (string directory in emptyDirectoryList)
            {
                Trace.WriteLine($"Verzeichnis '{directory}' wird geleert.");
                ClearDirectory(directory, out abortOperation);
                if (abortOperation)
                {
                    return;
                }
            }

            foreach (string path in medistarFileCheckList)
            {
                Trace.WriteLine($"Datei '{path}' wird Medistar-Sonderbehandlung unterzogen.");
                // A forced file that does not exist needs no check, and the run continues.
                if (!File.Exists(path))
                {
                    Trace.WriteLine($"Datei '{path}' existiert nicht oder ist leer. Medistar-Sonderbehandlung wird nicht durchgeführt.");
                    continue;
                }

                Trace.WriteLine($"Datei '{path}' wird auf Medistar-Sonderbehandlung untersucht.");
                // A file that is not overwritable aborts the whole retrieval after the derived
                // class is notified; an overwritable one is deleted so the new download starts
                // with a fresh file.
                abortOperation = !IsMedistarImportFileOverwritable(path);
                if (abortOperation)
                {
                    Trace.WriteLine($"Datei '{path}' wurde noch nicht durch Medistar importiert. Datenbox-Abfrage wird abgebrochen.");
                    OnPendingImportDetectedInMedistarSpecialTreatment(path);
                    return;
                }

                Trace.WriteLine($"Datei '{path}' wurde von Medistar importiert und wird gelöscht.");
                File.Delete(path);
            }

            // Reached only when every directory and every existing forced file passed.
            abortOperation = false;
        }

        /// <summary>
        /// Determines if a specified file may be overwritten by fenlaNex DFÜ-Datenboxen plugin.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <returns><c>True</c> if file can be overwritten, <c>false</c> otherwise.</returns>
        protected virtual bool IsMedistarImportFileOverwritable(string path)
        {
            // Opened read-only; the file counts as overwritable when it is empty or its first byte
            // equals '+', so a file starting with '+' gives true and one starting with any other
            // byte gives false.
            using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                const int firstFileSignChar = '+';

                return fileStream.Length == 0 || fileStream.ReadByte() == firstFileSignChar;
            }
        }

        /// <summary>
        /// Clears a directory by deleting all files and subdirectories.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="abortOperation">Set to <c>true</c> if file was in use and user wants to abort operation, <c>false</c> otherwise.</param>
        protected virtual void ClearDirectory(string path, out bool abortOperation)
        {
            Debug.Assert(!string.IsNullOrWhiteSpace(path));

            // Deletes the top-level files first, then each subdirectory; a failing entry is
            // reported to the user, who can skip it and continue or abort.
            DirectoryInfo info = new DirectoryInfo(path);
            foreach (FileInfo fileInfo in info.EnumerateFiles())
            {
                try
                {
                    Trace.WriteLine($"Lösche Datei '{fileInfo.FullName}'");
                    fileInfo.Delete();
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"Fehler beim Löschen der Datei '{fileInfo.FullName}': {exception.Message}");
                    abortOperation = !FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(fileInfo.FullName,
                        exception);
                    if (abortOperation)
                    {
                        Trace.WriteLine("Verzeichnisleerung wurde durch den Benutzer abgebrochen.");
                        return;
                    }
                }
            }

            // Subdirectories are deleted recursively, so their contents go with them.
            foreach (DirectoryInfo dirInfo in info.EnumerateDirectories())
            {
                try
                {
                    Trace.WriteLine($"Lösche Unterverzeichnis '{dirInfo.FullName}'");
                    dirInfo.Delete(true);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine(
                        $"Fehler beim Löschen des Unterverzeichnisses '{dirInfo.FullName}': {exception.Message}");
                    abortOperation = !FileOrDirectoryCouldNotBeDeletedAskUserForContinuation(dirInfo.FullName, exception);
                    if (abortOperation)
                    {
                        Trace.WriteLine("Verzeichnisleerung wurde durch den Benutzer abgebrochen.");
                        return;
                    }
                }
            }

            abortOperation = false;
        }

        /// <summary>
        /// Gets the configured and active data boxes for a server.
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        protected virtual IEnumerable<int> GetActiveDataBoxIds(DataBoxServer server)
        {
            // Keys must be numeric strings; because Select is lazy, a non-numeric key makes
            // int.Parse throw only when the sequence is enumerated.
            return GetActiveDataBoxes(server).Select(x => int.Parse(x.Key));
        }

        /// <summary>
        /// Gets the configured and active data boxes for a server.
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        protected virtual IEnumerable<KeyValuePair<string, DataBoxSetting>> GetActiveDataBoxes(DataBoxServer server)
        {
            // Lazy filter over the settings dictionary; SettingsPerDataBox must not be null here.
            return server.SettingsPerDataBox.Where(x => x.Value.Active);
        }

        protected virtual Task<string> HandleDataBoxMessageAsync(LdtAggregator ldtAggregator, LdtGroup messageGroup, DataBoxSetting dataBox, Func<string, bool> fileWasAlreadyHandled)
        {
            // A group needs at least one document, because the first document's source supplies
            // the target file name.
            if (messageGroup.Documents == null || messageGroup.Documents.Count == 0)
            {
                throw new ArgumentException("Die Nachrichtengruppe enthält keine Dokumente.", nameof(messageGroup));
            }

            ILdtSource firstDocument = messageGroup.Documents[0].Source;
            // Writing is delegated to the aggregator, which writes the whole group into the one
            // target stream.
            return HandleDataBoxMessageAsync(firstDocument, async (target, cancellationToken) =>
            {
                await ldtAggregator.ProcessGroupAsync(messageGroup, target, cancellationToken);
            }, dataBox, fileWasAlreadyHandled);
        }

        protected Task<string> HandleDataBoxMessageAsync(ILdtSource ldtDocument, DataBoxSetting dataBox, Func<string, bool> fileWasAlreadyHandled)
        {
            return HandleDataBoxMessageAsync(ldtDocument, async (target, cancellationToken) =>
            {
                // Rewinds first so the copy always starts at the beginning of the source's data,
                // whatever position earlier reads left.
                ldtDocument.Data.Seek(0, SeekOrigin.Begin);
                await ldtDocument.Data.CopyToAsync(target);
            }, dataBox, fileWasAlreadyHandled);
        }

        /// <summary>
        /// Chooses the target path, creates its directory if needed and writes according to the
        /// file mode; returns the written path, or an empty string when the message was skipped.
        /// </summary>
        private async Task<string> HandleDataBoxMessageAsync(ILdtSource firstDocument, Func<Stream, CancellationToken, Task> writeToThisStreamCallback, DataBoxSetting dataBox, Func<string, bool> fileWasAlreadyHandled)
        {
            Debug.Assert(firstDocument != null);
            Debug.Assert(writeToThisStreamCallback != null);
            Debug.Assert(dataBox != null);
            Debug.Assert(!string.IsNullOrWhiteSpace(dataBox.DestinationPath));

            string filePath;
            // In this special-treatment mode every message goes to the one forced file name, so
            // later messages of the run meet that same file under the file mode.
            if (dataBox.SpecialTreatment == DataBoxSpecialTreatment.Medistar)
            {
                Debug.Assert(!string.IsNullOrWhiteSpace(dataBox.SpecialTreatmentForcedFileName));
                filePath = Path.Combine(dataBox.DestinationPath, dataBox.SpecialTreatmentForcedFileName);
            }
            else
            {
                string filename = firstDocument.Filename;
                Debug.Assert(!string.IsNullOrWhiteSpace(filename));
                filePath = Path.Combine(dataBox.DestinationPath, filename);
                // The file name comes with the message, so a name with relative segments such as
                // ..\x would resolve outside the destination; such a message is skipped with an
                // empty result.
                if (!IsInsideDirectory(dataBox.DestinationPath, filePath))
                {
                    Trace.WriteLine($"Dateiname '{filename}' der Datenbox-Nachricht liegt außerhalb des Datenbox-Verzeichnisses {dataBox.DestinationPath}. Datenbox-Nachricht wird ignoriert.");
                    return "";
                }
            }

            // A forced extension replaces the original one, so report.txt with forced extension
            // ldt becomes report.ldt; this happens after the containment check.
            if (!string.IsNullOrWhiteSpace(dataBox.ForcedFileExtension))
            {
                filePath = Path.ChangeExtension(filePath, dataBox.ForcedFileExtension);
            }

            // Creates missing directories, including subfolders that the file name itself
            // introduces below the destination.
            string path = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(path))
            {
                Trace.WriteLine($"Datenbox-Verzeichnis existiert nicht: {path}. Verzeichnis wird angelegt.");
                Directory.CreateDirectory(path);
            }

            // Overwrite truncates, Append adds to the end, TryLater writes only when no file
            // exists, AddCounter picks a free counter-suffixed name, and OverwriteAndAppend
            // overwrites when a path is first seen in the run and appends afterwards.
            switch (dataBox.FileMode)
            {
                case DataBoxFileMode.Overwrite:
                    await WriteAllBytesAsync(filePath, writeToThisStreamCallback);
                    break;
                case DataBoxFileMode.Append:
                    await AppendAllBytesAsync(filePath, writeToThisStreamCallback);
                    break;
                case DataBoxFileMode.TryLater:
                    if (File.Exists(filePath))
                    {
                        Trace.WriteLine($"Datenbox-Zieldatei {filePath} existiert bereits. Datenbox-Nachricht wird ignoriert.");
                        return "";
                    }
                    else
                    {
                        await WriteAllBytesAsync(filePath, writeToThisStreamCallback);
                    }
                    break;
                case DataBoxFileMode.AddCounter:
                    // The counter mode may write to a different path, so the returned name
                    // replaces filePath for the caller's archiving list.
                    filePath = await WriteAllBytesToUniqueFileAsync(filePath, writeToThisStreamCallback);
                    break;
                case DataBoxFileMode.OverwriteAndAppend:
                    Debug.Assert(fileWasAlreadyHandled != null);
                    // The callback records the path on its first call, so it must be called
                    // exactly once per write.
                    if (!fileWasAlreadyHandled(filePath))
                    {
                        await WriteAllBytesAsync(filePath, writeToThisStreamCallback);
                    }
                    else
                    {
                        await AppendAllBytesAsync(filePath, writeToThisStreamCallback);
                    }
                    break;
                default:
                    Trace.WriteLine($"DataBoxFileMode '{dataBox.FileMode}' ist nicht implementiert!");
                    Debug.Fail($"DataBoxFileMode '{dataBox.FileMode}' ist nicht implementiert!");
                    break;
            }

            return filePath;
        }

        /// <summary>
        /// Compares full paths case-insensitively after giving the base a trailing separator; with
        /// base C:\box, C:\box\a.ldt is inside, while C:\x.ldt and C:\box2\a.ldt are not, the
        /// latter only because of the added separator.
        /// </summary>
        private static bool IsInsideDirectory(string directory, string filePath)
        {
            string basePath = Path.GetFullPath(directory);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) &&
                !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        protected virtual async Task AppendAllBytesAsync(string path, Func<Stream, CancellationToken, Task> writeToThisStreamCallback)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            if (writeToThisStreamCallback == null)
            {
                throw new ArgumentNullException(nameof(writeToThisStreamCallback));
            }

            // OpenOrCreate creates a missing file empty, and seeking to the end makes the callback
            // append after any existing content.
            using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                stream.Seek(0, SeekOrigin.End);
                await writeToThisStreamCallback(stream, CancellationToken.None);
            }
        }

        protected virtual async Task WriteAllBytesAsync(string path, Func<Stream, CancellationToken, Task> writeToThisStreamCallback)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            if (writeToThisStreamCallback == null)
            {
                throw new ArgumentNullException(nameof(writeToThisStreamCallback));
            }

            // FileMode.Create truncates an existing file, so only the callback's output remains.
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                await writeToThisStreamCallback(stream, CancellationToken.None);
            }
        }

        /// <summary>
        /// Tries the given name first, then names built from the original stem with a counter, such
        /// as dir\a.ldt, dir\a_1.ldt, dir\a_2.ldt, until a new file is created or the timeout
        /// passes.
        /// </summary>
        protected virtual async Task<string> WriteAllBytesToUniqueFileAsync(string filepath, Func<Stream, CancellationToken, Task> writeToThisStreamCallback)
        {
            string pathPart = Path.GetDirectoryName(filepath);
            string filename = Path.GetFileNameWithoutExtension(filepath);
            string extension = Path.GetExtension(filepath);

            int currentCounter = 0;
            DateTime timeout = DateTime.Now.AddSeconds(WriteToUniqueFileTimeoutInSeconds);

            do
            {
                try
                {
                    if (!File.Exists(filepath))
                    {
                        // CreateNew throws an IOException when the file appeared between the
                        // existence check and this call; the catch then moves on to the next
                        // counter.
                        using (var stream = new FileStream(filepath, FileMode.CreateNew))
                        {
                            await writeToThisStreamCallback(stream, CancellationToken.None);
                            // Leaves the loop with filepath still naming the file just written.
                            break; // exits loop
                        }
                    }
                }
                catch (IOException)
                {
                    // intentionally left empty
                }

                currentCounter++;
                filepath = Path.Combine(pathPart,
                    $"{filename}_{currentCounter}{extension}");
            } while (timeout >= DateTime.Now);

            if (timeout < DateTime.Now)
            {
                Trace.WriteLine("Timeout beim Anlegen einer hochzählenden Datei!");
            }

            return filepath;
        }

        /// <summary>
        /// Lists the server's data boxes for configuration: logs in with the stored credentials,
        /// asks for a second factor when required, fetches the list and logs out.
        /// </summary>
        protected async Task<DataBoxInformation[]> GetDataboxesFromServerAsync(DataBoxServer server)
        {
            IFenlaNexRestCallFramework core =
                GetRestCallFramework(server.ServerAddress);
            LoginResponse response = await core.Authentication.LoginAsync(server.Username, server.Password, DeviceKey,
                OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName);
            if (response.RequiresSecondFactor)
            {
                await Authenticate2F(core);
            }

            GetAvailableDataBoxesResponse dataBoxes = await core.DataBox.GetAvailableDataBoxesAsync();
            await core.Authentication.LogoutAsync();

            // A missing response and a missing entry list are reported with one combined error
            // message.
            if (dataBoxes?.Entries == null)
            {
                throw new InvalidOperationException(
                    "Der Server konnte nicht erreicht werden, Ihre Anmeldedaten sind nicht korrekt oder die Datenboxen-Unterstützung ist für Sie nicht verfügbar.");
            }

            // Each remote box is paired with its stored settings by the id's string form; boxes
            // without stored settings get a new inactive setting.
            return dataBoxes.Entries.Select(x =>
            {
                DataBoxInformation information = new DataBoxInformation
                {
                    Id = x.Id,
                    Name = x.Name,
                    Settings = server.SettingsPerDataBox.ContainsKey(x.Id.ToString())
                        ? server.SettingsPerDataBox[x.Id.ToString()]
                        : new DataBoxSetting { Active = false }
                };

                return information;
            }).ToArray();
        }

        protected virtual Uri GetServerAddressAsUri(string serverAddress)
        {
            // Removes one trailing slash before building an absolute Uri; an address that is not
            // absolute makes the Uri constructor throw.
            return new Uri(serverAddress.EndsWith("/") ? serverAddress.Substring(0, serverAddress.Length - 1) : serverAddress, UriKind.Absolute);
        }

        /// <summary>
        /// Gets the REST-framework to be used for communication.
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <returns></returns>
        protected virtual IFenlaNexRestCallFramework GetRestCallFramework(string serverAddress)
        {
            FenlaNexRestCallFramework framework =
                new FenlaNexRestCallFramework(GetServerAddressAsUri(serverAddress));
            // Every framework created here gets the same converter registration, and because that
            // method is public and static it can be applied to frameworks created outside this
            // class.
            InitializeRestCallFramework(framework);
            return framework;
        }

        public static void InitializeRestCallFramework(FenlaNexRestCallFramework restCallFramework)
        {
            // Registers the converter for message-export response entries on the framework's JSON
            // serializer.
            restCallFramework.JsonSerializer.Converters.Add(new GetMessagesForExportResponseEntryJsonConverter());
        }

        protected DataBoxServer[] GetServersForRetrieval()
        {
            // The null check comes before GetActiveDataBoxIds so that short-circuit evaluation
            // never enumerates a null dictionary; only servers with retrieval enabled, at least
            // one active box and an address qualify.
            return Servers
                .Where(server =>
                    server.DataBoxEnabled && server.SettingsPerDataBox != null &&
                    GetActiveDataBoxIds(server).Any() &&
                    !string.IsNullOrWhiteSpace(server.ServerAddress)).ToArray();
        }

        /// <summary>
        /// Also false while no invoker is set, that is before Start or after Shutdown.
        /// </summary>
        private bool IsLdt3MergingEnabled => PluginInvoker?.IsComponentAllowed("fenlanex_databox_ldt3", true) == true;

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            // Being an iterator, the server list is taken when enumeration starts; with none it
            // yields nothing, with one a direct item, and otherwise a parent holding an
            // all-servers entry, a null entry and one entry per server.
            DataBoxServer[] activeServers = GetServersForRetrieval();
            if (activeServers.Length == 1)
            {
                yield return new PluginMenuItem(
                    string.Format(RetrieveDataBoxForServerText, activeServers[0].Name), async () =>
                    { await RetrieveDataBoxMessagesAsync(activeServers[0]); },
                    () => IsRunning && !string.IsNullOrWhiteSpace(activeServers[0].ServerAddress));
            }
            else if (activeServers.Length > 1)
            {
                PluginMenuItem parentMenuItem = new PluginMenuItem(RetrieveDataBoxes);
                parentMenuItem.SubItems.Add(new PluginMenuItem(RetrieveDataBoxForAllText,
                    async () =>
                    {
                        await RetrieveDataBoxMessagesAsync(activeServers);
                    },
                    () => IsRunning && activeServers.All(server => !string.IsNullOrWhiteSpace(server.ServerAddress))));
                parentMenuItem.SubItems.Add(null);
                foreach (DataBoxServer server in activeServers)
                {
                    parentMenuItem.SubItems.Add(new PluginMenuItem(
                        string.Format(RetrieveDataBoxForServerText, server.Name), async () =>
                        { await RetrieveDataBoxMessagesAsync(new[] { server }); },
                        () => IsRunning && !string.IsNullOrWhiteSpace(server.ServerAddress)));
                }

                yield return parentMenuItem;
            }
        }

        /// <summary>
        /// OnShuttingDown still sees the invoker and the running state, while OnShuttedDown sees
        /// both cleared.
        /// </summary>
        public void Shutdown()
        {
            OnShuttingDown();
            IsRunning = false;
            PluginInvoker = null;
            OnShuttedDown();
        }

        public void Start(IPluginInvoker invoker)
        {
            // OnStarting runs before the invoker is stored and OnStarted after it, so only
            // OnStarted can use PluginInvoker.
            OnStarting();
            PluginInvoker = invoker;
            IsRunning = true;
            OnStarted();
        }

        public abstract bool ShowConfigureDialog();

        protected virtual void OnStarting()
        {
        }

        protected virtual void OnStarted()
        {
        }

        protected virtual void OnShuttingDown()
        {
        }

        protected virtual void OnShuttedDown()
        {
        }

        /// <summary>
        /// Shared static logger for debug and archiving messages, while most progress output goes
        /// to Trace.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(StandalonePlugin));
    }
}
