/*
 * Connects the host and an external program through files. A background task polls the configured
 * input path, parses each LDT file it finds into TransformData objects, raises TransformDataReady
 * with them and deletes the file. HandleImportData goes the other way: it writes orders as an LDT
 * file to the output path and starts the external executable. Start stores the host invoker and
 * launches the poll, and Shutdown cancels the poll and clears the invoker, so Start must come
 * first. Configuration moves in and out as a string dictionary, and subclasses supply file access,
 * path expansion and launching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.SyneRio.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System.Threading;
using System.Threading.Tasks;
using System.Configuration;
using System.Globalization;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.SyneRio.BL.Transform
{
    /// <summary>
    /// Thrown by AssertValidConfigurationForUsage; the poll and HandleImportData catch it and show
    /// its message as an error instead of letting it escape.
    /// </summary>
    public class InvalidConfigurationException : Exception
    {
        /// <inheritdoc />
        public InvalidConfigurationException( string message ) : base( message )
        {
        }
    }

    [Component( "synerio" )]
    public abstract class TransformPlugin : ITransformPlugin
    {
        /// <summary>
        /// Poll task created by StartBackgroundWorker; null before the first start and after
        /// shutdown.
        /// </summary>
        private Task backgroundWorker;
        /// <summary>
        /// Signals the poll loop to stop; ShutdownBackgroundWorker disposes it and sets it to null,
        /// which the loop also treats as a stop request.
        /// </summary>
        private CancellationTokenSource backgroundWorkerCancellationToken;
        // Files whose records were delivered but that could not be deleted, with their last write
        // time; the poll skips them until a new file of that name is written.
        private readonly Dictionary<string, DateTime> undeletedFiles = new Dictionary<string, DateTime>();

        /// <summary>
        /// Keys shared by GetConfiguration and SetConfiguration, so a dictionary returned by one
        /// can be fed back to the other.
        /// </summary>
        private const string ExecutableFilePathKey = "ExecutableFilePath";
        private const string ExecutableFilePathArgumentsKey = "ExecutableFilePathArguments";
        private const string OutputFilePathKey = "OutputFilePath";
        private const string InputFilePathKey = "InputFilePath";
        private const string TestIdentFieldKey = "TestIdentField";
        private const string TestNameFieldKey = "TestNameField";

        /// <summary>
        /// Set by Start and cleared by Shutdown; the poll, the export and their error paths use it
        /// to show messages.
        /// </summary>
        protected IPluginInvoker pluginInvoker;

        #region abstract implementaion

        protected abstract byte[] ReadAllBytesFromFile( string filePath );

        protected abstract void DeleteFile( string filePath );

        protected abstract bool IsFileExisting( string filePath );

        /// <summary>
        /// Expands the configured input path into the concrete paths the poll checks on each pass;
        /// paths that do not exist are skipped.
        /// </summary>
        protected abstract string[] GetAbsoluteFilePathFromInputFilePath( string filePath );

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Called by HandleImportData only after the export file has been written to every output
        /// path.
        /// </summary>
        protected abstract void StartExecutableFile();

        /// <summary>
        /// Called for the input path before polling starts and for each output path before writing.
        /// </summary>
        protected abstract void CreateFolderStructureForFile( string filePath );

        /// <summary>
        /// Expands the configured output path into every file path the export writes.
        /// </summary>
        protected abstract string[] GetAbsoluteFilePathFromOutputFilePath( string filePath );

        #endregion

        #region auto request_New_191

        /// <summary>
        /// Creates a fresh token source each time, replacing any earlier one.
        /// </summary>
        protected virtual void StartBackgroundWorker()
        {
            backgroundWorkerCancellationToken = new CancellationTokenSource();
            backgroundWorker = Task.Run( new Action( BackgroundWorkerTask ), backgroundWorkerCancellationToken.Token );
        }

        /// <summary>
        /// Returns at once when no worker exists, so a second call, or a call before Start, does
        /// nothing.
        /// </summary>
        protected virtual void ShutdownBackgroundWorker()
        {
            if( backgroundWorker == null )
            {
                return;
            }

            if( backgroundWorker.IsCompleted == false )
            {
                backgroundWorkerCancellationToken.Cancel();
                // Waits at most five seconds for the loop to notice cancellation, yielding the
                // thread between checks; afterwards the token and task are released whether or not
                // the task has finished.
                DateTime timeoutTime = DateTime.Now.AddSeconds( 5 );
                while( backgroundWorker.IsCompleted == false && timeoutTime > DateTime.Now )
                {
                    Thread.Sleep( 0 );
                }
            }

            backgroundWorkerCancellationToken?.Dispose();
            backgroundWorkerCancellationToken = null;

            backgroundWorker?.Dispose();
            backgroundWorker = null;
        }

        /// <summary>
        /// Returns on a configuration or folder error, which ends polling for this run; a later
        /// Start creates a new task.
        /// </summary>
        private void BackgroundWorkerTask()
        {
            try
            {
                AssertValidConfigurationForUsage();
            }
            catch( InvalidConfigurationException ex )
            {
                pluginInvoker.ShowMessage( ex.Message, PluginMessageType.Error, "fenlaNex" );
                return;
            }

            try
            {
                CreateFolderStructureForFile( InputFilePath );
            }
            catch( Exception )
            {
                pluginInvoker.ShowMessage( "Das Verzeichnis für die Eingabedatei für SyneRio (" + InputFilePath + ") konnte nicht angelegt werden.", PluginMessageType.Error, "fenlaNex" );
                return;
            }

            int remainingSleep = 0;
            // A null token, as left by ShutdownBackgroundWorker, counts as cancelled and ends the
            // loop.
            while( ( backgroundWorkerCancellationToken?.IsCancellationRequested ?? true ) == false )
            {
                // The one-second pause is spent in 100 ms slices so cancellation is noticed within
                // about 100 ms: 1000, 900, down to 0 takes ten slices before the next scan.
                if( remainingSleep > 0 )
                {
                    remainingSleep -= 100;
                    Thread.Sleep( 100 );
                    continue;
                }

                foreach( string filePath in GetAbsoluteFilePathFromInputFilePath( InputFilePath ) )
                {
                    if( IsFileExisting( filePath ) == false )
                    {
                        continue;
                    }

                    ProcessFileFromRemote( filePath );
                }
                remainingSleep = 1000;
            }
        }

        /// <summary>
        /// Retries a file for about five seconds. Each attempt first waits 500 ms, and a read that
        /// throws, for instance while another process still writes the file, moves on to the next
        /// attempt. The first successful read is parsed, delivered and deleted, and it ends the
        /// loop; if every read fails, the file stays and is tried again on a later poll.
        /// </summary>
        protected void ProcessFileFromRemote( string filepath )
        {
            var reader = new LdtReader();
            // The UTC write time identifies the file version; a file remembered as undeleted is
            // skipped only while this time matches, so a rewritten file is processed again.
            DateTime lastWriteTime = System.IO.File.GetLastWriteTimeUtc( filepath );
            if( undeletedFiles.TryGetValue( filepath, out DateTime deliveredWriteTime ) && deliveredWriteTime == lastWriteTime )
            {
                return;
            }

            DateTime timeout = DateTime.Now.AddSeconds( 5 );
            do
            {
                Thread.Sleep( TimeSpan.FromMilliseconds( 500 ) );
                Byte[] fileContent;
                try
                {
                    fileContent = ReadAllBytesFromFile( filepath );
                }
                catch
                {
                    continue;
                }

                // Files whose encoding the reader cannot detect are decoded as UTF-8.
                if( reader.TryDetectEncoding( fileContent, out var encoding ) == false )
                {
                    encoding = Encoding.UTF8;
                }

                string fileContentString = encoding.GetString( fileContent );
                IEnumerable<XdtRecord> records = reader.GetRecords( fileContentString );

                // Record types come from app settings, read again on each attempt, as
                // comma-separated lists with blanks trimmed and empty entries dropped. The
                // defaults are 8220 for the header and 8201, 8202 and 8218 for data records. Only
                // the first header record is used, and it may be null.
                string[] headerSatzarten = (ConfigurationManager.AppSettings["SyneRio.Transform.KopfSatzarten"] ?? "8220").Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries ).Select( item => item.Trim() ).ToArray();
                XdtRecord headerRecord = records.Where( record => headerSatzarten.Contains( record.Satzart ) ).FirstOrDefault();

                string[] dataRecordSatzarten = (ConfigurationManager.AppSettings["SyneRio.Transform.DatensatzSatzarten"] ?? "8201,8202,8218").Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries ).Select( item => item.Trim() ).ToArray();
                XdtRecord[] dataRecords = records.Where( record => dataRecordSatzarten.Contains( record.Satzart ) ).ToArray();

                // One TransformData per data record, all passed in a single event; a file without
                // data records still raises the event with an empty array.
                List<TransformData> transformData = new List<TransformData>();
                foreach( XdtRecord dataRecord in dataRecords )
                {
                    var processedRecord = ProcessRecord( dataRecord, headerRecord );
                    transformData.Add( processedRecord );
                }

                OnTransformDataReady( transformData.ToArray() );

                try
                {
                    // After a delete failure the file stays, and it is remembered so the next
                    // polls skip it instead of picking it up again.
                    DeleteFile( filepath );
                }
                catch( Exception )
                {
                    // Stores the write time read before parsing, which the skip check at the top
                    // compares against.
                    undeletedFiles[filepath] = lastWriteTime;
                    pluginInvoker.ShowMessage( "Die Eingabedatei für SyneRio (" + filepath + ") wurde eingelesen, konnte aber nicht gelöscht werden.", PluginMessageType.Error, "fenlaNex" );
                }

                // Leaves the retry loop after the first successful read, whether or not the delete
                // succeeded.
                break;
            } while( timeout > DateTime.Now );
        }

        /// <summary>
        /// Culture for the exact yyyyMMdd parses below.
        /// </summary>
        private static CultureInfo DateTimeCulture = new CultureInfo( "de" );

        /// <summary>
        /// Maps one data record, plus the optional header, to TransformData by looking up LDT field
        /// codes case-insensitively and taking the first line with each code. Missing or unparsable
        /// values leave the target property as TransformData created it.
        /// </summary>
        protected TransformData ProcessRecord( XdtRecord record, XdtRecord header )
        {
            TransformData data = new TransformData();

            // The creation date comes from field 9103 of the header and must be exactly eight
            // digits in yyyyMMdd form; any other text is ignored.
            string strHeaderDateTimeOfCreation = header?.Lines.FirstOrDefault( line => line.Field.Equals( "9103", StringComparison.OrdinalIgnoreCase ) )?.Value;
            if( string.IsNullOrWhiteSpace( strHeaderDateTimeOfCreation ) == false && DateTime.TryParseExact( strHeaderDateTimeOfCreation, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out var dateOfCreation ) )
            {
                data.Order.CreationDateTime = dateOfCreation;
            }

            data.Order.OrderNo = record.Lines.FirstOrDefault( line => line.Field.Equals( "8310", StringComparison.OrdinalIgnoreCase ) )?.Value;
            data.Patient.ExternalId = record.Lines.FirstOrDefault( line => line.Field.Equals( "3000", StringComparison.OrdinalIgnoreCase ) )?.Value;
            // Field 8405, when present, takes precedence over 3000 for the external patient id.
            data.Patient.ExternalId = record.Lines.FirstOrDefault( line => line.Field.Equals( "8405", StringComparison.OrdinalIgnoreCase ) )?.Value ?? data.Patient.ExternalId;
            data.Patient.Lastname = record.Lines.FirstOrDefault( line => line.Field.Equals( "3101", StringComparison.OrdinalIgnoreCase ) )?.Value;
            data.Patient.Firstname = record.Lines.FirstOrDefault( line => line.Field.Equals( "3102", StringComparison.OrdinalIgnoreCase ) )?.Value;
            string strBirthday = record.Lines.FirstOrDefault( line => line.Field.Equals( "3103", StringComparison.OrdinalIgnoreCase ) )?.Value;
            if( string.IsNullOrWhiteSpace( strBirthday ) == false && DateTime.TryParseExact( strBirthday, "yyyyMMdd", DateTimeCulture, DateTimeStyles.None, out var birthday ) )
            {
                data.Patient.DateOfBirth = new DateZero( birthday );
            }

            string strGender = record.Lines.FirstOrDefault( line => line.Field.Equals( "8407", StringComparison.OrdinalIgnoreCase ) )?.Value;
            // Only codes 1 and 2 set the gender; any other value, or none, leaves it unchanged.
            switch( strGender )
            {
                case "1":
                    data.Patient.Gender = Gender.Male;
                    break;
                case "2":
                    data.Patient.Gender = Gender.Female;
                    break;
            }

            // Fields 4207 and 4209 are appended to the diagnosis with semicolons; String.Join
            // treats null as empty, and the Trim drops separators left at the ends. Starting from
            // an empty diagnosis, 4207 "A" and 4209 "B" give "A;B", and 4209 "B" alone gives "B".
            // Field 4229 feeds the exclusion number the same way.
            data.Order.Diagnosis = String.Join( ";", data.Order.Diagnosis, record.Lines.FirstOrDefault( line => line.Field.Equals( "4207", StringComparison.OrdinalIgnoreCase ) )?.Value ).Trim( ';' );
            data.Order.Diagnosis = String.Join( ";", data.Order.Diagnosis, record.Lines.FirstOrDefault( line => line.Field.Equals( "4209", StringComparison.OrdinalIgnoreCase ) )?.Value ).Trim( ';' );
            data.Order.ExclusionNumber = String.Join( ";", data.Order.ExclusionNumber, record.Lines.FirstOrDefault( line => line.Field.Equals( "4229", StringComparison.OrdinalIgnoreCase ) )?.Value ).Trim( ';');

            // Pairs each line with its position so test blocks can be cut by index.
            var lines = record.Lines.Select( ( line, index ) => new { Index = index, Line = line } ).ToArray();

            string identField = GetTestIdentField();
            string nameField = GetTestNameField();
            // Tests are split at the ident field when one is configured, otherwise at the name
            // field; with both empty, no requests are produced. With the defaults, each 4205 line
            // starts a test and no name is read.
            string startField = identField.Length != 0 ? identField : nameField;
            if( startField.Length > 0 )
            {
                var testStartFields = lines.Where( line => line.Line.Field.Equals( startField, StringComparison.OrdinalIgnoreCase ) ).ToArray();
                for( int i = 0; i < testStartFields.Length; i++ )
                {
                    // A block runs from its start line up to the next start line, or to the end of
                    // the record. For example, ten lines indexed 0 to 9 with start lines at 3 and
                    // 6 give blocks 3–5 and 6–9; lines before the first start line belong to no
                    // test.
                    int fieldsMaxIndex = i + 1 >= testStartFields.Length ? lines.Last().Index + 1 : testStartFields[i + 1].Index;
                    var fields = lines.Where( li => li.Index >= testStartFields[i].Index && li.Index < fieldsMaxIndex );
                    string testIdent = identField.Length > 0 ? fields.FirstOrDefault( line => line.Line.Field.Equals( identField, StringComparison.OrdinalIgnoreCase ) )?.Line.Value : null;
                    string testName = nameField.Length > 0 ? fields.FirstOrDefault( line => line.Line.Field.Equals( nameField, StringComparison.OrdinalIgnoreCase ) )?.Line.Value : null;

                    // A request is added only when every configured field has a non-blank value in
                    // its block; unconfigured fields stay null.
                    if( ( identField.Length == 0 || string.IsNullOrWhiteSpace( testIdent ) == false ) && ( nameField.Length == 0 || string.IsNullOrWhiteSpace( testName ) == false ) )
                    {
                        data.Requests.Add( new TransformDataRequest()
                        {
                            Ident = testIdent,
                            Name = testName
                        } );
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Trimmed and never null, so ProcessRecord can test Length directly; subclasses may
        /// override where the value comes from.
        /// </summary>
        protected virtual string GetTestIdentField()
        {
            return TestIdentField?.Trim() ?? "";
        }

        protected virtual string GetTestNameField()
        {
            return TestNameField?.Trim() ?? "";
        }

        #endregion

        #region ITransformPlugin

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.TransformOrderImport;
        public string Name => "SyneRio";
        public string Vendor => "Northwind Devworks Ltd.";
        public bool IsRunning { get; private set; }
        public event TransformDataReadyEvent TransformDataReady;
        /// <summary>
        /// Default field codes: tests are identified by 4205 and carry no name unless a name field
        /// is configured.
        /// </summary>
        public string TestIdentField { get; protected set; } = "4205";
        public string TestNameField { get; protected set; } = "";

        /// <summary>
        /// Hook for subclasses; the base class releases nothing here, and Dispose does not stop the
        /// worker.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            return Enumerable.Empty<PluginMenuItem>();
        }

        public string ExecutableFilePath { get; protected set; }

        public string ExecutableFilePathArguments { get; protected set; }

        public string OutputFilePath { get; protected set; }

        public string InputFilePath { get; protected set; }

        /// <summary>
        /// Returns the current values under the fixed keys; unset values appear as null.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add( ExecutableFilePathKey, this.ExecutableFilePath );
            values.Add( ExecutableFilePathArgumentsKey, this.ExecutableFilePathArguments );
            values.Add( OutputFilePathKey, this.OutputFilePath );
            values.Add( InputFilePathKey, this.InputFilePath );
            values.Add( TestIdentFieldKey, TestIdentField );
            values.Add( TestNameFieldKey, TestNameField );
            return values;
        }

        /// <summary>
        /// Only keys present in the dictionary change anything; absent keys keep their current
        /// values, and null values are stored as given.
        /// </summary>
        public void SetConfiguration( IDictionary<string, string> configuration )
        {
            if( configuration == null )
            {
                throw new ArgumentNullException( nameof( configuration ) );
            }

            if( configuration.TryGetValue( ExecutableFilePathKey, out string value ) )
            {
                ExecutableFilePath = value;
            }

            if( configuration.TryGetValue( ExecutableFilePathArgumentsKey, out value ) )
            {
                ExecutableFilePathArguments = value;
            }

            if( configuration.TryGetValue( OutputFilePathKey, out value ) )
            {
                OutputFilePath = value;
            }

            if( configuration.TryGetValue( InputFilePathKey, out value ) )
            {
                InputFilePath = value;
            }

            if( configuration.TryGetValue( TestIdentFieldKey, out value ) )
            {
                TestIdentField = value;
            }

            if( configuration.TryGetValue( TestNameFieldKey, out value ) )
            {
                TestNameField = value;
            }
        }

        /// <summary>
        /// Both paths are needed for any use, so the poll and the export stop early with a
        /// user-facing message when either is blank.
        /// </summary>
        protected virtual void AssertValidConfigurationForUsage()
        {
            if( String.IsNullOrWhiteSpace( OutputFilePath ) )
            {
                throw new InvalidConfigurationException( "Bitte geben Sie in den Einstellungen eine Ausgabedatei für QalitySoft an." );
            }

            if( String.IsNullOrWhiteSpace( InputFilePath ) )
            {
                throw new InvalidConfigurationException( "Bitte geben Sie in den Einstellungen eine Eingabedatei für SyneRio an." );
            }
        }

        /// <summary>
        /// The invoker is stored before the worker starts because the worker uses it to report
        /// errors.
        /// </summary>
        public void Start( IPluginInvoker invoker )
        {
            if( invoker == null )
            {
                throw new ArgumentNullException( nameof( invoker ) );
            }

            this.pluginInvoker = invoker;
            StartBackgroundWorker();
        }

        /// <summary>
        /// Stops the poll first and drops the invoker afterwards.
        /// </summary>
        public void Shutdown()
        {
            ShutdownBackgroundWorker();
            pluginInvoker = null;
        }

        /// <summary>
        /// Raised once per processed file; when called from the poll, handlers run on the poll's
        /// thread-pool thread.
        /// </summary>
        protected virtual void OnTransformDataReady( params TransformData[] data )
        {
            TransformDataReady?.Invoke( this, new TransformDataReadyEventArgs( data ) );
        }

        /// <summary>
        /// Writes the orders as an 8218 LDT file in ISO-8859-15 to each resolved output path,
        /// creating folders first, and then launches the external program; transformerCommand is
        /// not read here. On a configuration error it shows a message and writes nothing.
        /// </summary>
        public void HandleImportData( OrderPrepare[] data, string transformerCommand = "" )
        {
            try
            {
                AssertValidConfigurationForUsage();
            }
            catch (InvalidConfigurationException ex)
            {
                pluginInvoker.ShowMessage( ex.Message, PluginMessageType.Error, "fenlaNex" );
                return;
            }

            Processing.Ldt8218Writer writer = new Processing.Ldt8218Writer()
            {
                CharacterSet = LdtCharacterSet.Iso8859_15
            };

            foreach ( string path in GetAbsoluteFilePathFromOutputFilePath( OutputFilePath ) )
            {
                CreateFolderStructureForFile( path );
                writer.SaveToFile( path, data );
            }

            StartExecutableFile();
        }
        #endregion
    }
}
