/*
 * Watches a configured LDT file or directory, turns each new file into OrderPrepare orders and
 * hands them on through the ImportDataReady event. SetConfiguration reads the settings from a
 * string dictionary and GetConfiguration writes them back to one. Start must follow
 * SetConfiguration: it expands and validates the paths, creates the FileSystemWatcher and queues
 * any files already present. Each file runs in its own task: it waits for exclusive access,
 * decodes the bytes, groups the records into header, transfer and footer chunks, converts each
 * chunk, deletes the file and raises the event, with an optional diagnoses dialog on the main
 * thread. On failure the file is deleted or moved to the error directory, and subclasses supply
 * the configuration dialog and the diagnoses form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.LDT.BL.Import.Configuration;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

using log4net;

namespace fenlaNex.Connect.LDT.BL.Import
{
    [global::fenlaNex.Connect.Core.Component("ldt_import")]
    public abstract class ImportPlugin : IImportPlugin, IDisposable
    {
        /// <summary>
        /// Number of seconds that both the exclusive open and the delete of an incoming file are
        /// retried before giving up.
        /// </summary>
        private const int FileTryAccessTimeoutInSeconds = 30;

        #region plugin ui keys

        /// <summary>
        /// Dictionary keys shared by GetConfiguration and SetConfiguration; if a key is renamed,
        /// values stored under the old name are no longer read.
        /// </summary>
        private const string ImportTypeKey = "ImportType";
        private const string ImportPathKey = "ImportPath";
        private const string ImportFileExtensionsKey = "ImportFileExtensions";
        private const string ErrorHandlingKey = "ErrorHandling";
        private const string ErrorPathKey = "ErrorPath";
        private const string InputEncodingKey = "InputEncoding";
        
        private const string FieldFormat4110Key = "FieldFormat4110";
        private const string AutoDetectHeilfuersorgeAsPanelPatientKey = "AutoDetectHeilfuersorgeAsPanelPatient";
        private const string UseShortDateFormatForInsuranceStartEndKey = "UseShortDateFormatForInsuranceStartEnd";
        
        private const string CustomizeDiagnosesKey = "CustomizeDiagnoses";
        private const string FieldIdentifierKey = "FieldIdentifier";
        private const string DiagnosesActionKey = "DiagnosesAction";
        private const string SplitCommaSeparatedDiagnosesKey = "SplitCommaSeparatedDiagnoses";
        private const string ShowDiagnosesWindowInForegroundKey = "ShowDiagnosesWindowInForeground";
        
        #endregion

        private static readonly ILog Log = LogManager.GetLogger(typeof(ImportPlugin));

        /// <summary>
        /// Set by Start and cleared by Shutdown; used for warnings and to run the diagnoses dialog
        /// on the main thread.
        /// </summary>
        private IPluginInvoker pluginInvoker = null;
        /// <summary>
        /// Created anew on every successful Start and released by Shutdown or Dispose.
        /// </summary>
        private System.IO.FileSystemWatcher fileWatcher = null;

        /// <summary>
        /// Array copy of the LDT encoding list, for use by subclasses.
        /// </summary>
        protected Encoding[] AvailableEncodings { get; } = LdtEncoding.LdtEncodingTable.ToArray();

        public abstract bool ShowConfigureDialog();
        /// <summary>
        /// Called on the main thread by the diagnoses filter; a false return sets CancelProcessing
        /// on the filter's event arguments.
        /// </summary>
        protected abstract bool ShowDiagnosesSelectionForm(List<string> diagnoses);

        public virtual string Vendor => "Example Vendor AG";

        public virtual string Name => "LDT";

        public string ImportPath { get; set; }
        public ImportType ImportType { get; set; }
        public string ImportFileExtensions { get; set; }
        public ErrorHandlingType ErrorHandling { get; set; }
        public string ErrorPath { get; set; }
        public Encoding InputEncoding { get; set; }
        /// <summary>
        /// Set to true only once Start has passed path validation and enabled the watcher.
        /// </summary>
        public bool IsRunning { get; private set; } = false;
        public PluginCapabilityMask Capabilities { get; } = PluginCapabilityMask.EventBased;
        public bool AutoDetectHeilfuersorgeAsPanelPatient { get; set; } = false;
        public bool UseShortDateFormatForInsuranceStartEnd { get; set; } = false;
        /// <summary>
        /// The same settings object lives as long as the plugin; SetConfiguration changes its
        /// properties and does not replace it.
        /// </summary>
        public ChangeDiagnosesSettings ChangeDiagnosesSettings { get; } = new ChangeDiagnosesSettings();

        public event ImportDataReadyEvent ImportDataReady;

        /// <summary>
        /// Runs on the processing task's thread, not the main thread. When
        /// AutoDetectHeilfuersorgeAsPanelPatient is on, it may switch an order's account type to
        /// Panel before the event is raised.
        /// </summary>
        private void RaiseImportDataReadyEvent(OrderPrepare[] orderDataArray)
        {
            // korrigiere ggf. Kassentyp
            foreach (OrderPrepare order in orderDataArray)
            {
                if (AutoDetectHeilfuersorgeAsPanelPatient &&
                    !string.IsNullOrWhiteSpace(order.Order.Insurance?.HealthInsuranceName))
                {
                    // The insurer name must contain "Heilfürsorge" (case-insensitive), and neither
                    // the insurant number nor the insurant id may hold a letter; a null value
                    // counts as having no letter. For example, number "123456" with a null id
                    // gives Panel, while "A123" leaves the order unchanged.
                    if (order.Order.Insurance.HealthInsuranceName.IndexOf("Heilfürsorge", StringComparison.CurrentCultureIgnoreCase) >= 0
                        && !(order.Order.Insurance.InsurantNumber?.Any(x => char.IsLetter(x)) ?? false)
                        && !(order.Order.Insurance.InsurantId?.Any(x => char.IsLetter(x)) ?? false))
                    {
                        order.Order.Insurance.AccountType = OrderPrepareAccountType.Panel;
                    }
                }
            }

            // Passes an empty second argument; if there is no subscriber, nothing receives the
            // orders even though the file is already deleted.
            this.ImportDataReady?.Invoke(this, new ImportDataReadyEventArgs(orderDataArray, ""));
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException("GetMenuItems not supported.");
        }

        /// <summary>
        /// Writes every setting as a string. The encoding is stored as its code page number, or as
        /// null when none is set, which SetConfiguration reads back as no encoding.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            var configuration = new Dictionary<string, string>
            {
                { ImportTypeKey, this.ImportType.ToString() },
                { ImportPathKey, this.ImportPath },
                { ImportFileExtensionsKey, this.ImportFileExtensions },
                { ErrorHandlingKey, this.ErrorHandling.ToString() },
                { ErrorPathKey, this.ErrorPath },
                { InputEncodingKey, this.InputEncoding?.CodePage.ToString() },
                { AutoDetectHeilfuersorgeAsPanelPatientKey, AutoDetectHeilfuersorgeAsPanelPatient.ToString() },
                { UseShortDateFormatForInsuranceStartEndKey, UseShortDateFormatForInsuranceStartEnd.ToString() },
                { CustomizeDiagnosesKey, ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter.ToString() },
                { FieldIdentifierKey, ChangeDiagnosesSettings.FieldIdentifier },
                { DiagnosesActionKey, ChangeDiagnosesSettings.DiagnosesAction.ToString() },
                { SplitCommaSeparatedDiagnosesKey, ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses.ToString() },
                { ShowDiagnosesWindowInForegroundKey, ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground.ToString() },
            };

            return configuration;
        }

        /// <summary>
        /// A missing or unrecognized value falls back to a default: ImportType to File,
        /// ErrorHandling to Delete, both paths to empty and the encoding to null. The boolean and
        /// diagnoses settings instead keep their current values when their key is missing or does
        /// not parse.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            this.ImportType = ImportType.File;
            if (configuration.ContainsKey(ImportTypeKey))
            {
                // Compares against the enum name exactly, with case; any other text leaves File.
                if (configuration[ImportTypeKey] == ImportType.File.ToString())
                {
                    this.ImportType = ImportType.File;
                }
                else if (configuration[ImportTypeKey] == ImportType.Path.ToString())
                {
                    this.ImportType = ImportType.Path;
                }
            }

            this.ImportPath = configuration.ContainsKey(ImportPathKey) ? configuration[ImportPathKey] : String.Empty;
            this.ImportFileExtensions = configuration.ContainsKey(ImportFileExtensionsKey) ? configuration[ImportFileExtensionsKey] : String.Empty;

            this.ErrorHandling = ErrorHandlingType.Delete;
            if (configuration.ContainsKey(ErrorHandlingKey))
            {
                if (configuration[ErrorHandlingKey] == ErrorHandlingType.Delete.ToString())
                {
                    this.ErrorHandling = ErrorHandlingType.Delete;
                }
                else if (configuration[ErrorHandlingKey] == ErrorHandlingType.Move.ToString())
                {
                    this.ErrorHandling = ErrorHandlingType.Move;
                }
            }

            this.ErrorPath = configuration.ContainsKey(ErrorPathKey) ? configuration[ErrorPathKey] : String.Empty;

            this.InputEncoding = null;
            if (configuration.ContainsKey(InputEncodingKey))
            {
                // Expects a numeric code page as written by GetConfiguration, so a name such as
                // "UTF-8" leaves the encoding null. Encoding.GetEncoding throws for a code page
                // number it does not support.
                if (Int32.TryParse(configuration[InputEncodingKey], out int codePage))
                {
                    this.InputEncoding = Encoding.GetEncoding(codePage);
                }
            }

            if (configuration.TryGetValue(AutoDetectHeilfuersorgeAsPanelPatientKey,
                    out string allowDetectHeilfuersorgeAsPanelString) &&
                bool.TryParse(allowDetectHeilfuersorgeAsPanelString, out bool allowDetectHeilfuersorgeAsPanel))
            {
                AutoDetectHeilfuersorgeAsPanelPatient = allowDetectHeilfuersorgeAsPanel;
            }
            
            if (configuration.TryGetValue(UseShortDateFormatForInsuranceStartEndKey,
                    out string shortDateFormatString) &&
                bool.TryParse(shortDateFormatString, out bool shortDateForamt))
            {
                UseShortDateFormatForInsuranceStartEnd = shortDateForamt;
            }

            if (configuration.TryGetValue(CustomizeDiagnosesKey, out string applyChangeDiagnosisString) &&
                bool.TryParse(applyChangeDiagnosisString, out bool applyChangeDiagnosis))
            {
                ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = applyChangeDiagnosis;
            }
            
            // Taken as given, with no check, so an empty string is stored as well.
            if (configuration.TryGetValue(FieldIdentifierKey, out string fieldIdentifier))
            {
                ChangeDiagnosesSettings.FieldIdentifier = fieldIdentifier;
            }
            
            // Enum.TryParse is case-sensitive here and also accepts a numeric string.
            if (configuration.TryGetValue(DiagnosesActionKey, out string diagnosesActionString) &&
                Enum.TryParse(diagnosesActionString, out DiagnosesAction diagnosesAction))
            {
                ChangeDiagnosesSettings.DiagnosesAction = diagnosesAction;
            }
            
            if (configuration.TryGetValue(SplitCommaSeparatedDiagnosesKey, out string splitCommaSeparatedDiagnosesString) &&
                bool.TryParse(splitCommaSeparatedDiagnosesString, out bool splitCommaSeparatedDiagnoses))
            {
                ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = splitCommaSeparatedDiagnoses;
            }
            if (configuration.TryGetValue(ShowDiagnosesWindowInForegroundKey, out string showDiagnosesWindowInForegroundString) &&
                bool.TryParse(showDiagnosesWindowInForegroundString, out bool showDiagnosesWindowInForeground))
            {
                ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = showDiagnosesWindowInForeground;
            }
        }

        /// <summary>
        /// Disables events before disposing the watcher, so no new Created event starts processing.
        /// Tasks that have already started keep running and find pluginInvoker null.
        /// </summary>
        public void Shutdown()
        {
            if (this.fileWatcher != null)
            {
                this.fileWatcher.EnableRaisingEvents = false;
                this.fileWatcher.Dispose();
                this.fileWatcher = null;
            }

            this.IsRunning = false;
            this.pluginInvoker = null;
        }

        /// <summary>
        /// If the import path or the needed error path is invalid, a warning is shown and the
        /// method returns with no watcher; any earlier watcher has already been disposed by then.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            this.pluginInvoker = invoker;

            if (this.fileWatcher != null)
            {
                this.fileWatcher.EnableRaisingEvents = false;
                this.fileWatcher.Dispose();
                this.fileWatcher = null;
            }

            // Environment variables such as %TEMP% are expanded, and a blank path counts as
            // invalid. In File mode the file itself need not exist yet; only the Path-mode
            // directory is checked.
            var effectiveImportPath = String.IsNullOrWhiteSpace(this.ImportPath) ? null : Environment.ExpandEnvironmentVariables(this.ImportPath);
            if (effectiveImportPath == null ||
                (this.ImportType == ImportType.Path && !Directory.Exists(effectiveImportPath)))
            {
                pluginInvoker.ShowMessage($"Das angegebene LDT-Import-Verzeichnis {effectiveImportPath} ist ungültig oder existiert nicht.", PluginMessageType.Warning);
                return;
            }

            var effectiveErrorPath = String.IsNullOrWhiteSpace(this.ErrorPath) ? null : Environment.ExpandEnvironmentVariables(this.ErrorPath);
            // The error directory is checked only when failed files are to be moved.
            if (this.ErrorHandling == ErrorHandlingType.Move &&
                (effectiveErrorPath == null || !Directory.Exists(effectiveErrorPath)))
            {
                pluginInvoker.ShowMessage($"Das angegebene LDT-Fehlerverzeichnis {effectiveErrorPath} ist ungültig oder existiert nicht.", PluginMessageType.Warning);
                return;
            }

            // file watcher configuration
            this.fileWatcher = new System.IO.FileSystemWatcher {
                Path = (this.ImportType == ImportType.Path) ? effectiveImportPath : Path.GetDirectoryName(effectiveImportPath),
                Filter = (this.ImportType == ImportType.Path) ? (String.IsNullOrWhiteSpace(ImportFileExtensions) ? "*.*" : ImportFileExtensions) : Path.GetFileName(effectiveImportPath),
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess
            };
            // In Path mode the watcher covers the directory, filtered by ImportFileExtensions as a
            // single wildcard pattern such as *.ldt (default *.*). In File mode it covers the
            // file's directory, filtered to the file's own name. Only Created events start
            // processing.
            this.fileWatcher.Created += (_, e) => ProcessFileAsync(e.FullPath);
            // Watcher errors are logged and shown as a warning; pluginInvoker is null-checked
            // because Shutdown may already have cleared it.
            this.fileWatcher.Error += (_, e) =>
            {
                Log.Error("Fehler beim Verarbeiten der Datei.", e.GetException());
                pluginInvoker?.ShowMessage($"Fehler beim Verarbeiten der Datei." + Environment.NewLine + Environment.NewLine +
                    e.GetException().Message, PluginMessageType.Warning);
            };
            // Events are enabled before the start-up scan below, so files that arrive during the
            // scan are still seen.
            this.fileWatcher.EnableRaisingEvents = true;

            this.IsRunning = true;

            // Files that already exist when Start runs raise no Created event, so they are queued
            // here.
            if (this.ImportType == ImportType.File &&
                File.Exists(effectiveImportPath))
            {
                ProcessFileAsync(effectiveImportPath);
            }
            else if (this.ImportType == ImportType.Path)
            {
                foreach (var filePath in Directory.EnumerateFiles(effectiveImportPath, (String.IsNullOrWhiteSpace(ImportFileExtensions) ? "*.*" : ImportFileExtensions)))
                {
                    ProcessFileAsync(filePath);
                }
            }
        }

        /// <summary>
        /// Builds a fresh filter from the current settings. PerDialog turns on the selection field,
        /// RemoveAll turns on entry removal, and ApplyAll sets neither; long diagnosis names are
        /// always on.
        /// </summary>
        private ChangeDiagnosisFilter GetChangeDiagnosisFilter()
        {
            var filter = new ChangeDiagnosisFilter()
            {
                CommaSplitting = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses,
                DiagnoseLongNameFK = ChangeDiagnosesSettings.FieldIdentifier,
                WithSelectionField = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.PerDialog,
                DiagnoseWithLongName = true,
                RemoveDiagnosisEntry = ChangeDiagnosesSettings.DiagnosesAction == DiagnosesAction.RemoveAll
            };

            // Captured now, so the handler still holds the invoker even if Shutdown clears the
            // field before a dialog is needed.
            var invoker = this.pluginInvoker;
            filter.DiagnosesDetermined += (_, e) => {
                // The selection form has to run on the main thread, while DiagnosesDetermined is
                // raised during parsing on the processing task.
                invoker.InvokeOnMainThread(() => {
                    var cancel = !this.ShowDiagnosesSelectionForm(e.Diagnoses);
                    e.CancelProcessing = cancel;
                });
            };

            return filter;
        }

        /// <summary>
        /// Returns at once after starting a task for the file; exceptions inside the task are
        /// handled there and are not passed back to the watcher or to Start.
        /// </summary>
        private void ProcessFileAsync(string filePath)
        {
            Task.Factory.StartNew(() =>
            {
                // try to access file before tiemout is reached
                var fileTryAccessTimeout = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                // Stays null only if no open attempt succeeded.
                var data = default(byte[]);
                try
                {
                    bool needsTryAccessFileRepeate;
                    do
                    {
                        try
                        {
                            // Opening with FileShare.None fails with an IOException while another
                            // process still has the file open, so reading waits until the writer
                            // has closed it.
                            using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                            {
                                // An empty file gives a zero-length array and still goes on to
                                // parsing.
                                data = new byte[fileStream.Length];
                                if (fileStream.Length > 0)
                                {
                                    Debug.Assert(fileStream.Length < Int32.MaxValue);
                                    fileStream.Read(data, 0, (int)fileStream.Length);
                                }
                            }
                            needsTryAccessFileRepeate = false;
                        }
                        catch(IOException)
                        {
                            // file access exception
                            needsTryAccessFileRepeate = true;

                            // give read access some time to complete sucessfully
                            System.Threading.Thread.Sleep(125);
                        }
                    } while (needsTryAccessFileRepeate && fileTryAccessTimeout > DateTime.Now);

                    // After about 30 seconds of IOExceptions the loop ends with the flag still
                    // set, and the file is left in place without any message. A vanished file also
                    // retries, because FileNotFoundException is an IOException. Other exceptions
                    // go straight to the error handling below.
                    if (!needsTryAccessFileRepeate)
                    {
                        Debug.Assert(data != null);

                        // parse ldt data
                        var ldtReader = new LdtReader();
                        ldtReader.UseShortDateFormatForInsuranceStartEnd = this.UseShortDateFormatForInsuranceStartEnd;

                        ChangeDiagnosisFilter changeDiagnosisFilter = null;
                        // The filter is created for each file only when enabled. It is kept in
                        // this variable so its CancelProcessing can be read after parsing.
                        if (ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter)
                        {
                            changeDiagnosisFilter = GetChangeDiagnosisFilter();
                            ldtReader.Filters.Add(changeDiagnosisFilter);
                        }

                        // The reader's own detection takes priority; otherwise the configured
                        // InputEncoding is used, and ISO-8859-15 when none is configured.
                        if (!ldtReader.TryDetectEncoding(data, out Encoding encoding))
                        {
                            encoding = this.InputEncoding ?? Encoding.GetEncoding("ISO-8859-15");
                        }

                        Debug.Assert(encoding != null);
                        var ldtContent = encoding.GetString(data);

                        // Materialized once, so the index-based grouping below refers to fixed
                        // positions in a single list.
                        var records = ldtReader.GetRecords(ldtContent).ToArray();

                        // select last occurence of header (8230) and following footer (footer 8231 belongs to last start of patient)
                        var headers = records
                            .Select((entry, index) => new { Index = index, Entry = entry })
                            .Where(entry => entry.Entry.Satzart.Equals("8230", StringComparison.OrdinalIgnoreCase))
                            .ToArray();

                        var transfers = records
                            .Select((entry, index) => new { Index = index, Entry = entry })
                            .Where(entry => entry.Entry.Satzart.Equals("8218", StringComparison.OrdinalIgnoreCase))
                            .ToArray();

                        var footers = records
                            .Select((entry, index) => new { Index = index, Entry = entry })
                            .Where(entry => entry.Entry.Satzart.Equals("8231", StringComparison.OrdinalIgnoreCase))
                            .ToArray();

                        // Each 8218 record becomes one chunk, joined with the nearest 8230 before
                        // it and the nearest 8231 after it. For example, with record kinds 8230,
                        // 8218, 8218, 8231 at indices 0 to 3, both transfers get header 0 and
                        // footer 3. A header or footer can be shared by several chunks, or be null
                        // if none exists, and records of any other kind are not used.
                        var chunkedRecords = transfers
                            .Select(x => new {
                                Header = headers.OrderByDescending(y => y.Index).FirstOrDefault(y => y.Index < x.Index),
                                Transfer = x,
                                Footer = footers.OrderBy(y => y.Index).FirstOrDefault(y => y.Index > x.Index)
                            })
                            .ToArray();

                        // convert ldt data to order data
                        var orderDataArray = new List<OrderPrepare>();
                        // Builds one OrderPrepare per transfer record from the header, transfer
                        // and footer lines, in that order. A file with no 8218 record gives an
                        // empty array, which is still raised.
                        foreach (var chunkedRecord in chunkedRecords)
                        {
                            var lines = new List<XdtLine>();
                            if (chunkedRecord.Header != null)
                            {
                                lines.AddRange(chunkedRecord.Header.Entry.Lines);
                            }
                            if (chunkedRecord.Transfer != null)
                            {
                                lines.AddRange(chunkedRecord.Transfer.Entry.Lines);
                            }
                            if (chunkedRecord.Footer != null)
                            {
                                lines.AddRange(chunkedRecord.Footer.Entry.Lines);
                            }

                            var orderData = ldtReader.LinesToOrderPrepare(lines.ToArray());
                            orderDataArray.Add(orderData);
                        }

                        // The file is removed before the orders are handed on, so a later start-up
                        // scan does not import it again. Failed deletes are retried for a limited time.
                        var fileDeleteTimeout = DateTime.Now.AddSeconds(FileTryAccessTimeoutInSeconds);
                        // Once the timeout has passed, the exception filter no longer matches, so
                        // a failing delete throws into the outer catch, which applies the error
                        // handling.
                        while (File.Exists(filePath))
                        {
                            try
                            {
                                File.Delete(filePath);
                            }
                            catch when (fileDeleteTimeout > DateTime.Now)
                            {
                                System.Threading.Thread.Sleep(125);
                            }
                        }

                        // Orders are withheld only when the diagnoses dialog cancelled processing;
                        // in that case the file has already been deleted as well.
                        if (changeDiagnosisFilter == null || !changeDiagnosisFilter.CancelProcessing)
                        {
                            RaiseImportDataReadyEvent(orderDataArray.ToArray());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure of this cleanup, including the throw for an unknown handling
                    // type, is swallowed, so the original error is still logged and shown.
                    try
                    {
                        if (this.ErrorHandling == ErrorHandlingType.Delete)
                        {
                            File.Delete(filePath);
                        }
                        else if (this.ErrorHandling == ErrorHandlingType.Move)
                        {
                            // Prefixes the file name with the current local time in the current
                            // culture's format. Spaces become underscores and dots, slashes and
                            // colons become hyphens, so a time part "13:45:10" becomes "13-45-10".
                            var dateTimeString = $"{DateTime.Now}".Replace("_", " ").Replace(" ", "_").Replace(".", "-").Replace("/", "-").Replace(":", "-");
                            var newFileName = $"{dateTimeString}_{Path.GetFileName(filePath)}";
                            var errorPath = Environment.ExpandEnvironmentVariables(this.ErrorPath);
                            File.Move(filePath, Path.Combine(errorPath, newFileName));
                        }
                        else
                        {
                            // Reached only for an ErrorHandlingType value other than Delete or
                            // Move.
                            throw new NotImplementedException(string.Format("{0}-Wert {1} wird nicht behandelt.", "ErrorHandlingType", ErrorHandling));
                        }
                    }
                    catch { }
                    
                    Log.Error("Fehler beim Verarbeiten der LDT", ex);
                    pluginInvoker?.ShowMessage($"Fehler beim Verarbeiten der LDT." + Environment.NewLine + Environment.NewLine +
                        ex.Message, PluginMessageType.Warning);
                }
            });
        }

        /// <summary>
        /// Only disposes the watcher; unlike Shutdown, it neither disables events first nor clears
        /// the invoker or IsRunning.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.fileWatcher?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
