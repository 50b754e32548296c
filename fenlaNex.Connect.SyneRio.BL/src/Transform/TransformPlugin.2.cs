/*
 * Watches configured input files in the background, parses their LDT records into TransformData
 * objects and hands them to subscribers through the TransformDataReady event. It also writes
 * outgoing orders to the configured output files and then launches an external executable.
 * Settings arrive through SetConfiguration and are checked by AssertValidConfigurationForUsage
 * before either direction runs. Derived classes supply the file system access and the executable
 * launch. Start stores the invoker and begins polling; Shutdown cancels the poll, waits for it,
 * and only then clears the invoker, because the poll reports errors through that invoker.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;
using fenlaNex.Core.Globals;

namespace fenlaNex.Connect.SyneRio.BL.Transform {
    /// <summary>
    /// Thrown only by AssertValidConfigurationForUsage; the polling worker and HandleImportData
    /// catch it and show its message as an error instead of letting it escape.
    /// </summary>
    public class InvalidConfigurationException : Exception {
        public InvalidConfigurationException(string message) : base(message) {            
        }
    }

    [Component("synerio")]
    public abstract class TransformPlugin : ITransformPlugin {
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string ExecutableFilePathKey = "ExecutableFilePath";
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string ExecutableFilePathArgumentsKey = "ExecutableFilePathArguments";
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string OutputFilePathKey = "OutputFilePath";
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string InputFilePathKey = "InputFilePath";
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string TestIdentFieldKey = "TestIdentField";
        /// <summary>
        /// Key für die Konfiguration
        /// </summary>
        private const string TestNameFieldKey = "TestNameField";

        /// <summary>
        /// Set by Start and cleared by Shutdown; both the worker thread and HandleImportData report
        /// errors through it.
        /// </summary>
        protected IPluginInvoker pluginInvoker = null;

        /// <summary>
        /// Derived classes implement these hooks; the worker calls the read, delete, existence,
        /// folder and input-path hooks from a background thread, so implementations must be usable
        /// off the calling thread.
        /// </summary>
        protected abstract byte[] ReadAllBytesFromFile(string filePath);
        protected abstract void DeleteFile(string filePath);

        protected abstract bool IsFileExisting(string filePath);
        protected abstract string[] GetAbsoluteFilePathFromInputFilePath(string filePath);
        public abstract bool ShowConfigureDialog();

        protected abstract void StartExecutableFile();

        protected abstract void CreateFolderStructureForFile(string filePath);
        protected abstract string[] GetAbsoluteFilePathFromOutputFilePath(string filePath);

        #region IPluginCommon
        public PluginCapabilityMask Capabilities {
            get {
                return PluginCapabilityMask.TransformData;
            }
        }
        public string Name {
            get {
                return "SyneRio";
            }
        }
        public string Vendor {
            get {
                return "Example Vendor Ltd.";
            }
        }
        public bool IsRunning { get; private set; }
        #endregion

        #region IPluginConfiguration
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public IEnumerable<PluginMenuItem> GetMenuItems() {
            return Enumerable.Empty<PluginMenuItem>();
        }
        #endregion

        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string ExecutableFilePath { get; protected set; }
        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string ExecutableFilePathArguments { get; protected set; }
        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string OutputFilePath { get; protected set; }
        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string InputFilePath { get; protected set; }
        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string TestIdentField { get; protected set; } = "4205";
        /// <summary>
        /// Kann aus der Config geladen / gesetzt und mittels Dialog gesetzt werden
        /// </summary>
        public string TestNameField { get; protected set; } = "";


        /// <summary>
        /// Returns a new snapshot dictionary whose keys match those read by SetConfiguration, so
        /// its result can be fed straight back in; values may be null for settings never set.
        /// </summary>
        public IDictionary<string, string> GetConfiguration() {
            return new Dictionary<string, string>() {
                {ExecutableFilePathKey, ExecutableFilePath},
                {ExecutableFilePathArgumentsKey, ExecutableFilePathArguments},
                {OutputFilePathKey, OutputFilePath},
                {InputFilePathKey, InputFilePath },
                {TestIdentFieldKey, TestIdentField},
                {TestNameFieldKey, TestNameField }
            };
        }

        /// <summary>
        /// Only keys present in the dictionary overwrite a setting, and missing keys keep their
        /// current value. A present key with a null value stores null, which GetTestIdentField and
        /// GetTestNameField later treat as blank.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration) {
            if (configuration == null) throw new ArgumentNullException("configuration");
            string value;
            if (configuration.TryGetValue(ExecutableFilePathKey, out value)) {
                ExecutableFilePath = value;
            }
            if (configuration.TryGetValue(ExecutableFilePathArgumentsKey, out value)) {
                ExecutableFilePathArguments = value;
            }
            if (configuration.TryGetValue(OutputFilePathKey, out value)) {
                OutputFilePath = value;
            }
            if (configuration.TryGetValue(InputFilePathKey, out value)) {
                InputFilePath = value;
            }
            if (configuration.TryGetValue(TestIdentFieldKey, out value)) {
                TestIdentField = value;
            }
            if (configuration.TryGetValue(TestNameFieldKey, out value)) {
                TestNameField = value;
            }
        }

        /// <summary>
        /// Both paths are required, even though polling uses only the input path and
        /// HandleImportData uses only the output path. ExecutableFilePath is not checked here.
        /// </summary>
        protected virtual void AssertValidConfigurationForUsage() {
            if (string.IsNullOrWhiteSpace(OutputFilePath)) {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen eine Ausgabedatei für QalitySoft an.");
            }            

            if (string.IsNullOrWhiteSpace(InputFilePath)) {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen eine Eingabedatei für SyneRio an.");
            }
        }

        #region IPlugin
        /// <summary>
        /// The invoker must be stored before the worker starts, because the worker's first failures
        /// are reported through it.
        /// </summary>
        public void Start(IPluginInvoker invoker) {
            if (invoker == null) throw new ArgumentNullException("invoker");
            pluginInvoker = invoker;
            StartBackgroundWorker();
        }

        /// <summary>
        /// Worker task and its cancellation source are created together in StartBackgroundWorker
        /// and released together in ShutdownBackgroundWorker.
        /// </summary>
        private Task backgroundWorker = null;
        private CancellationTokenSource backgroundWorkerCancellationToken = null;
        // Files whose records were delivered but that could not be deleted, with their last write
        // time; the poll skips them until a new file of that name is written.
        private readonly Dictionary<string, DateTime> undeletedFiles = new Dictionary<string, DateTime>();

        protected virtual void StartBackgroundWorker() {
            // Calling Start twice without a Shutdown in between trips these assertions in debug
            // builds.
            System.Diagnostics.Debug.Assert(this.backgroundWorker == null);
            System.Diagnostics.Debug.Assert(this.backgroundWorkerCancellationToken == null);
            this.backgroundWorkerCancellationToken = new CancellationTokenSource();
            this.backgroundWorker = Task.Run(BackgroundWorkerTask, this.backgroundWorkerCancellationToken.Token);

        }
        protected virtual void ShutdownBackgroundWorker() {
            if (this.backgroundWorker == null) return;

            // Cancellation only sets the token; the worker notices it within about 100 ms because
            // it sleeps in 100 ms steps, and this loop spins for at most 5 seconds waiting for
            // that.
            if (!this.backgroundWorker.IsCompleted) {
                this.backgroundWorkerCancellationToken.Cancel();
                DateTime shutdown = DateTime.Now.AddSeconds(5);//tear it down if not done within 5 seconds
                while (!this.backgroundWorker.IsCompleted && shutdown > DateTime.Now) {
                    Thread.Sleep(0);
                }
                System.Diagnostics.Debug.Assert(this.backgroundWorker.IsCompleted);
            }
            this.backgroundWorkerCancellationToken?.Dispose();
            this.backgroundWorkerCancellationToken = null;

            this.backgroundWorker?.Dispose();
            this.backgroundWorker = null;
        }
        /// <summary>
        /// Runs once per Start. A configuration or folder-creation failure shows a message and ends
        /// the worker for good, so polling stays off until the plugin is shut down and started
        /// again.
        /// </summary>
        private void BackgroundWorkerTask() {
            try {
                AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException ex) {
                this.pluginInvoker.ShowMessage(ex.Message, PluginMessageType.Error);
                return;
            }

            try {
                CreateFolderStructureForFile(this.InputFilePath);
            }
            catch (Exception) {
                this.pluginInvoker.ShowMessage("Das Verzeichnis für die Eingabedatei für SyneRio (" + this.InputFilePath + ") konnte nicht angelegt werden.", PluginMessageType.Error);
                return;
            }

            int nextCheckForDataInTimespan = 0;
            // When the cancellation source is null, the null-conditional yields null, the negation
            // stays null, and the ?? makes the condition false, which stops the loop.
            while (!this.backgroundWorkerCancellationToken?.IsCancellationRequested ?? false) {
                // The 1000 ms wait is spent in 100 ms slices so cancellation is noticed quickly.
                // Because processing time adds to it, scans are at least one second apart.
                if (nextCheckForDataInTimespan > 0) {
                    nextCheckForDataInTimespan -= 100;
                    Thread.Sleep(100);
                    continue;
                }

                // The input setting may resolve to several paths; each one that exists is
                // processed in order during the same scan.
                string[] absoluteFilePaht = GetAbsoluteFilePathFromInputFilePath(this.InputFilePath);

                foreach (var filepath in absoluteFilePaht) {
                    if (!IsFileExisting(filepath)) {
                        continue;
                    }
                    ProcessFileFromRemote(filepath);
                }
                nextCheckForDataInTimespan = 1000;                
            }
        }

        private static CultureInfo DateTimeCulture = new CultureInfo("de");
        /// <summary>
        /// Reading starts 500 ms after entry and is retried every 500 ms while a read throws, for
        /// up to 5 seconds. If no read succeeds, the method returns quietly and the next scan tries
        /// the file again. After a successful read, records are delivered and the loop ends.
        /// </summary>
        protected void ProcessFileFromRemote(string filepath) {
            LdtReader reader = new LdtReader();
            DateTime lastWriteTime = System.IO.File.GetLastWriteTimeUtc(filepath);
            // The skip holds only while the file's UTC last-write time equals the one stored when
            // its delete failed; a rewritten file gets a new time and is read again.
            if (undeletedFiles.TryGetValue(filepath, out DateTime deliveredWriteTime) && deliveredWriteTime == lastWriteTime) {
                return;
            }
            DateTime failsWhenIsAfter = DateTime.Now.AddSeconds(5);
            do {
                Thread.Sleep(TimeSpan.FromMilliseconds(500));
                byte[] data;
                try {
                    data = this.ReadAllBytesFromFile(filepath);
                }
                catch {
                    continue;
                }
                Encoding encoding;
                // When the reader cannot detect the encoding from the bytes, UTF-8 is assumed.
                if (!reader.TryDetectEncoding(data, out encoding)) {
                    encoding = Encoding.UTF8;
                }
                string rawData = encoding.GetString(data);
                var records = reader.GetRecords(rawData);

                // Record-type lists are read from app settings on every attempt, so changes apply
                // without a restart. For example " 8220, 8221 ," is split on commas, empty entries
                // are dropped and items are trimmed, giving 8220 and 8221.
                string[] headerSatzarten = (ConfigurationManager.AppSettings["SyneRio.Transform.KopfSatzarten"] ?? "8220").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).ToArray();
                // Only the first matching header record is used. It may be null, which
                // ProcessRecord handles by leaving the creation date unset.
                var header = records.Where(record => headerSatzarten.Contains(record.Satzart)).FirstOrDefault();

                string[] dataRecordSatzarten = (ConfigurationManager.AppSettings["SyneRio.Transform.DatensatzSatzarten"] ?? "8201,8202,8218").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).ToArray();
                var recordsToTransform = records.Where(record => dataRecordSatzarten.Contains(record.Satzart)).ToArray();
                List<TransformData> toTransform = new List<TransformData>();
                foreach (var record in recordsToTransform) {
                    var td = ProcessRecord(record, header);
                    toTransform.Add(td);
                }
                // Raised even when no record matched, in which case subscribers receive an empty
                // array. Delivery happens before the delete, so a file is only deleted after its
                // data has been handed over.
                this.OnTransformDataReady(toTransform.ToArray());

                // After a failed delete the file still exists on the next poll; it is remembered so
                // that poll skips it instead of reading and reporting it again.
                try {
                    this.DeleteFile(filepath);
                }
                catch (Exception) {
                    undeletedFiles[filepath] = lastWriteTime;
                    this.pluginInvoker.ShowMessage("Die Eingabedatei für SyneRio (" + filepath + ") wurde eingelesen, konnte aber nicht gelöscht werden.", PluginMessageType.Error);
                }
                break;
            } while (failsWhenIsAfter > DateTime.Now);
        }

        /// <summary>
        /// Maps one data record to a TransformData, with the optional header supplying the order
        /// creation date. For fields that occur more than once, the first occurrence wins, and
        /// field names are compared case-insensitively.
        /// </summary>
        protected TransformData ProcessRecord(XdtRecord record, XdtRecord header) {
            System.Diagnostics.Debug.Assert(record != null);
            TransformData result = new TransformData();

            string creationDateValue = header?.Lines.FirstOrDefault(line => line.Field.Equals("9103", StringComparison.OrdinalIgnoreCase))?.Value;
            DateTime creationDateTime;
            // Dates must be exactly eight digits in yyyyMMdd form; "19800115" becomes 15 January
            // 1980, while a blank or unparsable value leaves the property untouched.
            if (!string.IsNullOrWhiteSpace(creationDateValue) && DateTime.TryParseExact(creationDateValue, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out creationDateTime)) {
                result.Order.CreationDateTime = creationDateTime;
            }

            result.Order.OrderNo = record.Lines.FirstOrDefault(line => line.Field.Equals("8310", StringComparison.OrdinalIgnoreCase))?.Value;

            result.Patient.ExternalId = record.Lines.FirstOrDefault(line => line.Field.Equals("3000", StringComparison.OrdinalIgnoreCase))?.Value;
            // Field 8405, when present, replaces the value taken from field 3000; otherwise the
            // 3000 value is kept.
            result.Patient.ExternalId = record.Lines.FirstOrDefault(line => line.Field.Equals("8405", StringComparison.OrdinalIgnoreCase))?.Value ?? result.Patient.ExternalId;
            result.Patient.Lastname = record.Lines.FirstOrDefault(line => line.Field.Equals("3101", StringComparison.OrdinalIgnoreCase))?.Value;
            result.Patient.Firstname = record.Lines.FirstOrDefault(line => line.Field.Equals("3102", StringComparison.OrdinalIgnoreCase))?.Value;
            string dateOfBirth = record.Lines.FirstOrDefault(line => line.Field.Equals("3103", StringComparison.OrdinalIgnoreCase))?.Value;
            DateTime patientDateOfBirth;
            if (!string.IsNullOrWhiteSpace(dateOfBirth) && DateTime.TryParseExact(dateOfBirth, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out patientDateOfBirth)) {
                result.Patient.DateOfBirth = new DateZero(patientDateOfBirth);
            }
            string gender = record.Lines.FirstOrDefault(line => line.Field.Equals("8407", StringComparison.OrdinalIgnoreCase))?.Value;
            // Only "1" and "2" are mapped; any other value, or a missing field, leaves Gender at
            // whatever TransformData initialises it to.
            switch (gender) {
                case "1":
                    result.Patient.Gender = Gender.Male;
                    break;
                case "2":
                    result.Patient.Gender = Gender.Female;
                    break;
            }

            // Each join appends a value with a semicolon and trims semicolons from both ends, so
            // missing values leave no stray separator. If the existing value is empty and field
            // 4207 is "X", the join gives ";X", which becomes "X". The next join with a missing
            // 4209 gives "X;", which becomes "X" again.
            result.Order.Diagnosis = string.Join(";", result.Order.Diagnosis, record.Lines.FirstOrDefault(line => line.Field.Equals("4207", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');
            result.Order.Diagnosis = string.Join(";", result.Order.Diagnosis, record.Lines.FirstOrDefault(line => line.Field.Equals("4209", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');
            result.Order.ExclusionNumber = string.Join(";", result.Order.ExclusionNumber, record.Lines.FirstOrDefault(line => line.Field.Equals("4229", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');

            // Pairs each line with its position so that a test's lines can be cut out by index
            // range.
            var numberedLines = record.Lines.Select((line, index) => new { Index = index, Line = line }).ToArray();

            string identField = GetTestIdentField();
            string nameField = GetTestNameField();
            // The ident field marks where each test starts; the name field is used as the marker
            // only when the ident field is blank. If both are blank, no requests are created.
            string startField = identField.Length > 0 ? identField : nameField;

            if (startField.Length > 0) {
                var testStartFields = numberedLines.Where(line => line.Line.Field.Equals(startField, StringComparison.OrdinalIgnoreCase)).ToArray();
                for (int index = 0; index < testStartFields.Length; index++) {
                    // A test runs from its start line up to the next start line, or to the end of
                    // the record for the last one. For example, with start fields at positions 1
                    // and 3 in a 5-line record, the tests cover positions 1–2 and 3–4.
                    int fieldsMaxIndex = index + 1 >= testStartFields.Length ? numberedLines.Last().Index + 1 : testStartFields[index + 1].Index;
                    var testData = numberedLines.Where(li => li.Index >= testStartFields[index].Index && li.Index < fieldsMaxIndex);
                    string testIdent = identField.Length > 0 ? testData.FirstOrDefault(line => line.Line.Field.Equals(identField, StringComparison.OrdinalIgnoreCase))?.Line.Value : null;
                    string testName = nameField.Length > 0 ? testData.FirstOrDefault(line => line.Line.Field.Equals(nameField, StringComparison.OrdinalIgnoreCase))?.Line.Value : null;
                    // A request is added only when every configured field (ident, name or both)
                    // has a non-blank value within its segment. A field left blank in the settings
                    // imposes no requirement and yields a null value on the request.
                    if ((!(identField.Length > 0) || !string.IsNullOrWhiteSpace(testIdent)) && (!(nameField.Length > 0) || !string.IsNullOrWhiteSpace(testName))) {
                        result.Requests.Add(new TransformDataRequest() { Ident = testIdent, Name = testName });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Trims the setting and turns null into an empty string, so callers can test Length
        /// safely.
        /// </summary>
        protected virtual string GetTestIdentField() {
            return (this.TestIdentField?.Trim() ?? "");
        }

        protected virtual string GetTestNameField() {
            return (this.TestNameField?.Trim() ?? "");
        }

        /// <summary>
        /// Stops the worker before clearing the invoker, because a still-running scan may use the
        /// invoker to report errors.
        /// </summary>
        public void Shutdown() {
            ShutdownBackgroundWorker();
            this.pluginInvoker = null;
        }

        public event TransformDataReadyEvent TransformDataReady;
        /// <summary>
        /// Invoked synchronously on the calling thread, which is the polling worker for file input;
        /// it does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnTransformDataReady(params TransformData[] data) {
            this.TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(data));
        }

        /// <summary>
        /// Writes the same orders to every resolved output path using the CP850 character set,
        /// creating folders as needed. The executable is started once, only after all files have
        /// been written.
        /// </summary>
        public void HandleImportData(OrderPrepare[] data, string transformerCommand = "") {
            try {
                AssertValidConfigurationForUsage();
            } catch (InvalidConfigurationException ex) {
                this.pluginInvoker.ShowMessage(ex.Message, PluginMessageType.Error);
                return;
            }

            fenlaNex.Connect.SyneRio.BL.Processing.Ldt8218Writer writer = new fenlaNex.Connect.SyneRio.BL.Processing.Ldt8218Writer();
            writer.CharacterSet = LdtCharacterSet.CP850;
            string[] filePaths = GetAbsoluteFilePathFromOutputFilePath(this.OutputFilePath);
            foreach (var path in filePaths) {
                CreateFolderStructureForFile(path);
                writer.SaveToFile(path, data);
            }

            StartExecutableFile();
        }
        #endregion
    }
}
