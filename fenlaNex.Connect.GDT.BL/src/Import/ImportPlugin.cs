/*
 * Watches a configured GDT file or directory, parses each file that appears into an order and
 * hands it to the host through the ImportDataReady event. SetConfiguration and GetConfiguration
 * map the settings to and from a string dictionary. Start checks the paths and sets up a
 * FileSystemWatcher whose events put paths on a queue. It also starts a one-second timer that
 * takes one queued path per tick and passes it to ProcessFileAsync, and files already present are
 * processed at once. Each file is read on a background task that waits for exclusive access,
 * parses it with GdtReader, can let the user choose diagnoses, deletes or moves files that fail,
 * and raises the event. Shutdown stops the timer and the watcher and detaches the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Shared;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Import;
using log4net;

namespace fenlaNex.Connect.GDT.BL.Import
{
    /// <summary>
    /// Abstract: a derived type supplies the configuration dialog and the diagnoses selection form,
    /// while all reading and file handling is done here.
    /// </summary>
    [Export(typeof(IImportPlugin))]
    [Component("gdt_import")]
    public abstract class ImportPlugin : IImportPlugin
    {
        #region Plugin X/W-XX

        /// <summary>
        /// Keys of the configuration dictionary, used by both SetConfiguration and
        /// GetConfiguration. If a key is renamed, settings stored under the old key are no longer
        /// read and fall back to defaults or earlier values.
        /// </summary>
        private const string ImportTypeKey = "ImportType";
        private const string ImportPathKey = "ImportPath";
        private const string ImportFileExtensionsKey = "ImportFileExtensions";
        private const string ErrorHandlingKey = "ErrorHandling";
        private const string ErrorPathKey = "ErrorPath";
        private const string InputEncodingKey = "InputEncoding";
        private const string FieldFormat4110Key = "FieldFormat4110";
        private const string FieldFormat3103Key = "FieldFormat3103";
        private const string FieldFormat8512Key = "FieldFormat8512";
        private const string AutoDetectHeilfuersorgeAsPanelPatientKey = "AutoDetectHeilfuersorgeAsPanelPatient";
        private const string UseFirstInducerKey = "UseFirstInducer";
        private const string ImportDmpIdentifierKey = "ImportDmpIdentifier";
        private const string KeepFileAfterReadKey = "KeepFileAfterRead";

        private const string CustomizeDiagnosesKey = "CustomizeDiagnoses";
        private const string DiagnosesActionKey = "DiagnosesAction";
        private const string SplitCommaSeparatedDiagnosesKey = "SplitCommaSeparatedDiagnoses";
        private const string ShowDiagnosesWindowInForegroundKey = "ShowDiagnosesWindowInForeground";
        private const string FkDiagnosesLongNameKey = "FkDiagnosesLongName";
        private const string FkDiagnosesIcd10CodeKey = "FkDiagnosesIcd10Code";

        /// <summary>
        /// Upper bound both for waiting for exclusive access to a new file and for retrying its
        /// deletion. At 125 ms per retry that is about 240 attempts.
        /// </summary>
        private const int FileTryAccessTimeoutInSeconds = 30;
        /// <summary>
        /// Period of the queue timer, so at most one queued path is started per second.
        /// </summary>
        private const int QueueProcessingDelayInSeconds = 1;

        private readonly ILog Log = LogManager.GetLogger(typeof(ImportPlugin));
        private FileSystemWatcher fileWatcher = null;

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Returns true to go on with the import. False marks the order as cancelled, so it is not
        /// passed on.
        /// </summary>
        protected abstract bool ShowDiagnosesSelectionForm(List<string> diagnoses);
        #endregion

        #region IImportPlugin Members
        public event ImportDataReadyEvent ImportDataReady;

        /// <summary>
        /// Applies the Heilfürsorge rule to the parsed order and then hands it to the
        /// ImportDataReady subscribers as a one-element batch.
        /// </summary>
        private void RaiseImportDataReadyEvent(fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare orderData)
        {
            // GDT: Anhand des optionalen Feldes 3140 zwischen privat und gesetzlich versicherten Patienten unterscheiden.
            if (AutoDetectHeilfuersorgeAsPanelPatient && !String.IsNullOrWhiteSpace(orderData.Order.Insurance?.HealthInsuranceName))
            {
                // Auf Heilfürsorge prüfen.
                if (orderData.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0
                    && orderData.Order.Insurance.InsurantNumber?.Any(x => char.IsLetter(x)) != true
                    && orderData.Order.Insurance.InsurantId?.Any(x => char.IsLetter(x)) != true)
                {
                    // Example: an insurance name containing "heilfürsorge" in any case, with
                    // number "123456" and no ID, qualifies, because a null number or ID counts as
                    // free of letters. A number such as "A12345" keeps the account type read from
                    // the file.
                    Log.Debug("Kassenname enthält 'Heilfürsorge' und Versichertennummer und -ID enthält keinen Buchstaben: Auftrag wird als Kassenauftrag markiert.");
                    orderData.Order.Insurance.AccountType = fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepareAccountType.PanelPatient; // 1 = Kassenauftrag
                }
            }

            // With no subscriber the order is dropped silently. An exception from a handler
            // reaches the catch in ProcessFileAsync and triggers the error handling for that file.
            ImportDataReady?.Invoke(
                this,
                new ImportDataReadyEventArgs(
                    new fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare[] { orderData },
                    ""));
        }

        private void ShowError(string message)
        {
            // Before Start or after Shutdown there is no invoker, so the message is dropped.
            PluginInvoker?.ShowMessage(message, PluginMessageType.Error, "fenlaNex");
        }

        private void ShowError(Exception exception)
        {
            ShowError(exception.ToString());
        }

        private void ShowNotice(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Info, "fenlaNex");
        }

        private void InvokeOnMainThread(Action action)
        {
            PluginInvoker?.InvokeOnMainThread(action);
        }

        public string Vendor
        {
            get
            {
                // Company name from the version resource of the assembly file that contains this
                // class.
                var versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return versionInfo.CompanyName;
            }
        }

        public string Name
        {
            get { return "GDT"; }
        }

        /// <summary>
        /// Set only when Start gets past the path checks, so a Start that fails keeps the previous
        /// value.
        /// </summary>
        public bool IsRunning { get; private set; }

        public PluginCapabilityMask Capabilities
        {
            get { return PluginCapabilityMask.Import; }
        }

        private IPluginInvoker PluginInvoker { get; set; }

        /// <summary>
        /// Releases only the file watcher. The queue timer is released by Shutdown or by the next
        /// Start.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                fileWatcher?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public ImportType ImportType { get; set; }

        public string ImportPath { get; set; }

        public string ImportFileExtensions { get; set; }

        public ErrorHandlingType ErrorHandling { get; set; }

        public string ErrorPath { get; set; }

        /// <summary>
        /// Null means no encoding is forced, and ProcessFileAsync then passes false as the last
        /// ParseGdtFile argument.
        /// </summary>
        public Encoding InputEncoding { get; set; }

        public GdtDateTimeFormatOfField FieldFormat4110 { get; set; } = GdtDateTimeFormatOfField.YearMonthDay;

        public GdtDateTimeFormatOfField FieldFormat3103 { get; set; } = GdtDateTimeFormatOfField.DayMonthYear;

        public GdtDateTimeFormatOfField FieldFormat8512 { get; set; } = GdtDateTimeFormatOfField.IgnoreField;

        public GdtImportDmpIdentifier ImportDmpIdentifier { get; set; }

        public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; } = false;

        public bool UseFirstInducer { get; set; } = false;

        public bool KeepFileAfterRead { get; set; } = false;

        /// <summary>
        /// Get-only: SetConfiguration changes its members in place, and ProcessFileAsync reads them
        /// again for each file.
        /// </summary>
        public ChangeDiagnosesSettings ChangeDiagnosesSettings { get; } = new ChangeDiagnosesSettings();

        /// <summary>
        /// The type, path, encoding, date format and DMP settings are reset to their defaults
        /// first, so a missing or unparsable key gives the default. The three bool flags and the
        /// diagnoses settings are only overwritten when their key is present and parses; otherwise
        /// they keep their current value.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            // Importverzeichnis
            ImportType = ImportType.File;
            if (configuration.ContainsKey(ImportTypeKey))
            {
                // Exact, case-sensitive comparison with the enum name. Any other text keeps File.
                if (configuration[ImportTypeKey] == ImportType.File.ToString())
                {
                    ImportType = ImportType.File;
                }
                else if (configuration[ImportTypeKey] == ImportType.Path.ToString())
                {
                    ImportType = ImportType.Path;
                }
            }

            ImportPath = (configuration.ContainsKey(ImportPathKey)) ? configuration[ImportPathKey] : "";

            // Dateierweiterungen für den Import
            ImportFileExtensions = (configuration.ContainsKey(ImportFileExtensionsKey)) ? configuration[ImportFileExtensionsKey] : "";

            // Fehlerbehandlung
            ErrorHandling = ErrorHandlingType.Delete;
            if (configuration.ContainsKey(ErrorHandlingKey))
            {
                if (configuration[ErrorHandlingKey] == ErrorHandlingType.Delete.ToString())
                {
                    ErrorHandling = ErrorHandlingType.Delete;
                }
                else if (configuration[ErrorHandlingKey] == ErrorHandlingType.Move.ToString())
                {
                    ErrorHandling = ErrorHandlingType.Move;
                }
            }

            // Fehler-Export-Verzeichnis
            ErrorPath = (configuration.ContainsKey(ErrorPathKey)) ? configuration[ErrorPathKey] : "";

            // Alternative Kodierung der Importdatei
            InputEncoding = null;
            // A numeric code page selects the encoding. Non-numeric text, or the null value
            // GetConfiguration writes when no encoding is set, leaves null. A number that is not a
            // known code page makes Encoding.GetEncoding throw out of this method.
            if (configuration.ContainsKey(InputEncodingKey))
            {
                int codePage;
                if (int.TryParse(configuration[InputEncodingKey], out codePage))
                {
                    InputEncoding = Encoding.GetEncoding(codePage);
                }
            }

            FieldFormat4110 = GdtDateTimeFormatOfField.YearMonthDay;
            if (configuration.ContainsKey(FieldFormat4110Key))
            {
                GdtDateTimeFormatOfField val;
                // Enum.TryParse also accepts numeric text, and any integer parses even if no
                // member has that value.
                if (Enum.TryParse(configuration[FieldFormat4110Key], out val))
                {
                    FieldFormat4110 = val;
                }
            }

            FieldFormat3103 = GdtDateTimeFormatOfField.DayMonthYear;
            if (configuration.ContainsKey(FieldFormat3103Key))
            {
                GdtDateTimeFormatOfField val;
                if (Enum.TryParse(configuration[FieldFormat3103Key], out val))
                {
                    FieldFormat3103 = val;
                }
            }

            FieldFormat8512 = GdtDateTimeFormatOfField.IgnoreField;
            if (configuration.ContainsKey(FieldFormat8512Key))
            {
                GdtDateTimeFormatOfField val;
                if (Enum.TryParse(configuration[FieldFormat8512Key], out val))
                {
                    FieldFormat8512 = val;
                }
            }

            ImportDmpIdentifier = GdtImportDmpIdentifier.IgnoreField;
            if (configuration.ContainsKey(ImportDmpIdentifierKey) && Enum.TryParse(configuration[ImportDmpIdentifierKey], out GdtImportDmpIdentifier dmpIdentifier))
            {
                ImportDmpIdentifier = dmpIdentifier;
            }

            if (configuration.TryGetValue(AutoDetectHeilfuersorgeAsPanelPatientKey, out string text) && bool.TryParse(text, out bool result))
            {
                AutoDetectHeilfuersorgeAsPanelPatient = result;
            }

            if (configuration.TryGetValue(UseFirstInducerKey, out text) && bool.TryParse(text, out result))
            {
                UseFirstInducer = result;
            }

            if (configuration.TryGetValue(KeepFileAfterReadKey, out text) && bool.TryParse(text, out result))
            {
                KeepFileAfterRead = result;
            }

            if (configuration.TryGetValue(CustomizeDiagnosesKey, out text) && bool.TryParse(text, out result))
            {
                ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = result;
            }

            if (configuration.TryGetValue(DiagnosesActionKey, out text) && Enum.TryParse(text, out DiagnosesAction diagnosesAction))
            {
                ChangeDiagnosesSettings.DiagnosesAction = diagnosesAction;
            }

            if (configuration.TryGetValue(SplitCommaSeparatedDiagnosesKey, out text) && bool.TryParse(text, out result))
            {
                ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = result;
            }

            if (configuration.TryGetValue(ShowDiagnosesWindowInForegroundKey, out text) && bool.TryParse(text, out result))
            {
                ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = result;
            }

            // Taken as is, including an empty string; the text is not checked.
            if (configuration.TryGetValue(FkDiagnosesLongNameKey, out text))
            {
                ChangeDiagnosesSettings.FkDiagnosesLongName = text;
            }

            if (configuration.TryGetValue(FkDiagnosesIcd10CodeKey, out text))
            {
                ChangeDiagnosesSettings.FkDiagnosesIcd10Code = text;
            }
        }

        /// <summary>
        /// Writes every setting in the string form SetConfiguration reads back. The encoding is
        /// stored as its code page number, or null when none is set.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>
            {
                { ImportTypeKey, ImportType.ToString() },
                { ImportPathKey, ImportPath },
                { ImportFileExtensionsKey, ImportFileExtensions },
                { ErrorHandlingKey, ErrorHandling.ToString() },
                { ErrorPathKey, ErrorPath },
                { InputEncodingKey, InputEncoding?.CodePage.ToString() },
                { FieldFormat4110Key, FieldFormat4110.ToString() },
                { FieldFormat3103Key, FieldFormat3103.ToString() },
                { FieldFormat8512Key, FieldFormat8512.ToString() },
                { AutoDetectHeilfuersorgeAsPanelPatientKey, AutoDetectHeilfuersorgeAsPanelPatient.ToString() },
                { UseFirstInducerKey, UseFirstInducer.ToString() },
                { ImportDmpIdentifierKey, ImportDmpIdentifier.ToString() },
                { KeepFileAfterReadKey, KeepFileAfterRead.ToString() },
                { CustomizeDiagnosesKey, ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter.ToString() },
                { DiagnosesActionKey, ChangeDiagnosesSettings.DiagnosesAction.ToString() },
                { SplitCommaSeparatedDiagnosesKey, ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses.ToString() },
                { ShowDiagnosesWindowInForegroundKey, ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground.ToString() },
                { FkDiagnosesLongNameKey, ChangeDiagnosesSettings.FkDiagnosesLongName },
                { FkDiagnosesIcd10CodeKey, ChangeDiagnosesSettings.FkDiagnosesIcd10Code }
            };
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            // Menu items are not offered; callers get a NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Can be called again on a running plugin: the old watcher is torn down first and the
        /// timer is replaced further down.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;

            if (fileWatcher != null)
            {
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
                fileWatcher = null;
            }

            // Import Pfad ist Datei oder Verzeichnis.
            var importPath = string.IsNullOrWhiteSpace(ImportPath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(ImportPath);
            // For ImportType.File only a non-blank path is required, since the file may appear
            // later and the watcher watches its parent directory.
            if (importPath == null || (ImportType == ImportType.Path && !Directory.Exists(importPath)))
            {
                PluginInvoker.ShowMessage($"Das angegebene GDT-Import-Verzeichnis {importPath} ist ungültig oder existiert nicht.", PluginMessageType.Error, "fenlaNex");
                return;
            }

            var errorPath = string.IsNullOrWhiteSpace(ErrorPath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(ErrorPath);
            // The error directory is checked only when failed files are to be moved.
            if (ErrorHandling == ErrorHandlingType.Move && (errorPath == null || !Directory.Exists(errorPath)))
            {
                PluginInvoker.ShowMessage($"Das angegebene GDT-Fehlerverzeichnis {errorPath} ist ungültig oder existiert nicht.", PluginMessageType.Error, "fenlaNex");
                return;
            }

            // In Path mode the extensions setting is used as a single wildcard pattern such as
            // "*.gdt", or "*.*" when it is blank. In File mode the parent directory is watched,
            // filtered by the file's own name.
            fileWatcher = new FileSystemWatcher
            {
                Path = (ImportType == ImportType.Path) ? importPath : Path.GetDirectoryName(importPath),
                Filter = (ImportType == ImportType.Path) ? (string.IsNullOrWhiteSpace(ImportFileExtensions) ? "*.*" : ImportFileExtensions) : Path.GetFileName(importPath),
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess
            };

            // Watcher events arrive on thread-pool threads and only queue the path;
            // DoQueueProcessing starts the work.
            fileWatcher.Created += (_, e) => { queue.AddOrReplace(e.FullPath); };
            fileWatcher.Changed += (_, e) => { queue.AddOrReplace(e.FullPath); };
            // Watcher failures are shown to the user as an error message; the watcher is not
            // restarted here.
            fileWatcher.Error += (_, e) => { ShowError(e.GetException()); };

            queueTimer?.Dispose();
            // Due time 0 and a period of QueueProcessingDelayInSeconds. The plugin is passed as
            // state because DoQueueProcessing is static.
            queueTimer = new Timer(DoQueueProcessing, this, 0, QueueProcessingDelayInSeconds * 1000);

            // Events are enabled only after the queue timer exists, so paths that are queued get
            // picked up.
            fileWatcher.EnableRaisingEvents = true;
            IsRunning = true;

            // Files already present at start are processed directly, without going through the
            // queue.
            if (ImportType == ImportType.File && File.Exists(importPath))
            {
                ProcessFileAsync(importPath);
            }
            else if (ImportType == ImportType.Path)
            {
                foreach (var file in Directory.EnumerateFiles(importPath, string.IsNullOrWhiteSpace(ImportFileExtensions) ? "*.*" : ImportFileExtensions))
                {
                    ProcessFileAsync(file);
                }
            }
        }

        public void Shutdown()
        {
            // Stops the timer first so no new queued work is started. Tasks already running
            // finish, but with PluginInvoker cleared their error messages are no longer shown.
            queueTimer?.Dispose();
            queue.Clear();

            if (fileWatcher != null)
            {
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
                fileWatcher = null;
            }

            IsRunning = false;
            PluginInvoker = null;
        }
        #endregion

        #region Private
        /// <summary>
        /// Starts one background task per file and returns at once. Each task builds its own
        /// GdtReader and filter, so several files can be read in parallel.
        /// </summary>
        private void ProcessFileAsync(string filePath)
        {
            // Stays null when diagnoses are not customised, which later means the order is never
            // held back by a filter.
            ChangeDiagnosisFilter filter = null;

            Task.Factory.StartNew(() =>
            {
                var reader = new GdtReader
                {
                    DateTimeFormatField4110 = this.FieldFormat4110,
                    DateTimeFormatField3103 = this.FieldFormat3103,
                    DateTimeFormatField8512 = this.FieldFormat8512,
                    ImportDmpIdentifier = this.ImportDmpIdentifier,
                    UseFirstInducer = UseFirstInducer
                };

                if (ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter)
                {
                    filter = GetChangeDiagnosisFilter();
                    reader.Filters.Add(filter);
                }

                try
                {
                    // File can still be in access by another process. Wait 30 seconds for max. until processing the file while checking file access.
                    bool fileAccessFailed;
                    // Opening with FileShare.None succeeds only when no other handle holds the
                    // file. Only IOException is retried, so for example an access-denied error
                    // goes straight to the error handling below.
                    DateTime stopTryAccess = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                    do
                    {
                        try
                        {
                            // Versuche die Datei zu öffnen.
                            using (File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                            {
                                // Dateizugriff OK.
                            }

                            // Erfolg, Dateizugriff OK. Warteschleife verlassen.
                            fileAccessFailed = false;
                        }

                        catch (IOException)
                        {
                            fileAccessFailed = true;
                            Thread.Sleep(125); // Warten
                        }
                    }
                    while (fileAccessFailed && (stopTryAccess > DateTime.Now));

                    // On a timeout the file is only logged and left where it is; neither delete
                    // nor move applies.
                    if (!fileAccessFailed)
                    {
                        // The last argument is true only when an encoding has been configured.
                        var data = reader.ParseGdtFile(filePath, InputEncoding, InputEncoding != null);
                        // The file is deleted before the event is raised. The loop repeats until
                        // the file is gone or the access timeout passes, and each failed delete is
                        // swallowed. If a handler then throws or the user cancels, the file cannot
                        // be imported again.
                        if (!KeepFileAfterRead && File.Exists(filePath))
                        {
                            DateTime stopTryDelete = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                            do
                            {
                                try
                                {
                                    // Verwendete Datei löschen.
                                    File.Delete(filePath);
                                }
                                catch
                                {
                                    Thread.Sleep(125); // Warten
                                }
                            }
                            while (!KeepFileAfterRead && File.Exists(filePath) && (stopTryDelete > DateTime.Now));

                            if (File.Exists(filePath))
                            {
                                Log.WarnFormat("File {0} could not be deleted after reading.", filePath);
                            }
                        }

                        // Without a filter the order is always passed on.
                        if (filter == null || !filter.CancelProcessing)
                        {
                            RaiseImportDataReadyEvent(data);
                        }
                    }
                    else
                    {
                        Log.WarnFormat("File access to file {0} failed for about {1} seconds. File ignored.", filePath, FileTryAccessTimeoutInSeconds);
                    }
                }
                catch (Exception exception)
                {
                    #region Fehlerbehandlung
                    try
                    {
                        // Reached for parse errors, access errors other than IOException, and
                        // exceptions from event handlers. Cleanup failures are swallowed, so the
                        // original error is still logged and shown.
                        switch (ErrorHandling)
                        {
                            case ErrorHandlingType.Delete:
                                File.Delete(filePath);
                                break;
                            case ErrorHandlingType.Move:
                                // Builds a prefix for the file name from the current local time in
                                // the current culture's format. Spaces become underscores, dots,
                                // slashes and colons become hyphens, and underscores stay
                                // underscores.
                                var fileDateTime = DateTime.Now.ToString().Replace("_", " ").Replace(" ", "_").Replace(".", "-").Replace("/", "-").Replace(":", "-");
                                string name = fileDateTime + "_"
                                 + Path.GetFileName(filePath);

                                // Expanded again here because Start checked only its own local
                                // copy of the expanded path.
                                var errorPath = EnvironmentVariablesHelper.ExpandEnvironmentVariables(ErrorPath);
                                File.Move(filePath, Path.Combine(errorPath, name));
                                break;
                        }
                    }
                    catch { }
                    #endregion

                    Log.Error("Fehler beim Lesen der GDT-Datei.", exception);
                    ShowError("Beim Lesen der GDT ist ein Fehler aufgetreten." + Environment.NewLine + Environment.NewLine + exception.Message);
                }
            });
        }

        /// <summary>
        /// PerDialog turns on the selection field and RemoveAll strips the diagnoses. ApplyAll leaves
        /// both off, so diagnoses pass through unchanged.
        /// </summary>
        private ChangeDiagnosisFilter GetChangeDiagnosisFilter()
        {
            var diagnosisFilter = new ChangeDiagnosisFilter
            {
                CommaSplitting = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses,
                WithSelectionField = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.PerDialog,
                DiagnoseWithLongName = true,
                RemoveDiagnosisEntry = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.RemoveAll,
                FkDiagnosesLongName = ChangeDiagnosesSettings.FkDiagnosesLongName,
                FkDiagnosesIcd10Code = ChangeDiagnosesSettings.FkDiagnosesIcd10Code
            };

            diagnosisFilter.DiagnosesDetermined += (_, e) =>
            {
                // The form runs on the host's main thread. Its result decides whether the order is
                // passed on. After Shutdown no form is shown and the diagnoses pass unchanged.
                InvokeOnMainThread(() =>
                {
                    var processingDone = ShowDiagnosesSelectionForm(e.Diagnoses);
                    e.CancelProcessing = !processingDone;
                });
            };

            return diagnosisFilter;
        }

        /// <summary>
        /// Timer callback: takes at most one path from the queue per tick and starts it; an empty
        /// queue does nothing.
        /// </summary>
        private static void DoQueueProcessing(object instanceReference)
        {
            if (!(instanceReference is ImportPlugin instance))
                throw new ArgumentNullException(nameof(instance));

            var workItem = instance.queue.GetNextAndRemove();
            if (workItem != null)
            {
                instance.ProcessFileAsync(workItem);
            }
        }
        #endregion

        /// <summary>
        /// Filled by watcher events and emptied by the timer callback, so it is used from several
        /// threads.
        /// </summary>
        private ProcessQueue<string> queue = new ProcessQueue<string>();
        /// <summary>
        /// Created by Start and released by Shutdown or by the next Start.
        /// </summary>
        private Timer queueTimer;
    }
}
