/*
 * Watches a single file or a directory for GDT files, parses each one into an OrderPrepare and
 * hands it to subscribers of ImportDataReady. SetConfiguration and GetConfiguration round-trip the
 * settings through a string dictionary keyed by property names. Start checks the paths and starts
 * a FileSystemWatcher that only queues paths into a ProcessQueue. A one-second timer takes paths
 * from that queue and passes them to ProcessFileAsync, which waits for exclusive access, parses
 * the file, optionally filters diagnoses, deletes the file and raises the event. Subclasses supply
 * the configuration dialog and the diagnoses selection form, and Shutdown stops the timer, the
 * queue and the watcher.
 */
using fenlaNex.Connect.GDT.BL.Import.Configuration;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Shared;
using System;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.GDT.BL.Import
{
    [Export(typeof(IImportPlugin))]
    [Component("gdt_import")]
    public abstract class ImportPlugin : IImportPlugin
    {
        #region Logging

        /// <summary>
        /// The logger is keyed by the base type, so every subclass logs under the ImportPlugin
        /// name.
        /// </summary>
        private readonly ILog Log = LogManager.GetLogger(typeof(ImportPlugin));

        #endregion Logging

        #region IPluginCommon Members

        public string Vendor
        {
            get
            {
                // The assembly's file version resource is read again on every access, and its
                // CompanyName is returned.
                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return versionInfo.CompanyName;
            }
        }

        public string Name => "GDT";
        /// <summary>
        /// This becomes true only after Start has passed both path checks; Shutdown resets it.
        /// </summary>
        public bool IsRunning { get; private set; }
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.Import;
        #endregion IPluginCommon Members

        /// <summary>
        /// The invoker is null before Start and after Shutdown. The helper methods below use ?. on
        /// it, so at those times their messages and main-thread actions are dropped.
        /// </summary>
        private IPluginInvoker PluginInvoker { get; set; }

        /// <summary>
        /// These initial values equal the fallbacks that SetConfiguration applies when a key is
        /// missing or does not parse.
        /// </summary>
        public GdtDateTimeFormatOfField FieldFormat4110 { get; set; } = GdtDateTimeFormatOfField.YearMonthDay;
        public GdtDateTimeFormatOfField FieldFormat3103 { get; set; } = GdtDateTimeFormatOfField.DayMonthYear;
        public GdtDateTimeFormatOfField FieldFormat8512 { get; set; } = GdtDateTimeFormatOfField.IgnoreField;

        /// <summary>
        /// Kasselaufträge werden anhand gefundener Auffträge mit dem Kassennamen "Heilfürsorge" als Heilfürsorgepatienten herausgefiltert,
        /// wenn folgende Bedingungen erfüllt sind: der Versichertennummer oder Versichertenstatus keine Buchstaben enthalten sind
        /// </summary>
        public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; } = false;
        public bool KeepFileAfterRead { get; set; } = false;
        /// <summary>
        /// This property is get-only, so SetConfiguration changes the members of this one instance
        /// in place, and only for keys that are present and parse.
        /// </summary>
        public ChangeDiagnosesSettings ChangeDiagnosesSettings { get; } = new ChangeDiagnosesSettings();

        // number of seconds to wait for exclusive access to open file-stream.
        private const int FileTryAccessTimeoutInSeconds = 30;
        // number of seconds to delay the processing of an file; GDT programs return the file in some applications in more than one step
        private const int QueueProcessingDelayInSeconds = 1;
        /// <summary>
        /// The queue is keyed by full path. Repeated Created and Changed events for one file
        /// therefore collapse into a single entry whose timestamp is refreshed each time. The entry
        /// becomes available only after ExpiryTimeInSeconds (default 1) without a new event.
        /// </summary>
        private ProcessQueue<string> queue = new ProcessQueue<string>();
        /// <summary>
        /// The timer calls DoQueueProcessing periodically. Start replaces it and Shutdown disposes
        /// it.
        /// </summary>
        private Timer queueTimer;

        #region IImportPlugin Members

        public event ImportDataReadyEvent ImportDataReady;

        /// <summary>
        /// An order is marked as Panel only when the option is on, the insurance name contains
        /// "Heilfürsorge" and neither InsurantNumber nor InsurantId contains a letter. For example,
        /// the name "Heilfürsorge Bayern" with number "123456" becomes Panel, while number "A123"
        /// leaves the account type unchanged. The method never switches an order away from Panel.
        /// </summary>
        private void RaiseImportDataReadyEvent(OrderPrepare orderData)
        {
            // Kasselaufträge werden anhand gefundener Auffträge mit dem Kassennamen "Heilfürsorge" als Heilfürsorgepatienten herausgefiltert,
            // wenn der importierte Auftrag einen Kassennamen enthält
            if (AutoDetectHeilfuersorgeAsPanelPatient && !string.IsNullOrWhiteSpace(orderData.Order.Insurance?.HealthInsuranceName))
            {
                // The match ignores case under the current culture and may appear anywhere in the
                // name.
                bool containsHeilfuersorge = (orderData.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0);
                // A null number counts as having no letter, so missing values do not block the
                // Panel marking.
                bool insuranceNoContainsNoLetter = orderData.Order.Insurance.InsurantNumber == null || !orderData.Order.Insurance.InsurantNumber.Any(x => Char.IsLetter(x));
                bool insuranceStateContainsNoLetter = orderData.Order.Insurance.InsurantId == null || !orderData.Order.Insurance.InsurantId.Any(x => Char.IsLetter(x));

                if (containsHeilfuersorge && insuranceNoContainsNoLetter && insuranceStateContainsNoLetter)
                {
                    Log.Debug("Kassenname enthält 'Heilfürsorge' und Versichertennummer und -ID enthält keinen Buchstaben: Auftrag wird als Kassenauftrag markiert.");
                    orderData.Order.Insurance.AccountType = OrderPrepareAccountType.Panel;
                }
            }
            // Each event carries exactly one order and an empty string. Without subscribers the
            // parsed order is discarded.
            ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(new OrderPrepare[] { orderData }, ""));
        }

        public abstract bool ShowConfigureDialog();

        #endregion IImportPlugin Members

        #region Diagnoses-Methods

        /// <summary>
        /// The method should open a dialog from the UI, which allows the user to select diagnoses
        /// </summary>
        /// <param name="diagnoses"></param>
        /// <returns></returns>
        protected abstract bool ShowDiagnosesSelectionForm(List<string> diagnoses);

        #endregion Diagnoses-Methods

        #region Helper-Methods

        private void ShowError(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Error);
        }
        private void ShowError(Exception exception)
        {
            ShowError(exception.ToString());
        }
        private void ShowNotice(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Notice);
        }
        /// <summary>
        /// The action runs only while an invoker is set. For the diagnoses dialog this means the
        /// handler in GetChangeDiagnosisFilter leaves CancelProcessing untouched after Shutdown.
        /// </summary>
        private void InvokeOnMainThread(Action action)
        {
            PluginInvoker?.InvokeOnMainThread(action);
        }

        #endregion Helper-Methods

        #region IDispose Members

        /// <summary>
        /// When disposing is true, only the file watcher is released here; the queue timer is
        /// disposed in Start and Shutdown.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (fileWatcher != null)
                    fileWatcher.Dispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDispose Members

        #region Configuration

        public ImportType ImportType { get; set; }
        public string ImportPath { get; set; }
        public string ImportFileExtensions { get; set; }
        public ErrorHandlingType ErrorHandling { get; set; }
        public string ErrorPath { get; set; }
        public Encoding InputEncoding { get; set; }
        public GdtImportDmpIdentifier ImportDmpIdentifier { get; set; }

        /// <summary>
        /// Keys are the property names, so renaming a property also changes the stored key, and
        /// previously saved values for it would no longer be read.
        /// </summary>
        private const string ImportTypeKey = nameof(ImportType);
        private const string ImportPathKey = nameof(ImportPath);
        private const string ImportFileExtensionsKey = nameof(ImportFileExtensions);
        private const string ErrorHandlingKey = nameof(ErrorHandling);
        private const string ErrorPathKey = nameof(ErrorPath);
        private const string InputEncodingKey = nameof(InputEncoding);
        private const string FieldFormat4110Key = nameof(FieldFormat4110);
        private const string FieldFormat3103Key = nameof(FieldFormat3103);
        private const string FieldFormat8512Key = nameof(FieldFormat8512);
        private const string AutoDetectHeilfuersorgeAsPanelPatientKey = nameof(AutoDetectHeilfuersorgeAsPanelPatient);
        private const string ImportDmpIdentifierKey = nameof(ImportDmpIdentifier);
        private const string KeepFileAfterReadKey = nameof(KeepFileAfterRead);

        /// <summary>
        /// This key is a fixed string rather than nameof, because the matching property is
        /// ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter.
        /// </summary>
        private const string CustomizeDiagnosesKey = "CustomizeDiagnoses";
        /// <summary>
        /// For a member of another object, nameof yields only the last name, for example
        /// "FieldIdentifier".
        /// </summary>
        private const string FieldIdentifierKey = nameof(ChangeDiagnosesSettings.FieldIdentifier);
        private const string DiagnosesActionKey = nameof(ChangeDiagnosesSettings.DiagnosesAction);
        private const string SplitCommaSeparatedDiagnosesKey = nameof(ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses);
        private const string ShowDiagnosesWindowInForegroundKey = nameof(ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground);

        /// <summary>
        /// The first group of settings, up to ImportDmpIdentifier, is reset to a default and then
        /// overwritten only by a valid value. The later flags and diagnoses settings keep their
        /// current value when their key is missing or invalid, so calling this twice can leave them
        /// as they were.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            ImportType = ImportType.File;
            if (configuration.ContainsKey(ImportTypeKey))
            {
                // The comparison is exact and case-sensitive against the enum name. "file" or an
                // unknown text leaves ImportType at File.
                if (configuration[ImportTypeKey] == ImportType.File.ToString())
                    ImportType = ImportType.File;
                else if (configuration[ImportTypeKey] == ImportType.Path.ToString())
                    ImportType = ImportType.Path;
            }
            ImportPath = configuration.ContainsKey(ImportPathKey) ? configuration[ImportPathKey] : "";
            ImportFileExtensions = configuration.ContainsKey(ImportFileExtensionsKey) ? configuration[ImportFileExtensionsKey] : "";

            ErrorHandling = ErrorHandlingType.Delete;
            if (configuration.ContainsKey(ErrorHandlingKey))
            {
                if (configuration[ErrorHandlingKey] == ErrorHandlingType.Delete.ToString())
                    ErrorHandling = ErrorHandlingType.Delete;
                else if (configuration[ErrorHandlingKey] == ErrorHandlingType.Move.ToString())
                    ErrorHandling = ErrorHandlingType.Move;
            }
            ErrorPath = configuration.ContainsKey(ErrorPathKey) ? configuration[ErrorPathKey] : "";

            // For example, "1252" selects code page 1252 and "abc" leaves null. A number that is
            // not a known code page makes Encoding.GetEncoding throw out of this method. A null
            // encoding is passed on to ParseGdtFile together with a false third argument.
            InputEncoding = null;
            if (configuration.ContainsKey(InputEncodingKey))
            {
                if (int.TryParse(configuration[InputEncodingKey], out int cp))
                {
                    InputEncoding = Encoding.GetEncoding(cp);
                }
            }

            FieldFormat4110 = GdtDateTimeFormatOfField.YearMonthDay;
            if (configuration.ContainsKey(FieldFormat4110Key))
            {
                // Enum.TryParse also accepts numeric strings, so "7" is stored as 7 even if no
                // enum member has that value.
                if (Enum.TryParse(configuration[FieldFormat4110Key], out GdtDateTimeFormatOfField f4110))
                {
                    FieldFormat4110 = f4110;
                }
            }

            FieldFormat3103 = GdtDateTimeFormatOfField.DayMonthYear;
            if (configuration.ContainsKey(FieldFormat3103Key))
            {
                if (Enum.TryParse(configuration[FieldFormat3103Key], out GdtDateTimeFormatOfField f3103))
                {
                    FieldFormat3103 = f3103;
                }
            }

            FieldFormat8512 = GdtDateTimeFormatOfField.IgnoreField;
            if (configuration.ContainsKey(FieldFormat8512Key))
            {
                if (Enum.TryParse(configuration[FieldFormat8512Key], out GdtDateTimeFormatOfField f8512))
                {
                    FieldFormat8512 = f8512;
                }
            }

            ImportDmpIdentifier = GdtImportDmpIdentifier.IgnoreField;
            if (configuration.ContainsKey(ImportDmpIdentifierKey))
            {
                if (Enum.TryParse(configuration[ImportDmpIdentifierKey], out GdtImportDmpIdentifier dmp))
                {
                    ImportDmpIdentifier = dmp;
                }
            }

            // bool.TryParse ignores case, so the "True" and "False" written by GetConfiguration
            // read back correctly.
            if (configuration.TryGetValue(AutoDetectHeilfuersorgeAsPanelPatientKey, out string value) && bool.TryParse(value, out bool autoDetect))
            {
                AutoDetectHeilfuersorgeAsPanelPatient = autoDetect;
            }

            if (configuration.TryGetValue(KeepFileAfterReadKey, out value) && bool.TryParse(value, out bool keepFile))
            {
                KeepFileAfterRead = keepFile;
            }

            if (configuration.TryGetValue(CustomizeDiagnosesKey, out value) && bool.TryParse(value, out bool customize))
            {
                ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = customize;
            }

            // The value is taken verbatim, including an empty string.
            if (configuration.TryGetValue(FieldIdentifierKey, out value))
            {
                ChangeDiagnosesSettings.FieldIdentifier = value;
            }

            if (configuration.TryGetValue(DiagnosesActionKey, out value) && Enum.TryParse(value, out DiagnosesAction diagnosesAction))
            {
                ChangeDiagnosesSettings.DiagnosesAction = diagnosesAction;
            }
            if (configuration.TryGetValue(SplitCommaSeparatedDiagnosesKey, out value) && bool.TryParse(value, out bool splitCommaSeparatedDiagnoses))
            {
                ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = splitCommaSeparatedDiagnoses;
            }
            if (configuration.TryGetValue(ShowDiagnosesWindowInForegroundKey, out value) && bool.TryParse(value, out bool showDiagnosesWindowInForeground))
            {
                ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = showDiagnosesWindowInForeground;
            }
        }

        /// <summary>
        /// Values may be null, for instance InputEncoding when none is set, or the paths before
        /// SetConfiguration has run. Feeding such a dictionary back into SetConfiguration gives
        /// null encoding and empty paths. All keys are distinct, so none of the Add calls fails.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            var configuration = new Dictionary<string, string>
            {
                { ImportTypeKey, ImportType.ToString() },
                { ImportPathKey, ImportPath },
                { ImportFileExtensionsKey, ImportFileExtensions },
                { ErrorHandlingKey, ErrorHandling.ToString() },
                { ErrorPathKey, ErrorPath },
                { InputEncodingKey, InputEncoding?.CodePage.ToString() }
            };
            configuration.Add(FieldFormat4110Key, FieldFormat4110.ToString());
            configuration.Add(FieldFormat3103Key, FieldFormat3103.ToString());
            configuration.Add(FieldFormat8512Key, FieldFormat8512.ToString());
            configuration.Add(AutoDetectHeilfuersorgeAsPanelPatientKey, AutoDetectHeilfuersorgeAsPanelPatient.ToString());
            configuration.Add(ImportDmpIdentifierKey, ImportDmpIdentifier.ToString());
            configuration.Add(KeepFileAfterReadKey, KeepFileAfterRead.ToString());

            configuration.Add(CustomizeDiagnosesKey, ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter.ToString());
            configuration.Add(FieldIdentifierKey, ChangeDiagnosesSettings.FieldIdentifier);
            configuration.Add(DiagnosesActionKey, ChangeDiagnosesSettings.DiagnosesAction.ToString());
            configuration.Add(SplitCommaSeparatedDiagnosesKey, ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses.ToString());
            configuration.Add(ShowDiagnosesWindowInForegroundKey, ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground.ToString());

            return configuration;
        }

        #endregion Configuration

        #region Menu

        /// <summary>
        /// This plugin offers no menu, and any call throws.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        #endregion Menu

        #region Execution

        /// <summary>
        /// The steps run in order: keep the invoker, tear down any previous watcher so that Start
        /// can run again, check the paths, build the watcher, replace the timer, enable events and
        /// then process files that already exist. If a path check fails, the method returns before
        /// IsRunning is set.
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

            // In File mode only a non-empty path is required, and the file itself need not exist
            // yet.
            var importPath = string.IsNullOrWhiteSpace(ImportPath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(ImportPath);
            if (importPath == null || (ImportType == ImportType.Path && !Directory.Exists(importPath)))
            {
                PluginInvoker.ShowMessage($"Das angegebene GDT-Import-Verzeichnis {importPath} ist ungültig oder existiert nicht.", PluginMessageType.Error);
                return;
            }

            var errorPath = string.IsNullOrWhiteSpace(ErrorPath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(ErrorPath);
            // The error directory is checked only when ErrorHandling is Move.
            if ((ErrorHandling == ErrorHandlingType.Move) && (errorPath == null || !Directory.Exists(errorPath)))
            {
                PluginInvoker.ShowMessage($"Das angegebene GDT-Fehlerverzeichnis {errorPath} ist ungültig oder existiert nicht.", PluginMessageType.Error);
                return;
            }

            // In Path mode the watcher covers the directory and uses the extension setting as one
            // wildcard pattern, defaulting to "*.*". In File mode it watches the parent directory
            // and filters on the file name, for example "C:\gdt\in.gdt" gives Path "C:\gdt" and
            // Filter "in.gdt".
            fileWatcher = new FileSystemWatcher
            {
                Path = (ImportType == ImportType.Path) ? importPath : Path.GetDirectoryName(importPath),
                Filter = (ImportType == ImportType.Path) ? (string.IsNullOrWhiteSpace(ImportFileExtensions) ? @"*.*" : ImportFileExtensions) : Path.GetFileName(importPath),
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.LastAccess
            };
            // Events only queue the path, so a file written in several steps is processed once it
            // has been quiet. For a last write at t=10.0, a tick at 10.5 skips the file because
            // 10.0 is not before 9.5, and the tick at 11.5 takes it.
            fileWatcher.Created += (_, e) =>
           {
               this.queue.AddOrReplace(e.FullPath);
           };
            fileWatcher.Changed += (_, e) =>
            {
                this.queue.AddOrReplace(e.FullPath);
            };
            // Watcher errors are shown to the user, but the watcher is not restarted here.
            fileWatcher.Error += (_, e) =>
            {
                this.ShowError(e.GetException());
            };

            queueTimer?.Dispose();
            // The first tick is immediate and later ticks follow every 1000 ms. Each tick takes at
            // most one path, so five ready files need about five ticks.
            queueTimer = new Timer(DoQueueProcessing, this, 0, QueueProcessingDelayInSeconds * 1000);
            fileWatcher.EnableRaisingEvents = true;

            IsRunning = true;

            // Files present before Start are processed directly without the queue delay.
            if (ImportType == ImportType.File)
            {
                if (File.Exists(importPath))
                {
                    ProcessFileAsync(importPath);
                }
            }
            else if (ImportType == ImportType.Path)
            {
                foreach (string filePath in Directory.EnumerateFiles(
                    importPath,
                    string.IsNullOrWhiteSpace(ImportFileExtensions) ? @"*.*" : ImportFileExtensions))
                {
                    ProcessFileAsync(filePath);
                }
            }
        }



        /// <summary>
        /// The timer is disposed first so no further tick takes a path from the queue. Tasks from
        /// ProcessFileAsync that have already started are not stopped, and after this their error
        /// messages are dropped because PluginInvoker is null.
        /// </summary>
        public void Shutdown()
        {
            queueTimer?.Dispose();
            this.queue.Clear();
            if (fileWatcher != null)
            {
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
                fileWatcher = null;
            }
            IsRunning = false;
            PluginInvoker = null;
        }

        /// <summary>
        /// The timer passes the plugin instance as its state. When nothing has waited long enough,
        /// GetNextAndRemove returns null and the tick does nothing.
        /// </summary>
        private static void DoQueueProcessing(object instanceReference)
        {
            var instance = instanceReference as ImportPlugin;
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }
            var filePath = instance.queue.GetNextAndRemove();
            if (filePath != null)
            {
                instance.ProcessFileAsync(filePath);
            }
        }

        FileSystemWatcher fileWatcher = null;

        /// <summary>
        /// A new filter is built for each file. PerDialog sets WithSelectionField, RemoveAll sets
        /// RemoveDiagnosisEntry, and ApplyAll leaves both false. DiagnoseWithLongName is always
        /// true.
        /// </summary>
        private ChangeDiagnosisFilter GetChangeDiagnosisFilter()
        {
            var changeDiagnosisFilter = new ChangeDiagnosisFilter
            {
                CommaSplitting = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses,
                DiagnoseLongNameFK = ChangeDiagnosesSettings.FieldIdentifier,
                WithSelectionField = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.PerDialog,
                DiagnoseWithLongName = true,
                RemoveDiagnosisEntry = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.RemoveAll
            };

            // The selection form runs on the main thread through the invoker, and a false result
            // sets CancelProcessing on the event args. ProcessFileAsync later reads the filter's
            // CancelProcessing to decide whether to raise the order.
            changeDiagnosisFilter.DiagnosesDetermined += (_, e) =>
            {
                InvokeOnMainThread(() =>
                {
                    var canceled = !ShowDiagnosesSelectionForm(e.Diagnoses);
                    e.CancelProcessing = canceled;
                });
            };
            return changeDiagnosisFilter;
        }


        /// <summary>
        /// Each call starts an independent task and reads the settings at that moment, so
        /// configuration changes affect only files started afterwards.
        /// </summary>
        private void ProcessFileAsync(string filePath)
        {
            Task.Factory.StartNew(() =>
            {
                GdtReader gdtReader = new GdtReader
                {
                    DateTimeFormatField4110 = FieldFormat4110,
                    DateTimeFormatField3103 = FieldFormat3103,
                    DateTimeFormatField8512 = FieldFormat8512,
                    ImportDmpIdentifier = ImportDmpIdentifier,
                };

                ChangeDiagnosisFilter changeDiagnosisFilter = null;
                if (ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter)
                {
                    changeDiagnosisFilter = GetChangeDiagnosisFilter();
                    gdtReader.Filters.Add(changeDiagnosisFilter);
                }

                try
                {
                    /*
                     * Block for serialized file access since the sending GDT program may use "FileShare.None" 
                     * when processing the GDT file to obtain "exclusive access" to the file.
                     * We are waiting here for serialized file access while that program is processing the file.
                     */
                    DateTime dtEnd = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                    // Opening with FileShare.None and closing at once only tests whether another
                    // program still holds the file. With a retry every 125 ms for 30 seconds, that
                    // is about 240 attempts. FileNotFoundException is an IOException, so a
                    // vanished file is retried until the timeout.
                    bool fileAccessFailed = true;
                    do
                    {
                        try
                        {
                            using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                            {
                                // dummy body
                            }
                            fileAccessFailed = false; // file access possible - break loop by condition
                        }
                        catch (IOException)
                        {
                            fileAccessFailed = true;
                            Thread.Sleep(125); // retry every some milliseconds while the other program is active
                        }
                    } while (fileAccessFailed && dtEnd > DateTime.Now);

                    if (!fileAccessFailed)
                    {
                        // The third argument is true only when an encoding was configured.
                        var order = gdtReader.ParseGdtFile(filePath, InputEncoding, InputEncoding != null);
                        // Deletion precedes raising the event. Deletion is retried for up to the
                        // access timeout; if it still fails, the order is raised and the file stays.
                        DateTime deleteEnd = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                        // Exceptions from File.Delete are swallowed. The file is deleted even when
                        // the diagnoses dialog was cancelled, because the cancel check comes
                        // afterwards.
                        while (!KeepFileAfterRead && File.Exists(filePath) && deleteEnd > DateTime.Now)
                        {
                            try
                            {
                                File.Delete(filePath);
                            }
                            catch
                            {
                                //GDT ist noch gesperrt, falls GDT von einem Programm eingelesen wird, welches GDT als Community-Version einlesen muss
                                Thread.Sleep(125);
                            }
                        };

                        // Without a filter the order is always raised; with one it is raised only
                        // if processing was not cancelled.
                        if ((changeDiagnosisFilter == null) || (!changeDiagnosisFilter.CancelProcessing))
                            RaiseImportDataReadyEvent(order);
                    }
                    else
                    {
                        // The file stays in place and is not queued again, so only a later watcher
                        // event or a new Start will pick it up.
                        Log.WarnFormat("File access to file {0} failed for about {1} seconds. File ignored.", filePath, FileTryAccessTimeoutInSeconds);
                    }
                }
                catch (Exception ex)
                {
                    // The try also covers RaiseImportDataReadyEvent, so an exception from a
                    // subscriber triggers delete or move even though the order was already
                    // delivered. Failures of delete or move are ignored.
                    try
                    {
                        if (ErrorHandling == ErrorHandlingType.Delete)
                        {
                            File.Delete(filePath);
                        }
                        if (ErrorHandling == ErrorHandlingType.Move)
                        {
                            // The name is the current time in the culture's default format, with
                            // spaces turned into underscores and dots, slashes and colons into
                            // hyphens, then "_" and the original name. For example, "14:05:09"
                            // becomes "14-05-09" and in.gdt ends as "<stamp>_in.gdt".
                            var strFileName = DateTime.Now.ToString().Replace(@"_", @" ").Replace(@" ", @"_").Replace(@".", @"-").Replace(@"/", @"-").Replace(@":", @"-") + "_" + Path.GetFileName(filePath);
                            // ErrorPath is expanded again here instead of reusing the value
                            // checked in Start. If the target name already exists, File.Move
                            // throws, the error is ignored and the file stays where it is.
                            string errorPath = EnvironmentVariablesHelper.ExpandEnvironmentVariables(ErrorPath);
                            File.Move(filePath, Path.Combine(errorPath, strFileName));
                        }
                    }
                    catch
                    { }
                    // The full exception goes to the log, while the user sees only its Message.
                    Log.Error("Fehler beim Lesen der GDT-Datei.", ex);
                    ShowError("Beim Lesen der GDT ist ein Fehler aufgetreten." + Environment.NewLine + Environment.NewLine + ex.Message);
                }
            });
        }

        #endregion Execution
    }
}
