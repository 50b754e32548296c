/*
 * Runs a file-based order exchange in both directions. Outbound, HandleImportData writes prepared
 * orders to DestinationFilePath as an LDT file and can then open Url in a browser. Inbound, Start
 * launches a background task that polls SourceFilePath, parses each matching file into records,
 * maps each data record to a TransformData, raises TransformDataReady with the batch and deletes
 * the file. Both directions validate the configuration first and report problems through the
 * invoker passed to Start, so Start must run before either of them. Shutdown stops the task and
 * clears that state before the next Start.
 */
namespace fenlaNex.Connect.WebAuftrag.BL.Transform
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using global::fenlaNex.Connect.Core;
    using global::fenlaNex.Connect.Core.Transform;
    using global::fenlaNex.Connect.LDT.BL.Processing;
    using global::fenlaNex.Connect.WebAuftrag.BL.Processing;
    using global::fenlaNex.Connect.Xdt.Infrastructure;
    using global::fenlaNex.Core.Api.V2.Common;
    using global::fenlaNex.Core.Components;

    /// <summary>
    /// Abstract: subclasses supply the configuration dialog and the browser launch, while this base
    /// class handles files, polling and record mapping.
    /// </summary>
    [Component("webauftrag")]
    public abstract class TransformPlugin : ITransformPlugin
    {
        #region Fields

        /// <summary>
        /// Keys shared by GetConfiguration and SetConfiguration, so a saved dictionary is read back
        /// into the same properties.
        /// </summary>
        private const string DestinationFilePathKey = "DestinationFilePath";
        private const string SourceFilePathKey = "SourceFilePath";
        private const string UrlKey = "Url";

        /// <summary>
        /// The polling task and its cancellation source exist only between Start and Shutdown;
        /// BackgroundWorkerTask treats a null source as cancelled.
        /// </summary>
        private Task backgroundWorker = null;
        private CancellationTokenSource backgroundWorkerCancellationToken = null;
        /// <summary>
        /// Set by Start; every error message goes through it, so methods that report errors need a
        /// prior Start.
        /// </summary>
        private IPluginInvoker pluginInvoker = null;
        // Files whose records were delivered but that could not be deleted, with their last write
        // time; the scan skips them until a new file of that name is written.
        private readonly Dictionary<string, DateTime> undeletedFiles = new Dictionary<string, DateTime>();

        #endregion Fields

        #region Properties

        public string Vendor => "Contoso Lab Systems";

        public string Name => "WebAuftrag";

        public bool IsRunning { get; private set; }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.RemotelyProcessable;

        public string DestinationFilePath { get; set; }

        public string SourceFilePath { get; set; }

        public string Url { get; set; }

        #endregion Properties

        #region Events

        public event TransformDataReadyEvent TransformDataReady;

        #endregion Events

        #region Methods

        /// <summary>
        /// The assertions, active only in debug builds, check that no earlier run is still
        /// attached. The loop then runs on the thread pool. The token given to Task.Run only keeps
        /// the task from starting if it is already cancelled; the loop itself checks the source.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            Debug.Assert(this.pluginInvoker == null, "pluginInvoker sollte beim Start NULL sein. Wurde das Plugin nicht vorher gestoppt?");
            this.pluginInvoker = invoker;

            Debug.Assert(this.backgroundWorker == null);
            Debug.Assert(this.backgroundWorkerCancellationToken == null);
            this.backgroundWorkerCancellationToken = new CancellationTokenSource();
            this.backgroundWorker = Task.Run(new Action(this.BackgroundWorkerTask), this.backgroundWorkerCancellationToken.Token);
        }

        /// <summary>
        /// Cancels a running worker and waits up to five seconds. It then releases the source, and
        /// the task only if it finished. Clearing all three fields lets Start's assertions pass on
        /// the next run.
        /// </summary>
        public void Shutdown()
        {
            if (!this.backgroundWorker.IsCompleted)
            {
                this.StopBackgroundWorker();
            }

            this.backgroundWorkerCancellationToken?.Dispose();
            this.backgroundWorkerCancellationToken = null;
            if (this.backgroundWorker?.IsCompleted == true)
            {
                this.backgroundWorker.Dispose();
            }

            this.backgroundWorker = null;

            this.pluginInvoker = null;
        }

        /// <summary>
        /// Spins with Thread.Sleep(0), yielding the thread, until the worker completes or five
        /// seconds pass; the worker usually reacts within about 100 ms because it sleeps in 100 ms
        /// slices.
        /// </summary>
        private void StopBackgroundWorker()
        {
            this.backgroundWorkerCancellationToken.Cancel();
            var dt = DateTime.Now.AddSeconds(5);
            while (this.backgroundWorker.IsCompleted == false && dt > DateTime.Now)
            {
                Thread.Sleep(0);
            }
            Debug.Assert(this.backgroundWorker.IsCompleted);
        }

        public virtual IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>()
            {
                { DestinationFilePathKey, this.DestinationFilePath },
                { SourceFilePathKey, this.SourceFilePath },
                { UrlKey, this.Url },
            };
        }

        /// <summary>
        /// Only keys present in the dictionary change a property, and absent keys keep the current
        /// value. A Url that is not an absolute URI, such as a relative path, is ignored rather
        /// than stored, so the old Url remains.
        /// </summary>
        public virtual void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(DestinationFilePathKey, out string destinationFilePath))
            {
                this.DestinationFilePath = destinationFilePath;
            }

            if (configuration.TryGetValue(SourceFilePathKey, out string sourceFilePath))
            {
                this.SourceFilePath = sourceFilePath;
            }

            if (configuration.TryGetValue(UrlKey, out string url) && Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                this.Url = url;
            }
        }

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Both paths are required; Url is optional but must parse as an absolute URI when set. It
        /// throws on the first failing rule, so only one message is reported at a time.
        /// </summary>
        protected virtual void AssertValidConfigurationForUsage()
        {
            if (string.IsNullOrWhiteSpace(this.DestinationFilePath))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen einen Zieldateipfad für den WebAuftrag an.");
            }

            if (string.IsNullOrWhiteSpace(this.SourceFilePath))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen einen Quelldateipfad für den WebAuftrag an.");
            }

            if (!string.IsNullOrWhiteSpace(this.Url) && !Uri.TryCreate(this.Url, UriKind.Absolute, out _))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen eine gültige WebAuftrag-Adresse an.");
            }
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// If validation fails, it shows the error and writes nothing.
        /// </summary>
        public void HandleImportData(global::fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare[] data, string transformerCommand = "")
        {
            try
            {
                this.AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException e)
            {
                this.pluginInvoker.ShowMessage(e.Message, PluginMessageType.Error);
                return;
            }

            // The writer uses the IBM437 character set. The browser opens only after the save
            // returns, so an exception while saving skips it.
            var ldtWriter = new Ldt8218Writer()
            {
                CharacterSet = LdtCharacterSet.Ibm437
            };
            ldtWriter.SaveToFile(this.DestinationFilePath, data);

            if (!string.IsNullOrWhiteSpace(this.Url))
            {
                this.OpenUrlInBrowser(this.Url);
            }
        }

        protected abstract void OpenUrlInBrowser(string url);

        /// <summary>
        /// Shows one error message and ends the task if the configuration is invalid or a directory
        /// cannot be created; polling starts only once both directories exist.
        /// </summary>
        private void BackgroundWorkerTask()
        {
            try
            {
                this.AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException e)
            {
                this.pluginInvoker.ShowMessage(e.Message, PluginMessageType.Error);
                return;
            }

            if (!this.TryToCreateDirectoryIfNotExists(Path.GetDirectoryName(this.DestinationFilePath)))
            {
                this.pluginInvoker.ShowMessage($"Das Verzeichnis für die Zieldatei für den WebAuftrag ({this.DestinationFilePath}) konnte nicht angelegt werden.", PluginMessageType.Error);
                return;
            }

            if (!this.TryToCreateDirectoryIfNotExists(Path.GetDirectoryName(this.SourceFilePath)))
            {
                this.pluginInvoker.ShowMessage($"Das Verzeichnis für die Quelldatei für den WebAuftrag ({this.SourceFilePath}) konnte nicht angelegt werden.", PluginMessageType.Error);
                return;
            }

            // Each cycle scans once, then waits 1000 ms as ten 100 ms sleeps, checking for
            // cancellation between them. Starting at zero makes the first scan immediate.
            int millisecondsWaitForCycle = 0;
            // A null token source, as Shutdown leaves it, counts as cancelled and ends the loop.
            while (!(this.backgroundWorkerCancellationToken?.IsCancellationRequested ?? true))
            {
                if (millisecondsWaitForCycle > 0)
                {
                    millisecondsWaitForCycle -= 100;

#pragma warning disable AV1500 // Member or local function contains too many statements
                    Thread.Sleep(100);
#pragma warning restore AV1500 // Member or local function contains too many statements
                    continue;
                }

                Trace.WriteLine($"Prüfe auf Datei(en) '{this.SourceFilePath}'");
#pragma warning disable CA1031 // Do not catch general exception types
                try
                {
                    // SourceFilePath is split into a directory and a file-name search pattern, so
                    // a name with wildcards matches several files. A file that fails is traced and
                    // skipped without stopping the others, and a failed enumeration waits for the
                    // next cycle.
                    foreach (string foundFilePath in Directory.EnumerateFiles(Path.GetDirectoryName(this.SourceFilePath), Path.GetFileName(this.SourceFilePath)))
                    {
                        try
                        {
                            this.ProcessFileFromRemote(foundFilePath);
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine($"Fehler beim Verarbeiten der Datei '{foundFilePath}': {e.Message}");
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine($"Fehler beim Prüfen auf Datei(en) '{this.SourceFilePath}': {e.Message}");
                }
#pragma warning restore CA1031 // Do not catch general exception types

                millisecondsWaitForCycle = 1000;
            }
        }

        /// <summary>
        /// Returns at once for a file that was delivered but not deleted and has not been written
        /// since. Otherwise it tries to read for about five seconds, pausing 500 ms before each
        /// try, which allows up to about ten tries. A read error, such as from a file still being
        /// written, moves on to the next try. The first successful read is parsed and raised, and
        /// then the loop ends.
        /// </summary>
        protected void ProcessFileFromRemote(string filepath)
        {
            var reader = new LdtReader();

            // Compared with the time stored for an undeleted file; a different time means the file
            // was rewritten and is processed again.
            DateTime lastWriteTime = File.GetLastWriteTimeUtc(filepath);
            if (this.undeletedFiles.TryGetValue(filepath, out DateTime deliveredWriteTime) && deliveredWriteTime == lastWriteTime)
            {
                return;
            }

            var tryToReadFileUntil = DateTime.Now.AddSeconds(5);
            do
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(500));

                byte[] fileBytes;
                try
                {
#pragma warning disable S2486 // Generic exceptions should not be ignored
#pragma warning disable CA1031 // Do not catch general exception types
                    fileBytes = File.ReadAllBytes(filepath);
#pragma warning restore CA1031 // Do not catch general exception types
#pragma warning restore S2486 // Generic exceptions should not be ignored
                }
                catch
                {
                    continue;
                }

                // Falls back to UTF-8 when the reader cannot detect the encoding.
                if (!reader.TryDetectEncoding(fileBytes, out Encoding detectedEncoding))
                {
                    detectedEncoding = Encoding.UTF8;
                }

                string fileContent = detectedEncoding.GetString(fileBytes);

                IEnumerable<XdtRecord> xdtRecords = reader.GetRecords(fileContent);

                // Header record types come from the app setting as a comma-separated list and
                // default to 8220. Entries are trimmed and empty ones dropped, so "8220, ,8221"
                // yields 8220 and 8221. Only the first matching record is the header for all data
                // records; if none matches, the header is null.
                var headerSatzarten = (ConfigurationManager.AppSettings["WebAuftrag.Transform.KopfSatzarten"] ?? "8220")
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.Trim())
                    .ToArray();
                XdtRecord header = xdtRecords.Where(@record => headerSatzarten.Contains(@record.Satzart)).FirstOrDefault();

                // Data record types default to 8201, 8202 and 8218; each matching record becomes
                // one TransformData, in file order.
                var dataRecordSatzarten = (ConfigurationManager.AppSettings["WebAuftrag.Transform.DatensatzSatzarten"] ?? "8201,8202,8218")
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.Trim())
                    .ToArray();
                IEnumerable<XdtRecord> dataRecords = xdtRecords.Where(@record => dataRecordSatzarten.Contains(@record.Satzart)).ToArray();

                var resultList = new List<TransformData>();

                foreach (XdtRecord @record in dataRecords)
                {
                    TransformData transformData = this.ProcessRecord(@record, header);
                    resultList.Add(transformData);
                }

                // Raised even when no data records matched, with an empty array, and before the
                // delete, so a failed delete does not hold back the data.
                this.OnTransformDataReady(resultList.ToArray());

                try
                {
                    // A file that cannot be deleted is remembered, so the next cycles skip it
                    // instead of processing it again.
                    File.Delete(filepath);
                }
#pragma warning disable S2486 // Generic exceptions should not be ignored
#pragma warning disable CA1031 // Do not catch general exception types
                catch (Exception e)
                {
                    // The entry is never removed; it is overwritten if the same path fails to
                    // delete again.
                    this.undeletedFiles[filepath] = lastWriteTime;
                    Trace.WriteLine($"Fehler beim Löschen der Datei '{filepath}': {e.Message}");
                }
#pragma warning restore CA1031 // Do not catch general exception types
#pragma warning restore S2486 // Generic exceptions should not be ignored

                // Leaves the retry loop after one successful read, whether or not the delete
                // worked.
                break;
            }
            while (tryToReadFileUntil > DateTime.Now);
        }

        /// <summary>
        /// Culture used to parse the eight-digit yyyyMMdd dates in header and record fields.
        /// </summary>
        private static CultureInfo DateTimeCulture = new CultureInfo("de");

        /// <summary>
        /// Copies one data record's fields onto a new TransformData. Field codes match
        /// case-insensitively, and the first occurrence of a code wins. A missing field leaves the
        /// value null or unchanged, and a date that does not parse is skipped rather than thrown.
        /// </summary>
        protected TransformData ProcessRecord(XdtRecord @record, XdtRecord header)
        {
            Debug.Assert(@record != null);

            var transformData = new TransformData();

            // The creation date comes from field 9103 of the shared header, so it is the same for
            // every record in a file.
            string creationDateTimeString = header?.Lines.FirstOrDefault(line => line.Field.Equals("9103", StringComparison.OrdinalIgnoreCase))?.Value;
            if (!string.IsNullOrWhiteSpace(creationDateTimeString) && DateTime.TryParseExact(creationDateTimeString, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out DateTime creationDateTime))
            {
                transformData.Order.CreationDateTime = creationDateTime;
            }

            transformData.Order.OrderNo = @record.Lines.FirstOrDefault(line => line.Field.Equals("8310", StringComparison.OrdinalIgnoreCase))?.Value;

            transformData.Patient.ExternalId = @record.Lines.FirstOrDefault(line => line.Field.Equals("3000", StringComparison.OrdinalIgnoreCase))?.Value;
            // Field 8405, when present, replaces the ExternalId taken from field 3000.
            transformData.Patient.ExternalId = @record.Lines.FirstOrDefault(line => line.Field.Equals("8405", StringComparison.OrdinalIgnoreCase))?.Value ?? transformData.Patient.ExternalId;
            transformData.Patient.Lastname = @record.Lines.FirstOrDefault(line => line.Field.Equals("3101", StringComparison.OrdinalIgnoreCase))?.Value;
            transformData.Patient.Firstname = @record.Lines.FirstOrDefault(line => line.Field.Equals("3102", StringComparison.OrdinalIgnoreCase))?.Value;

            string dateOfBirthString = @record.Lines.FirstOrDefault(line => line.Field.Equals("3103", StringComparison.OrdinalIgnoreCase))?.Value;
            if (!string.IsNullOrWhiteSpace(dateOfBirthString) && DateTime.TryParseExact(dateOfBirthString, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out DateTime dateOfBirth))
            {
                transformData.Patient.DateOfBirth = new DateZero(dateOfBirth);
            }

            string genderString = @record.Lines.FirstOrDefault(line => line.Field.Equals("8407", StringComparison.OrdinalIgnoreCase))?.Value;
            // Only "1" and "2" set a gender; any other value or a missing field leaves Gender as
            // the constructor set it.
            switch (genderString)
            {
                case "1":
                    transformData.Patient.Gender = Gender.Male;
                    break;
                case "2":
                    transformData.Patient.Gender = Gender.Female;
                    break;
            }

            // Values are appended with semicolons and trimmed, so a missing field adds nothing.
            // Starting from an empty Diagnosis, 4207 "A" gives "A", then 4209 "B" gives "A;B". If
            // 4209 is missing, the result "A;" is trimmed back to "A".
            transformData.Order.Diagnosis = string.Join(";", transformData.Order.Diagnosis, @record.Lines.FirstOrDefault(line => line.Field.Equals("4207", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');
            transformData.Order.Diagnosis = string.Join(";", transformData.Order.Diagnosis, @record.Lines.FirstOrDefault(line => line.Field.Equals("4209", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');
            transformData.Order.ExclusionNumber = string.Join(";", transformData.Order.ExclusionNumber, @record.Lines.FirstOrDefault(line => line.Field.Equals("4229", StringComparison.OrdinalIgnoreCase))?.Value).Trim(';');

            // Each 8410 line starts a test block that runs up to the next 8410 line or the end of
            // the record. For example, with six lines and 8410 at indexes 2 and 4, the blocks are
            // 2–3 and 4–5, the last ending before 5 + 1 = 6. An 8411 line inside a block names
            // that test, and lines before the first 8410 belong to no test.
            var lines = @record.Lines.Select((line, index) => new { index, line }).ToArray();
            var testStartFields = lines.Where(line => line.line.Field.Equals("8410", StringComparison.OrdinalIgnoreCase)).ToArray();
            for (int index = 0; index < testStartFields.Length; index++)
            {
                int fieldsMaxIndex = index + 1 >= testStartFields.Length ? lines.Last().index + 1 : testStartFields[index + 1].index;
                var testFields = lines.Where(li => li.index >= testStartFields[index].index && li.index < fieldsMaxIndex);
                string testId = testFields.FirstOrDefault(line => line.line.Field.Equals("8410", StringComparison.OrdinalIgnoreCase))?.line.Value;
                string testName = testFields.FirstOrDefault(line => line.line.Field.Equals("8411", StringComparison.OrdinalIgnoreCase))?.line.Value;

                // A block is kept if its id or its name is non-blank.
                if (!string.IsNullOrWhiteSpace(testId) || !string.IsNullOrWhiteSpace(testName))
                {
                    transformData.Requests.Add(new TransformDataRequest()
                    {
                        Ident = testId,
                        Name = testName,
                    });
                }
            }

            return transformData;
        }

        /// <summary>
        /// Any exception, such as from a null or invalid path, yields false instead of propagating;
        /// a directory that already exists also returns true.
        /// </summary>
        protected virtual bool TryToCreateDirectoryIfNotExists(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return true;
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch
            {
                return false;
            }
#pragma warning restore CA1031 // Do not catch general exception types
        }

        /// <summary>
        /// Virtual hook; with no subscribers the data is dropped.
        /// </summary>
        protected virtual void OnTransformDataReady(TransformData[] data)
        {
            this.TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(data));
        }

        /// <summary>
        /// Releases the token source and the task without cancelling or waiting, unlike Shutdown.
        /// </summary>
        public void Dispose()
        {
            this.backgroundWorkerCancellationToken?.Dispose();
            this.backgroundWorker?.Dispose();
        }

        #endregion Methods
    }
}
