/*
 * Exchanges order data between the host and files on disk in both directions. Start launches a
 * background task that validates the settings and creates both folders. The task then scans the
 * SourceFilePath folder about once a second; each matching LDT file has its data records mapped to
 * TransformData objects, raised together through TransformDataReady, and is then deleted.
 * HandleImportData works the other way, writing prepared orders as an LDT file to
 * DestinationFilePath and optionally opening Url through the subclass. Both paths report problems
 * through the invoker that Start stores, and Shutdown cancels the worker and waits up to five
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.WebAuftrag.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.WebAuftrag.BL.Transform
{
    /// <summary>
    /// Abstract base for the plugin: subclasses supply the configuration dialog and the way a URL
    /// is opened, while all file exchange lives here.
    /// </summary>
    [Core.Component("webauftrag")]
    public abstract class TransformPlugin : ITransformPlugin, IPluginCommon, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Task running BackgroundWorkerTask; set by Start and cleared by Shutdown.
        /// </summary>
        private Task backgroundWorker;
        /// <summary>
        /// Cancelled by StopBackgroundWorker and polled by the worker loop, which also ends once
        /// Shutdown has set this field to null.
        /// </summary>
        private CancellationTokenSource backgroundWorkerCancellationToken;
        /// <summary>
        /// Host callback used for error messages; it is null before Start and after Shutdown, so
        /// the message paths in HandleImportData and the worker need Start to have run.
        /// </summary>
        private IPluginInvoker pluginInvoker;
        // Files whose records were delivered but that could not be deleted, with their last write
        // time; the scan skips them until a new file of that name is written.
        private readonly Dictionary<string, DateTime> undeletedFiles = new Dictionary<string, DateTime>();

        #endregion Private Fields

        #region Private Constants

        /// <summary>
        /// Keys shared by GetConfiguration and SetConfiguration, so a dictionary returned by one
        /// can be fed back into the other.
        /// </summary>
        private const string DestinationFilePathKey = "DestinationFilePath";
        private const string SourceFilePathKey = "SourceFilePath";
        private const string UrlKey = "Url";

        #endregion Private Constants

        #region Public Vendor

        public string Vendor => "Northwind Medizintechnik AG";

        #endregion Public Vendor

        #region Public Name

        public string Name => "WebAuftrag";

        #endregion Public Name

        #region Public IsRunning

        public bool IsRunning { get; private set; }

        #endregion Public IsRunning

        #region Public Capabilities

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.Transform;

        #endregion Public Capabilities

        #region Public Events

        /// <summary>
        /// fired when new data should be transformed into lG-Data
        /// </summary>
        public event TransformDataReadyEvent TransformDataReady;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Target file of HandleImportData's LDT export; the worker also creates its folder.
        /// </summary>
        public string DestinationFilePath { get; set; }
        public string SourceFilePath { get; set; }
        /// <summary>
        /// Optional address opened after an export.
        /// </summary>
        public string Url { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The token given to Task.Run only prevents a start that is already cancelled; a running
        /// loop stops because it polls the same token.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            this.pluginInvoker = invoker;
            this.backgroundWorkerCancellationToken = new CancellationTokenSource();
            this.backgroundWorker = Task.Run(() => this.BackgroundWorkerTask(), this.backgroundWorkerCancellationToken.Token);
        }

        /// <summary>
        /// Stops the worker if it is still running, then releases the token and task and drops the
        /// invoker.
        /// </summary>
        public void Shutdown()
        {
            if (this.backgroundWorker != null && !this.backgroundWorker.IsCompleted)
            {
                this.StopBackgroundWorker();
            }

            // Setting the field to null also ends a worker that outlived the five-second wait,
            // because its loop condition turns false on a null token.
            this.backgroundWorkerCancellationToken?.Dispose();
            this.backgroundWorkerCancellationToken = null;

            // Task.Dispose throws on an unfinished task, so a worker still running after the
            // timeout is only dereferenced, not disposed.
            if (this.backgroundWorker?.IsCompleted == true)
            {
                this.backgroundWorker.Dispose();
            }

            this.backgroundWorker = null;

            this.pluginInvoker = null;
        }

        /// <summary>
        /// Requests cancellation and yields with Thread.Sleep(0) until the task completes or five
        /// seconds pass; it returns either way, so the caller cannot assume the worker has ended.
        /// </summary>
        private void StopBackgroundWorker()
        {
            this.backgroundWorkerCancellationToken.Cancel();

            // wait until the background worker finished
            DateTime timeout = DateTime.Now.AddSeconds(5);
            while (!this.backgroundWorker.IsCompleted && timeout > DateTime.Now)
            {
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// Returns the three current settings under the shared keys; a setting that was never
        /// assigned comes back as null.
        /// </summary>
        public virtual IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>()
            {
                { TransformPlugin.DestinationFilePathKey, this.DestinationFilePath },
                { TransformPlugin.SourceFilePathKey, this.SourceFilePath },
                { TransformPlugin.UrlKey, this.Url }
            };
        }

        /// <summary>
        /// Updates only the keys present, so a partial dictionary leaves the other settings
        /// unchanged; a Url that is not an absolute URI, such as a host name without a scheme, is
        /// ignored and the previous Url stays.
        /// </summary>
        public virtual void SetConfiguration(IDictionary<string, string> configuration)
        {
            string value;

            if (configuration.TryGetValue(TransformPlugin.DestinationFilePathKey, out value))
            {
                this.DestinationFilePath = value;
            }

            if (configuration.TryGetValue(TransformPlugin.SourceFilePathKey, out value))
            {
                this.SourceFilePath = value;
            }

            if (configuration.TryGetValue(TransformPlugin.UrlKey, out value) && Uri.TryCreate(value, UriKind.Absolute, out _))
            {
                this.Url = value;
            }
        }

        /// <summary>
        /// Checks the settings in order and throws on the first problem: both paths must be
        /// non-blank, and Url may be blank but otherwise must be an absolute URI.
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

            // The property setter bypasses SetConfiguration's filter, so Url is checked again
            // here.
            if (!string.IsNullOrWhiteSpace(this.Url) && !Uri.TryCreate(this.Url, UriKind.Absolute, out _))
            {
                throw new InvalidConfigurationException("Bitte geben Sie in den Einstellungen eine gültige WebAuftrag-Adresse an.");
            }
        }

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// No menu items are offered; callers get NotSupportedException.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Handles the send LDT data request.
        /// </summary>
        /// <param name="data">The LDT data to process.</param>
        public void HandleImportData(fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare[] data, string transformerCommand = "")
        {
            // Invalid settings are shown to the user instead of thrown, so the caller sees a
            // normal return and nothing is written.
            try
            {
                this.AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException exception)
            {
                this.pluginInvoker.ShowMessage(exception.Message, PluginMessageType.Error, "fenlaNex");
                return;
            }

            // The browser is opened only after SaveToFile returns, so an exception while writing
            // skips it.
            Processing.Ldt8218Writer writer = new Processing.Ldt8218Writer()
            {
                CharacterSet = LdtCharacterSet.Ibm
            };

            writer.SaveToFile(this.DestinationFilePath, data);

            if (!string.IsNullOrWhiteSpace(this.Url))
            {
                this.OpenUrlInBrowser(this.Url);
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Subclasses decide how the address is shown; it is called only with a non-blank Url.
        /// </summary>
        protected abstract void OpenUrlInBrowser(string url);

        /// <summary>
        /// Runs once per Start: it validates the settings, makes sure both folders exist, then
        /// alternates scanning and idling until cancellation.
        /// </summary>
        private void BackgroundWorkerTask()
        {
            try
            {
                this.AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException exception)
            {
                this.pluginInvoker.ShowMessage(exception.Message, PluginMessageType.Error, "fenlaNex");
                return;
            }

            // A folder that cannot be created ends the worker after the message; nothing is
            // scanned until the plugin is started again.
            if (!this.TryToCreateDirectoryIfNotExists(Path.GetDirectoryName(this.DestinationFilePath)))
            {
                this.pluginInvoker.ShowMessage("Das Verzeichnis für die Zieldatei für den WebAuftrag (" + this.DestinationFilePath + ") konnte nicht angelegt werden.", PluginMessageType.Error, "fenlaNex");
                return;
            }

            if (!this.TryToCreateDirectoryIfNotExists(Path.GetDirectoryName(this.SourceFilePath)))
            {
                this.pluginInvoker.ShowMessage("Das Verzeichnis für die Quelldatei für den WebAuftrag (" + this.SourceFilePath + ") konnte nicht angelegt werden.", PluginMessageType.Error, "fenlaNex");
                return;
            }

            // Remaining idle time in milliseconds; zero makes the next pass scan.
            int waitTime = 0;

            while (!this.backgroundWorkerCancellationToken?.IsCancellationRequested ?? false)
            {
                // Idles in 100 ms steps, so after a scan sets 1000 the loop sleeps ten times and
                // notices cancellation within about 100 ms, unless a scan is in progress.
                if (waitTime > 0)
                {
                    // wait for a little moment
                    waitTime -= 100;
                    Thread.Sleep(100);
                    continue;
                }

                // do some work
                Trace.WriteLine($"Prüfe auf Datei(en) '{this.SourceFilePath}'");

                // The file-name part of SourceFilePath is used as a search pattern, so it may
                // contain wildcards. Exceptions from the enumeration or from processing a file are
                // traced; the other files and the next scan run as usual.
                try
                {
                    // For example C:\in\*.ldt gives folder C:\in and pattern *.ldt.
                    foreach (string file in Directory.EnumerateFiles(Path.GetDirectoryName(this.SourceFilePath), Path.GetFileName(this.SourceFilePath)))
                    {
                        try
                        {
                            // A file that fails stays in place, so the next scan tries it again.
                            this.ProcessFileFromRemote(file);
                        }
                        catch (Exception exception)
                        {
                            Trace.WriteLine($"Fehler beim Verarbeiten der Datei '{file}': {exception}");
                        }
                    }
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"Fehler beim Verarbeiten von '{this.SourceFilePath}': {exception}");
                }

                // do this every second
                waitTime = 1000;
            }
        }

        /// <summary>
        /// Reads one file, raises TransformDataReady once with a TransformData per data record,
        /// then deletes the file. Exceptions from parsing or from a handler are not caught here,
        /// and they leave the file in place for the next scan.
        /// </summary>
        protected void ProcessFileFromRemote(string filepath)
        {
            LdtReader reader = new LdtReader();

            // The UTC last write time identifies the file version; a remembered file is skipped
            // only while this time matches, so a newer write is delivered again.
            DateTime lastWriteTime = File.GetLastWriteTimeUtc(filepath);
            if (this.undeletedFiles.TryGetValue(filepath, out DateTime deliveredWriteTime) && deliveredWriteTime == lastWriteTime)
            {
                return;
            }

            // Each attempt first waits 500 ms, and failed reads retry while the five-second
            // deadline lies ahead, giving about ten attempts; if none succeeds, the method returns
            // without raising the event and the file stays for the next scan.
            DateTime timeoutTime = DateTime.Now.AddSeconds(5);

            do
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(500));

                byte[] rawFileData;

                try
                {
                    rawFileData = File.ReadAllBytes(filepath);
                }
                catch
                {
                    // try again after a sleep
                    continue;
                }

                // Falls back to UTF-8 when the reader cannot detect an encoding from the bytes.
                if (!reader.TryDetectEncoding(rawFileData, out Encoding encoding))
                {
                    encoding = Encoding.UTF8;
                }

                string fileContent = encoding.GetString(rawFileData);

                // read lines
                IEnumerable<XdtRecord> records = reader.GetRecords(fileContent);

                // Record types come from app settings as comma-separated lists, trimmed and with
                // blank entries dropped, so " 8201, ,8218" gives 8201 and 8218; a missing setting
                // uses the default shown. Only the first matching header is used, and it may be
                // null.
                string[] headerSatzarten = (System.Configuration.ConfigurationManager.AppSettings["WebAuftrag.Transform.KopfSatzarten"] ?? "8220").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).ToArray();
                XdtRecord header = records.Where(record => headerSatzarten.Contains(record.Satzart)).FirstOrDefault();

                string[] dataRecordSatzarten = (System.Configuration.ConfigurationManager.AppSettings["WebAuftrag.Transform.DatensatzSatzarten"] ?? "8201,8202,8218").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).ToArray();
                // Data records keep their file order, and each becomes one TransformData sharing
                // the same header.
                XdtRecord[] dataRecords = records.Where(record => dataRecordSatzarten.Contains(record.Satzart)).ToArray();

                List<TransformData> transformDatas = new List<TransformData>();

                foreach (XdtRecord item in dataRecords)
                {
                    TransformData transformData = this.ProcessRecord(item, header);
                    transformDatas.Add(transformData);
                }

                // Raised even when no data record matched, then with an empty array; an exception
                // from a handler skips the deletion below.
                this.OnTransformDataReady(transformDatas.ToArray());

                // try to delete the original file
                try
                {
                    // If deletion fails, the file is remembered, so the next scans skip it
                    // instead of reporting its records a second time.
                    File.Delete(filepath);
                }
                catch (Exception exception)
                {
                    this.undeletedFiles[filepath] = lastWriteTime;
                    Trace.WriteLine($"Fehler beim Löschen der Datei '{filepath}': {exception}");
                }

                // Returns after the first successful read whatever the deletion result, so the
                // loop condition only governs read retries.
                return;
            }
            while (timeoutTime > DateTime.Now);
        }

        /// <summary>
        /// Maps one data record to a TransformData, looking fields up by case-insensitive code and
        /// taking the first occurrence; absent or unparsable fields leave the defaults.
        /// </summary>
        protected TransformData ProcessRecord(XdtRecord record, XdtRecord header)
        {
            TransformData transformData = new TransformData();

            // The header may be null; the date must be exactly eight digits as yyyyMMdd, and a
            // value with separators is ignored.
            string creationDateTime = header?.Lines.FirstOrDefault(line => line.Field.Equals("9103", StringComparison.OrdinalIgnoreCase))?.Value;

            if (!string.IsNullOrWhiteSpace(creationDateTime) && DateTime.TryParseExact(creationDateTime, "yyyyMMdd", TransformPlugin.DateTimeCulture, System.Globalization.DateTimeStyles.None, out DateTime creationDate))
            {
                transformData.Order.CreationDateTime = creationDate;
            }

            transformData.Order.OrderNo = record.Lines.FirstOrDefault(line => line.Field.Equals("8310", StringComparison.OrdinalIgnoreCase))?.Value;
            transformData.Patient.ExternalId = record.Lines.FirstOrDefault(line => line.Field.Equals("3000", StringComparison.OrdinalIgnoreCase))?.Value;
            // With only 3000 present its value stays; when 8405 is present it wins, and the ??
            // keeps the 3000 value when 8405 is missing.
            transformData.Patient.ExternalId = record.Lines.FirstOrDefault(line => line.Field.Equals("8405", StringComparison.OrdinalIgnoreCase))?.Value ?? transformData.Patient.ExternalId;
            transformData.Patient.Lastname = record.Lines.FirstOrDefault(line => line.Field.Equals("3101", StringComparison.OrdinalIgnoreCase))?.Value;
            transformData.Patient.Firstname = record.Lines.FirstOrDefault(line => line.Field.Equals("3102", StringComparison.OrdinalIgnoreCase))?.Value;

            string patientDateOfBirth = record.Lines.FirstOrDefault(line => line.Field.Equals("3103", StringComparison.OrdinalIgnoreCase))?.Value;

            // Same exact eight-digit format as the creation date; the result is wrapped in
            // DateZero.
            if (!string.IsNullOrWhiteSpace(patientDateOfBirth) && DateTime.TryParseExact(patientDateOfBirth, "yyyyMMdd", TransformPlugin.DateTimeCulture, System.Globalization.DateTimeStyles.None, out DateTime dateOfBirth))
            {
                transformData.Patient.DateOfBirth = new DateZero(dateOfBirth);
            }

            // Only codes 1 and 2 set a gender; any other value or a missing field leaves Gender
            // unchanged.
            switch (record.Lines.FirstOrDefault(line => line.Field.Equals("8407", StringComparison.OrdinalIgnoreCase))?.Value)
            {
                case "1":
                    transformData.Patient.Gender = fenlaNex.Core.Api.V2.Common.Gender.Male;     // e.g 'male'
                    break;

                case "2":
                    transformData.Patient.Gender = fenlaNex.Core.Api.V2.Common.Gender.Female;   // e.g 'female'
                    break;
            }

            // Appends 4207 and then 4209 to whatever Diagnosis holds, using semicolons. A missing
            // field joins as an empty item and Trim(';') strips the stray separator, so starting
            // without a value, A and B give A;B while B alone gives B.
            transformData.Order.Diagnosis = string.Join(";", new[] { transformData.Order.Diagnosis, record.Lines.FirstOrDefault(line => line.Field.Equals("4207", StringComparison.OrdinalIgnoreCase))?.Value }).Trim(';');
            transformData.Order.Diagnosis = string.Join(";", new[] { transformData.Order.Diagnosis, record.Lines.FirstOrDefault(line => line.Field.Equals("4209", StringComparison.OrdinalIgnoreCase))?.Value }).Trim(';');

            // Same join for 4229, giving its value alone or appended to the previous text.
            transformData.Order.ExclusionNumber = string.Join(";", new[] { transformData.Order.ExclusionNumber, record.Lines.FirstOrDefault(line => line.Field.Equals("4229", StringComparison.OrdinalIgnoreCase))?.Value }).Trim(';');

            // Pairs each line with its position so request blocks can be cut by index.
            var lines = record.Lines.Select((line, index) => new { Index = index, Line = line }).ToArray();

            // Each 8410 line starts a request block that runs up to the next 8410 line or to the
            // end of the record.
            var testStartFields = lines.Where(line => line.Line.Field.Equals("8410", StringComparison.OrdinalIgnoreCase)).ToArray();

            for (int index = 0; index < testStartFields.Length; index++)
            {
                // Exclusive end of the current block; for the last block it is one past the final
                // line, and lines has elements whenever this loop runs.
                int fieldsMaxIndex = (index + 1 >= testStartFields.Length) ? lines.Last().Index + 1 : testStartFields[index + 1].Index;

                var filteredLines = lines.Where(li => li.Index >= testStartFields[index].Index && li.Index < fieldsMaxIndex);

                // retrieve the value by using the index values
                string requestIdent = filteredLines.FirstOrDefault(line => line.Line.Field.Equals("8410", StringComparison.OrdinalIgnoreCase))?.Line.Value;
                string requestName = filteredLines.FirstOrDefault(line => line.Line.Field.Equals("8411", StringComparison.OrdinalIgnoreCase))?.Line.Value;

                // A block is kept if either its ident or its name is non-blank, so requests follow
                // the order of their 8410 lines.
                if (!string.IsNullOrWhiteSpace(requestIdent) || !string.IsNullOrWhiteSpace(requestName))
                {
                    transformData.Requests.Add(new TransformDataRequest()
                    {
                        Ident = requestIdent,
                        Name = requestName
                    });
                }
            }

            return transformData;
        }

        /// <summary>
        /// Any exception, such as one for an invalid or inaccessible path, is reported as false
        /// rather than thrown.
        /// </summary>
        protected virtual bool TryToCreateDirectoryIfNotExists(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses this plugin as the sender; with no subscribers the data is dropped, yet the caller
        /// still deletes the file.
        /// </summary>
        protected virtual void OnTransformDataReady(TransformData[] data)
        {
            this.TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(data));
        }

        #endregion Protected Methods

        /// <summary>
        /// German culture used for the exact yyyyMMdd parses in ProcessRecord.
        /// </summary>
        private static System.Globalization.CultureInfo DateTimeCulture = new System.Globalization.CultureInfo("de");

        /// <summary>
        /// Releases the token and task without cancelling or waiting; Task.Dispose throws for an
        /// unfinished task, so Shutdown is the call that stops the worker first.
        /// </summary>
        public void Dispose()
        {
            backgroundWorkerCancellationToken?.Dispose();
            backgroundWorker?.Dispose();
        }
    }
}
