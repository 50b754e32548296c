/*
 * Connects the host's order workflow to a remote channel web service over SOAP. Outgoing orders
 * are completed by the user in a dialog, turned into LDT text, registered with the service under
 * an authentication token, stored in a local database and opened in a browser. A one-shot timer
 * periodically asks the service for LDT data of the stored orders, parses it back into results and
 * raises TransformDataReady before deleting finished orders. Start checks the database and arms
 * the timer, Shutdown stops it, and settings move through GetConfiguration, SetConfiguration and
 * the configuration dialog. Both directions can copy the transferred LDT text into the log4net
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference;
using fenlaNex.Connect.Jalrefen.Transform.Configuration;
using fenlaNex.Connect.Jalrefen.Transform.Storage;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Repository;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Component = fenlaNex.Connect.Core.ComponentAttribute;
using OrderPrepare = fenlaNex.Core.Api.V2.Request.Order.Prepare.OrderPrepare;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    [Export(typeof(ITransformPlugin))]
    [@Component("channel")]
    public partial class TransformPlugin : ITransformPlugin
    {
        /// <summary>
        /// Looks only at appenders attached to the root logger and takes the first FileAppender
        /// among them; with none it returns false and a null folder, which callers must handle.
        /// </summary>
        public static bool TryGetLoggingFolder(out string loggingFolder)
        {
            // since we don't have access to the root log4net appender ("fenlaNex.Connect" in fenlaNex.Connect.exe.config)...
            var log4netRootLogger = ((Hierarchy)LogManager.GetRepository()).Root;
            var fileAppender = log4netRootLogger.Appenders.OfType<FileAppender>().FirstOrDefault();

            if (fileAppender != null)
            {
                // GetDirectoryName drops the file name, so an appender writing to 'logs\app.log'
                // gives 'logs'.
                loggingFolder = Path.GetDirectoryName(fileAppender.File);
                return true;
            }

            loggingFolder = null;
            return false;
        }

        /// <summary>
        /// Names the file for LDT text sent to the channel; the 'zum_channel' suffix keeps it apart
        /// from received data, which BuildLdtFileName(MOrder) marks with 'vom_channel'. A null
        /// order throws, but a missing patient only leaves the name parts empty.
        /// </summary>
        public static string BuildLdtFileName(OrderPrepare orderPrepare)
        {
            if (orderPrepare == null)
            {
                throw new ArgumentNullException(nameof(orderPrepare));
            }
            return BuildLdtFileName(orderPrepare.Patient?.Lastname, orderPrepare.Patient?.Firstname, orderPrepare.Patient?.DateOfBirth, "zum_channel");
        }

        public static string BuildLdtFileName(MOrder order)
        {
            if (order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }
            return BuildLdtFileName(order.Patient?.Lastname, order.Patient?.Firstname, order.Patient?.DateOfBirth, "vom_channel");
        }

        /// <summary>
        /// Joins last name, first name, birth date (ddMMyyyy) and the current time
        /// (ddMMyyyyHmmssfff, hour not zero-padded) with underscores, then removes each character
        /// listed by Path.GetInvalidFileNameChars. With no patient the name looks like
        /// '___&lt;time&gt;_zum_channel.ldt', and a last name 'A/B' becomes 'AB'. Two calls within
        /// the same millisecond for the same patient produce the same name, and File.WriteAllText
        /// then overwrites the first file.
        /// </summary>
        private static string BuildLdtFileName(string lastname, string firstname, DateZero dateOfBirth, string suffix)
        {
            var fileName = lastname + "_" + firstname + "_" + dateOfBirth?.ToString("ddMMyyyy") + "_" + DateTime.Now.ToString("ddMMyyyyHmmssfff") + "_" + suffix + ".ldt";
            var invalidFileNameChars = Path.GetInvalidFileNameChars();
            return new string(fileName.Where(x => !invalidFileNameChars.Contains(x)).ToArray());
        }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.Transform;

        /// <summary>
        ///     Common channel binding configuration (should never change)
        /// </summary>
        private readonly BasicHttpBinding channelBinding;

        /// <summary>
        ///     Value "fenlaNex Connect" without quotes (should never change, case sensitive)
        /// </summary>
        private const string DefaultProductname = "fenlaNex Connect";

        /// <summary>
        ///     Value "database.db" without quotes (should never change, case sensitive)
        /// </summary>
        private const string DefaultDatabaseFileName = "database.db";
        
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Used as the caption of the busy-server message box and in log texts.
        /// </summary>
        public string Name => "CGM CHANNEL";

        /// <summary>
        /// Keys of the dictionary exchanged by GetConfiguration and SetConfiguration; renaming one
        /// means a value stored under the old key is ignored on the next load.
        /// </summary>
        private const string ExtendedPatientInformationKey = "ExtendedPatientInformation";
        private const string RequestModeKey = "RequestMode";
        private const string AdditionalSettingsKey = "AdditionalSettings";
        private const string DoctorsKey = "Doctors";
        private const string DiagnosisKey = "Diagnosis";
        private const string Icd10CodesKey = "ICD10Codes";
        private const string ExclusionNumbersKey = "ExclusionNumbers";
        private const string BrowserKey = "Browser";
        private const string DelayTimeKey = "DelayTime";
        private const string DatabasePathKey = "DatabasePath";
        private const string StoreTransferredDataInLogFolderKey = "StoreTransferredDataInLogFolder";
        private const string WorkingModeKey = "WorkingMode";

        /// <summary>
        /// Set by Start and used by polling, import and every user message; until Start has run it
        /// is null, so those paths depend on Start being called first.
        /// </summary>
        private IPluginInvoker pluginInvoker;
        /// <summary>
        /// One-shot timer created with period Timeout.Infinite and re-created after each poll, so
        /// two polls never run at once. Guarded by pollTimerLock; null means polling is stopped.
        /// </summary>
        private System.Threading.Timer pollTimer;

        /// <summary>
        /// Startup form identifiers sent with the channel URI request; HandleImportData picks one
        /// from RequestMode.
        /// </summary>
        private const string ChannelStartupFormSingleOrder = "CHA_FRM_RT_SINGLEORDER";
        private const string ChannelStartupFormSeriesOrder = "CHA_FRM_RT_SERIESORDER";
        private const string ChannelStartupFormPatientOverview = "CHA_FRM_RT_PATOVERVIEW";
        /// <summary>
        /// Shown to the user whenever a channel call times out, both while polling and while
        /// sending an order.
        /// </summary>
        private const string ChannelNotRespondingMessage = "Der CGM Channel antwortet nicht.";

        private static readonly ILog Log = LogManager.GetLogger(typeof(TransformPlugin));

        public string Vendor => "telvenor software solutions GmbH & Co. KG";

        public event TransformDataReadyEvent TransformDataReady;
        /// <summary>
        /// Flag set checked bitwise: the Send bit lets HandleImportData send orders, the Receive
        /// bit lets Start arm the polling timer.
        /// </summary>
        public WorkingModeMask WorkingMode { get; set; } = WorkingModeMask.SendAndReceive;

        /// <summary>
        /// These defaults stay in effect for any scalar key SetConfiguration cannot find or parse.
        /// DelayTime is in seconds, so 180 means the first poll runs three minutes after Start.
        /// </summary>
        public TransformPlugin()
        {
            ExtendedPatientInformation = ExtendedPatientInformationMask.None;
            RequestMode = RequestMode.SingleOrder;
            AdditionalSettings = AdditionalSettingsMask.None;
            Doctors = new DoctorInformation[] { };
            Diagnosis = new string[] { };
            Icd10Codes = new string[] { };
            ExclusionNumbers = new string[] { };
            Browser = "";
            DelayTime = 180;
            DatabasePath = GetDefaultDatabasePath();
            StoreTransferredDataInLogFolder = false;
            
            // Initialize common binding settings
            //  which are identical for Quincy-channel and CHM-channel
            channelBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport)
            {
                Name = "AISConnectorServiceSoap",
            };
        }

        /// <summary>
        /// Builds '&lt;user profile&gt;\&lt;product name&gt;\database.db'. The product name comes
        /// from the file version info of the entry assembly, or of this assembly when there is no
        /// entry assembly, and falls back to the constant when that name is null or empty. Only the
        /// profile folder is created here through SpecialFolderOption.Create; the product folder is
        /// created later by Start.
        /// </summary>
        private string GetDefaultDatabasePath()
        {
            var databasePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.Create);
            
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly()?.Location ?? System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (fileVersionInfo?.ProductName?.Length > 0)
            {
                databasePath = Path.Combine(databasePath, fileVersionInfo.ProductName);
            }
            else
            {
                databasePath = Path.Combine(databasePath, DefaultProductname);
            }

            databasePath = Path.Combine(databasePath, DefaultDatabaseFileName);
            
            Log.InfoFormat("Local SQLite database located at {0}", databasePath);
            return databasePath;
        }

        /// <summary>
        /// Releases nothing; the polling timer is stopped by Shutdown, not by Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The plugin offers no menu entries, and callers get NotSupportedException rather than an
        /// empty list.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Settings read by the rest of the class; the constructor, SetConfiguration and
        /// ShowConfigureDialog are the places that assign them.
        /// </summary>
        public ExtendedPatientInformationMask ExtendedPatientInformation { get; set; }
        public RequestMode RequestMode { get; set; }
        public AdditionalSettingsMask AdditionalSettings { get; set; }
        public DoctorInformation[] Doctors { get; set; }
        public string[] Diagnosis { get; set; }
        public string[] Icd10Codes { get; set; }
        public string[] ExclusionNumbers { get; set; }
        public string Browser { get; set; }
        public int DelayTime { get; set; }
        public string DatabasePath { get; set; }
        public bool StoreTransferredDataInLogFolder { get; set; }

        /// <summary>
        /// Serializes with DataContractJsonSerializer for the runtime type and decodes the UTF-8
        /// bytes, so a string array holding a and b becomes ["a","b"]. Null gives an empty string,
        /// not the JSON literal null.
        /// </summary>
        private string ConvertObjectToJsonString(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            var serializer = new DataContractJsonSerializer(obj.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                stream.Position = 0;
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Inverse of ConvertObjectToJsonString: writes the UTF-8 bytes of the text into a stream
        /// and reads an object of the given type. Malformed or empty text makes ReadObject throw,
        /// and SetConfiguration does not catch it.
        /// </summary>
        private object ConvertJsonStringToObject(Type type, string jsonString)
        {
            var serializer = new DataContractJsonSerializer(type);
            using (var stream = new MemoryStream())
            {
                var bytes = Encoding.UTF8.GetBytes(jsonString);
                stream.Write(bytes, 0, bytes.Length);
                // Writing left the position at the end; rewinding makes ReadObject start at the
                // first byte.
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Flattens the settings into strings: enums as their integer values, the four arrays as
        /// JSON, the flag as 'True' or 'False', and a null Browser as an empty string.
        /// SetConfiguration reads exactly these formats back.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>
            {
                { ExtendedPatientInformationKey, ((int) ExtendedPatientInformation).ToString() },
                { RequestModeKey, ((int) RequestMode).ToString() },
                { AdditionalSettingsKey, ((int) AdditionalSettings).ToString() },
                { DoctorsKey, ConvertObjectToJsonString(Doctors) },
                { DiagnosisKey, ConvertObjectToJsonString(Diagnosis) },
                { Icd10CodesKey, ConvertObjectToJsonString(Icd10Codes) },
                { ExclusionNumbersKey, ConvertObjectToJsonString(ExclusionNumbers) },
                { BrowserKey, Browser ?? "" },
                { DelayTimeKey, DelayTime.ToString() },
                { DatabasePathKey, DatabasePath },
                { StoreTransferredDataInLogFolderKey, StoreTransferredDataInLogFolder.ToString() },
                { WorkingModeKey, ((int)WorkingMode).ToString() },
            };
        }

        /// <summary>
        /// Applies a stored settings dictionary. Scalar settings keep their current value when the
        /// key is missing or its text does not parse; Enum.TryParse also accepts the integer
        /// strings written by GetConfiguration. The four arrays behave differently: each is reset
        /// to empty first, so a missing key clears it.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(ExtendedPatientInformationKey, out var stringValue))
            {
                if (Enum.TryParse<ExtendedPatientInformationMask>(stringValue, out var value))
                {
                    ExtendedPatientInformation = value;
                }
            }
            if (configuration.TryGetValue(RequestModeKey, out stringValue))
            {
                if (Enum.TryParse<RequestMode>(stringValue, out var value))
                {
                    RequestMode = value;
                }
            }
            if (configuration.TryGetValue(AdditionalSettingsKey, out stringValue))
            {
                if (Enum.TryParse<AdditionalSettingsMask>(stringValue, out var value))
                {
                    AdditionalSettings = value;
                }
            }
            // The empty array also supplies the runtime type passed to ConvertJsonStringToObject,
            // because Doctors.GetType() needs an instance to call on.
            Doctors = new DoctorInformation[] { };
            if (configuration.TryGetValue(DoctorsKey, out stringValue))
            {
                Doctors = (DoctorInformation[])ConvertJsonStringToObject(Doctors.GetType(), stringValue);
            }
            Diagnosis = new string[] { };
            if (configuration.TryGetValue(DiagnosisKey, out stringValue))
            {
                Diagnosis = (string[])ConvertJsonStringToObject(Diagnosis.GetType(), stringValue);
            }
            Icd10Codes = new string[] { };
            if (configuration.TryGetValue(Icd10CodesKey, out stringValue))
            {
                Icd10Codes = (string[])ConvertJsonStringToObject(Icd10Codes.GetType(), stringValue);
            }
            ExclusionNumbers = new string[] { };
            if (configuration.TryGetValue(ExclusionNumbersKey, out stringValue))
            {
                ExclusionNumbers = (string[])ConvertJsonStringToObject(ExclusionNumbers.GetType(), stringValue);
            }
            if (configuration.TryGetValue(BrowserKey, out stringValue))
            {
                // Taken as it is, including an empty string.
                Browser = stringValue;
            }
            if (configuration.TryGetValue(DelayTimeKey, out stringValue))
            {
                if (int.TryParse(stringValue, out var value))
                {
                    DelayTime = value;
                }
            }
            if (configuration.TryGetValue(DatabasePathKey, out stringValue))
            {
                // Stored unexpanded; environment variables in the path are expanded each time it
                // is used.
                DatabasePath = stringValue;
            }
            if (configuration.TryGetValue(StoreTransferredDataInLogFolderKey, out stringValue))
            {
                if (bool.TryParse(stringValue, out var value))
                {
                    StoreTransferredDataInLogFolder = value;
                }
            }
            if (configuration.TryGetValue(WorkingModeKey, out stringValue))
            {
                if (Enum.TryParse<WorkingModeMask>(stringValue, out var value))
                {
                    WorkingMode = value;
                }
            }
        }

        /// <summary>
        /// Copies every setting into the dialog and back only when it closes with OK; any other
        /// result leaves all settings untouched and returns false.
        /// </summary>
        public bool ShowConfigureDialog()
        {
            using (var form = new TransformConfigurationForm())
            {
                form.ExtendedPatientInformation = ExtendedPatientInformation;
                form.RequestMode = RequestMode;
                form.AdditionalSettings = AdditionalSettings;
                // The dialog gets a new array, so adding or removing doctors in a cancelled dialog
                // leaves Doctors as it was; the DoctorInformation objects inside are the same
                // instances.
                form.Doctors = Doctors.ToArray();
                form.Diagnosis = Diagnosis;
                form.Icd10Codes = Icd10Codes;
                form.ExclusionNumbers = ExclusionNumbers;
                form.SelectedBrowser = Browser;
                form.DelayTime = DelayTime;
                form.DatabasePath = DatabasePath;
                form.StoreTransferredDataInLogFolder = StoreTransferredDataInLogFolder;
                form.WorkingMode = WorkingMode;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ExtendedPatientInformation = form.ExtendedPatientInformation;
                    RequestMode = form.RequestMode;
                    AdditionalSettings = form.AdditionalSettings;
                    Doctors = form.Doctors;
                    Diagnosis = form.Diagnosis;
                    Icd10Codes = form.Icd10Codes;
                    ExclusionNumbers = form.ExclusionNumbers;
                    Browser = form.SelectedBrowser;
                    DelayTime = form.DelayTime;
                    DatabasePath = form.DatabasePath;
                    StoreTransferredDataInLogFolder = form.StoreTransferredDataInLogFolder;
                    WorkingMode = form.WorkingMode;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Stops the polling timer. A poll already running finishes, and its finally block then
        /// finds the timer null and does not re-arm it.
        /// </summary>
        public void Shutdown()
        {
            ShutdownPolling();
        }

        /// <summary>
        /// Stores the specified LDT <paramref name="ldtContent"/> in the log folder when
        /// <see cref="StoreTransferredDataInLogFolder"/> is set to <code>true</code>.
        /// </summary>
        /// <param name="orderPrepare">The order which shall be sent to the Channel.</param>
        /// <param name="ldtContent">The LDT content to store.</param>
        /// <param name="encoding">The encoding used in the LDT <paramref name="ldtContent"/>.</param>
        /// <returns>
        /// Returns <code>true</code> if storing the data in the log folder was attempted.<br/>
        /// Returns <code>false</code> when the notification is switched off in settings
        /// (<see cref="StoreTransferredDataInLogFolder" />).
        /// </returns>
        /// <exception cref="ArgumentNullException">When parameter <paramref name="orderPrepare"/> or <paramref name="ldtContent"/> is <code>null</code>.</exception>
        public bool StoreLdtDataInLogFolder(OrderPrepare orderPrepare, string ldtContent, Encoding encoding)
        {
            if (orderPrepare == null)
            {
                throw new ArgumentNullException(nameof(orderPrepare));
            }
            if (ldtContent == null)
            {
                throw new ArgumentNullException(nameof(ldtContent));
            }

            // The null checks above run first, so null arguments throw even when storing is
            // switched off.
            if (!StoreTransferredDataInLogFolder)
            {
                return false;
            }
            // A write failure or an unknown log folder is only logged, together with the full LDT
            // text, and never thrown; the method still returns true because writing was attempted.
            if (TryGetLoggingFolder(out var loggingFolder))
            {
                try
                {
                    // Patient name and birth date plus the 'zum_channel' suffix make up the name;
                    // the file lands directly in the log folder.
                    var ldtFileName = BuildLdtFileName(orderPrepare);
                    var ldtFilePath = Path.Combine(loggingFolder, ldtFileName);
                    File.WriteAllText(ldtFilePath, ldtContent, encoding);
                    Log.DebugFormat("LDT-Daten zur Übertragung an den Channel unter '{0}' im Protokollverzeichnis abgelegt.", ldtFileName);
                }
                catch (Exception exception)
                {
                    Log.Warn($"LDT-Daten zur Übertragung an den Channel konnten nicht im Protokollverzeichnis abgelegt werden. Inhalt der LDT:{Environment.NewLine}{ldtContent}", exception);
                }
            }
            else
            {
                Log.Warn($"LDT-Daten zur Übertragung an den Channel konnten nicht im Protokollverzeichnis abgelegt werden, da das Protokollverzeichnis nicht bestimmt werden konnte. Inhalt der LDT:{Environment.NewLine}{ldtContent}");
            }
            return true;
        }

        /// <summary>
        /// Stores the specified LDT <paramref name="ldtContent"/> in the log folder when
        /// <see cref="StoreTransferredDataInLogFolder"/> is set to <code>true</code>.
        /// </summary>
        /// <param name="order">The order whose data was received from the Channel.</param>
        /// <param name="ldtContent">The LDT content to store.</param>
        /// <param name="encoding">The encoding used in the LDT <paramref name="ldtContent"/>.</param>
        /// <returns>
        /// Returns <code>true</code> if storing the data in the log folder was attempted.<br/>
        /// Returns <code>false</code> when the notification is switched off in settings
        /// (<see cref="StoreTransferredDataInLogFolder" />).
        /// </returns>
        /// <exception cref="ArgumentNullException">When parameter <paramref name="order"/> or <paramref name="ldtContent"/> is <code>null</code>.</exception>
        public bool StoreLdtDataInLogFolder(MOrder order, string ldtContent, Encoding encoding)
        {
            if (order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }
            if (ldtContent == null)
            {
                throw new ArgumentNullException(nameof(ldtContent));
            }

            if (!StoreTransferredDataInLogFolder)
            {
                return false;
            }
            // Same flow as the outgoing variant; only the file name suffix and the log texts
            // differ. PollForNewData calls it for each received LDT text with EncodingOfParse.
            if (TryGetLoggingFolder(out var loggingFolder))
            {
                try
                {
                    var ldtFileName = BuildLdtFileName(order);
                    var ldtFilePath = Path.Combine(loggingFolder, ldtFileName);
                    File.WriteAllText(ldtFilePath, ldtContent, encoding);
                    Log.DebugFormat("Vom Channel erhaltene LDT-Daten unter '{0}' im Protokollverzeichnis abgelegt.", ldtFileName);
                }
                catch (Exception exception)
                {
                    Log.Warn($"Vom Channel erhaltene LDT-Daten konnten nicht im Protokollverzeichnis abgelegt werden. Inhalt der LDT:{Environment.NewLine}{ldtContent}", exception);
                }
            }
            else
            {
                Log.Warn($"Vom Channel erhaltene LDT-Daten konnten nicht im Protokollverzeichnis abgelegt werden, da das Protokollverzeichnis nicht bestimmt werden konnte. Inhalt der LDT:{Environment.NewLine}{ldtContent}");
            }
            return true;
        }

        /// <summary>
        /// Must run before polling or sending: it stores the invoker, makes sure the database
        /// folder exists, opens the database once and only then arms polling. On a failure the user
        /// gets an error message and polling is not started, while HandleImportData can still be
        /// called.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            pluginInvoker = invoker;
            // A blank DatabasePath becomes null here, so the check below fails with a message
            // instead of expanding an empty string.
            var databasePath = string.IsNullOrWhiteSpace(DatabasePath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(DatabasePath);
            var notFailed = false;
            try
            {
                if (databasePath != null)
                {
                    var folder = Path.GetDirectoryName(databasePath);
                    // A bare file name has an empty directory part and counts as a failure, so the
                    // path needs at least one folder, such as 'folder\database.db'.
                    if (folder.Length > 0)
                    {
                        if (System.IO.Directory.Exists(folder))
                        {
                            notFailed = true;
                        }
                        else if (System.IO.Directory.CreateDirectory(folder) != null)
                        {
                            notFailed = true;
                        }
                    }
                }
            }
            catch (IOException)
            {
                // Only IOException is caught; other exceptions from the Directory calls, such as
                // UnauthorizedAccessException for missing rights, leave Start.
                notFailed = false;
            }

            if (!notFailed)
            {
                // The message shows the path as configured, before environment variables were
                // expanded.
                pluginInvoker.ShowMessage(
                    $"Datenbankpfad ({DatabasePath}) konnte nicht angelegt werden!",
                    PluginMessageType.Error);
                return;
            }

            try
            {
                // Opening the context and running one query makes a missing or unreadable database
                // fail here at start rather than on the first poll; the query result itself is not
                // used.
                using (var context = new DataContext(databasePath))
                {
                    // check database
                    context.Orders.FirstOrDefault(x => x.Id == 0);
                }
            }
            catch(Exception exception)
            {
                Log.Error($"Die Datenbank des Plugins '{Name}' konnte nicht angelegt werden.", exception);
                pluginInvoker.ShowMessage("Datenbank konnte nicht angelegt werden!", PluginMessageType.Error);
                return;
            }

            // Reached only after both the folder check and the database check passed.
            InitializePolling();
        }

        /// <summary>
        /// Asks the user on the main thread whether to retry after a busy server and returns true
        /// only for Retry. mboxResult starts as Cancel, so if the delegate never runs the answer is
        /// false. The method is virtual, so a derived class can override the prompt.
        /// </summary>
        protected virtual bool ShouldRepeatOperationAfterException(ServerTooBusyException exception)
        {
            var mboxResult = DialogResult.Cancel;
            pluginInvoker.InvokeOnMainThread(delegate
            {
                mboxResult = MessageBox.Show(
                    "Der CHM Channel ist derzeit leider nicht erreichbar. Bitte versuchen Sie es zu einem späteren Zeitpunkt erneut. Sollte der Fehler weiterhin auftreten wenden Sie sich bitte an Ihr Labor.",
                    Name,
                    MessageBoxButtons.RetryCancel,
                    MessageBoxIcon.Warning);
            });
            return mboxResult == DialogResult.Retry;
        }

        /// <summary>
        /// Arms the timer only when the Receive bit of WorkingMode is set; in a send-only mode no
        /// poll ever runs.
        /// </summary>
        private void InitializePolling()
        {
            if ((WorkingMode & WorkingModeMask.Receive) == WorkingModeMask.Receive)
            {
                RestartPolling();
            }
            else
            {
                Log.Debug("Polling (Abfrage) von Aufträgen ist durch Benutzereinstellung deaktiviert");
            }
        }

        /// <summary>
        /// Guards pollTimer between Start, Shutdown and the timer callback, which runs on a
        /// thread-pool thread.
        /// </summary>
        private object pollTimerLock = new object();

        /// <summary>
        /// Disposing does not wait for a running callback; that callback checks for null under this
        /// same lock before re-arming, so the null assignment is what keeps polling stopped.
        /// </summary>
        private void ShutdownPolling()
        {
            lock (pollTimerLock)
            {
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
                Log.Debug("Timer for polling stopped.");
            }
        }

        /// <summary>
        /// Replaces any existing timer with a new one-shot timer that fires once after DelayTime
        /// seconds. With 180 the delay is 180000 ms and the log shows 3 minutes; integer division
        /// makes 90 seconds show as 1 minute.
        /// </summary>
        private void RestartPolling()
        {
            lock (pollTimerLock)
            {
                if (pollTimer != null)
                {
                    pollTimer.Dispose();
                    pollTimer = null;
                }
                var delay = DelayTime * 1000;
                pollTimer = new System.Threading.Timer(PollForNewData, null, delay, Timeout.Infinite);
                Log.DebugFormat("Timer for polling started. Delay: {0} ms ({1} minutes)", delay, delay / 1000 / 60);
            }
        }

        /// <summary>
        /// One polling round. For each configured doctor it asks the channel for LDT data of that
        /// doctor's stored orders, parses it into results and saves them, then hands each order
        /// ready for final processing to TransformDataReady and deletes it from the local database.
        /// An exception ends the whole round and is only logged; a cancelled proxy prompt or a
        /// timeout also returns early and skips the remaining doctors. The finally block re-arms
        /// the timer after a return or an exception too, so the next round starts DelayTime seconds
        /// after this one ended.
        /// </summary>
        private void PollForNewData(object ignore)
        {
            try
            {
                // remote polling
                using (var context = new OrderRepository(EnvironmentVariablesHelper.ExpandEnvironmentVariables(DatabasePath)))
                {
                    foreach (var doctor in Doctors)
                    {
                        var orders = context.GetOrdersForDoctorForPolling(doctor);
                        // The client and token are only created when the doctor has orders to
                        // poll; final processing further down runs for the doctor either way.
                        if (orders.Length > 0)
                        {
                            //create customer
                            AISConnectorServiceSoapClient channel = new AISConnectorServiceSoapClient(channelBinding, new EndpointAddress(doctor.Url));

                            RequestAuthenticationTokenResult token = null;

                            // The loop body runs once in practice: success leaves through break, a
                            // cancelled prompt or a timeout through return, and a busy server is
                            // turned into a failed token result, which is non-null and ends the
                            // loop. The doctor's orders are then skipped for this round.
                            do
                            {
                                try
                                {
                                    // ExecuteWithProxySupport returns false when the user cancels
                                    // the proxy credential prompt; that return ends the whole
                                    // round, including the doctors not yet visited.
                                    if (!pluginInvoker.ExecuteWithProxySupport(delegate { token = channel.RequestAuthenticationToken(doctor.Customer, doctor.Login, doctor.GetPassword()); }, fenlaNex.Connect.Core.Forms.Proxy.ProxySupport.GetResolveCredentialsDelegate()))
                                    {
                                        Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Eine Anmeldung am CGM Channel ist nicht möglich.");
                                        return;
                                    }
                                    break;
                                }
                                catch (TimeoutException exception)
                                {
                                    // A timeout shows a warning and ends the round; other
                                    // exceptions are logged by the outer catch, which ends the round.
                                    Log.Warn("RequestAuthenticationToken failed.", exception);
                                    pluginInvoker.ShowMessage(ChannelNotRespondingMessage, PluginMessageType.Warning);
                                    return;
                                }
                                catch (ServerTooBusyException exception)
                                {
                                    Log.Warn($"ServerTooBusyException bei RequestAuthenticationToken für Arzt '{doctor.Customer}'", exception);
                                    token = new RequestAuthenticationTokenResult
                                    {
                                        Succeeded = false,
                                        ErrorMessage = exception.ToString(),
                                        CreationDate = DateTime.Now.ToString()
                                    };
                                }
                            } while (token == null);

                            // Without a successful token no order is queried, but final processing
                            // for this doctor still runs below.
                            if (token.Succeeded)
                            {
                                foreach (var order in orders)
                                {
                                    // we can only query data for a specific order in batches if we already
                                    // know that the previous batch returned at least 150 rows. But we just poll in intervals.
                                    // So currently we simply ignore the parameter skipAtStart during polling. We'll receive
                                    // all data of the order each time we query it for data.
                                    Log.DebugFormat("Polling for order data for doctor {0}/{1} ({2})", doctor.Lanr, doctor.Bsnr, doctor.Name);
                                    // Same single-pass pattern as the token request: a busy server
                                    // yields a failed result and this order gets no new data this
                                    // round, while a timeout ends the round.
                                    RequestLDTDataResult result = null;
                                    do
                                    {
                                        try
                                        {
                                            if (!pluginInvoker.ExecuteWithProxySupport(delegate { result = channel.RequestLDTData(token.Token, order.Token); }, fenlaNex.Connect.Core.Forms.Proxy.ProxySupport.GetResolveCredentialsDelegate()))
                                            {
                                                Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Es können keine LDT-Daten abgefragt werden.");
                                                return;
                                            }
                                            break;
                                        }
                                        catch (TimeoutException exception)
                                        {
                                            Log.Warn("RequestLDTData failed.", exception);
                                            pluginInvoker.ShowMessage(ChannelNotRespondingMessage, PluginMessageType.Warning);
                                            return;
                                        }
                                        catch (ServerTooBusyException exception)
                                        {
                                            Log.Warn($"ServerTooBusyException bei RequestLDTData für Arzt '{doctor.Customer}'", exception);
                                            result = new RequestLDTDataResult
                                            {
                                                Succeeded = false,
                                                ErrorMessage = exception.ToString()
                                            };
                                        }
                                    } while (result == null);

                                    // Only a successful request changes the order: each returned
                                    // LDT text is logged if enabled, parsed, and turned into
                                    // results; AdditionalRequestAvailable is then set from
                                    // SessionDone and the changes are saved once per order.
                                    if (result.Succeeded)
                                    {
                                        foreach (var ldtData in result.LDTData)
                                        {
                                            StoreLdtDataInLogFolder(order, ldtData, EncodingOfParse);

                                            var orderResponses = Parse(ldtData);

                                            foreach (var orderResponse in orderResponses)
                                            {
                                                // The order number falls back to OrderIdent when the
                                                // response has no OrderNumber, so a response
                                                // carrying only 8310 'A1' gets OrderNumber 'A1'.
                                                var mOrderResult = new MOrderResult
                                                {
                                                    OrderNumber = string.IsNullOrEmpty(orderResponse.OrderNumber) ? orderResponse.OrderIdent : orderResponse.OrderNumber,
                                                    LaboratoryIdent = orderResponse.Laboratory,
                                                    LaboratoryName = orderResponse.LaboratoryName,
                                                    CreationDateTime = orderResponse.CreationDateTime
                                                };

                                                foreach (var orderResponseRequest in orderResponse.Requests)
                                                {
                                                    // Normal-value fields are set to empty strings and
                                                    // InsertDate to the poll time; the amount and
                                                    // measure parsed from 8520 and 8521 are not copied.
                                                    var mRequest = new MRequest
                                                    {
                                                        ExampleMaterialIdent = orderResponseRequest.ExampleMaterialIdent,
                                                        ExampleMaterialIndex = orderResponseRequest.ExampleMaterialIndex,
                                                        ExampleMaterialLabel = orderResponseRequest.ExampleMaterialLabel,
                                                        InsertDate = DateTime.Now,
                                                        TestIdent = orderResponseRequest.TestIdent,
                                                        TestLabel = orderResponseRequest.TestLabel,
                                                        NormalValueText = "",
                                                        NormalValueLowerLimit = "",
                                                        NormalValueUpperLimit = "",
                                                    };

                                                    mOrderResult.Requests.Add(mRequest);
                                                }

                                                order.Results.Add(mOrderResult);
                                            }
                                        }
                                        //update order
                                        order.AdditionalRequestAvailable = !result.SessionDone;
                                        //update database
                                        context.SaveChanges();
                                    }
                                }
                            }
                        }

                        // Runs for each doctor, also for those whose orders were not polled or
                        // whose login failed this round. Each MOrderResult of such an order
                        // becomes its own TransformData and its own event, so an order with three
                        // results raises three events.
                        var finalOrders = context.GetOrdersForDoctorsForFinalProcessing(doctor);
                        foreach (var order in finalOrders)
                        {
                            Log.DebugFormat("Processing order {0}", order.Token);
                            foreach (var result in order.Results)
                            {
                                // The order diagnosis is the comma list of ICD-10 codes built when
                                // the order was sent, and the creation time falls back to now when
                                // the response carried none.
                                var transformData = new TransformData
                                {
                                    Order = new TransformDataOrder
                                    {
                                        OrderNo = result.OrderNumber,
                                        Diagnosis = order.DiagnosisAsCommaList,
                                        ExclusionNumber = order.ExclusionNumber,
                                        CreationDateTime = result.CreationDateTime ?? DateTime.Now
                                    },
                                    Patient = new TransformDataPatient
                                    {
                                        DateOfBirth = order.Patient.DateOfBirth,
                                        ExternalId = order.Patient.ExternalPatientId,
                                        Firstname = order.Patient.Firstname,
                                        Gender = order.Patient.Gender,
                                        Lastname = order.Patient.Lastname
                                    },
                                    Attachments = order.Attachments.Select(attachment => new OrderAttachment()
                                    {
                                        Name = attachment.Name,
                                        Data = attachment.Data,
                                    }).ToArray(),
                                };

                                // Only the test ident and label of each request are passed on to
                                // the host.
                                foreach (var orderResponseRequest in result.Requests)
                                {
                                    var request = new TransformDataRequest
                                    {
                                        Ident = orderResponseRequest.TestIdent,
                                        Name = orderResponseRequest.TestLabel
                                    };

                                    transformData.Requests.Add(request);
                                }

                                // Raised on the timer thread; with no subscriber the orders are
                                // still deleted below.
                                TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(new[] { transformData }));
                            }
                        }

                        // remove all completed and processed orders
                        foreach (var finishedOrder in finalOrders)
                        {
                            // Each finished order is deleted and saved on its own after all events
                            // were raised; if one deletion fails, the round ends and the orders
                            // after it stay in the database.
                            Log.DebugFormat("Remove order {0} from internal database", finishedOrder.Token);
                            context.DeleteOrder(finishedOrder);
                            context.SaveChanges();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged only; apart from timeouts the user sees no message for a failed round.
                Log.Error("Polling for new data failed.", exception);
            }
            finally
            {
                // Re-arms the one-shot timer, unless polling was shut down in the meantime.
                lock (pollTimerLock)
                {
                    // RestartPolling takes pollTimerLock again; Monitor locks are re-entrant on
                    // the same thread, so the nested lock does not block.
                    if (pollTimer != null)
                    {
                        RestartPolling();
                    }
                }
            }
        }

        #region Parse LDT

        /// <summary>
        /// Splits one LDT line into tag and content: characters 0 to 2 hold the length field, 3 to
        /// 6 the four-digit tag, and the rest is the content, so '01380008230' gives tag '8000' and
        /// content '8230'. Lines of up to 6 characters (7 when ending in CRLF) throw, and so does a
        /// length field that is not a number; either aborts the whole Parse call. The length value
        /// itself does not change the result.
        /// </summary>
        private static xDT_Line ProceedLine(string Line)
        {
            xDT_Line retVal = new xDT_Line();
            if (Line == null || (Line.EndsWith("\r\n") ? Line.Length <= 7 : Line.Length <= 6))
            {
                throw new Exception("Line has illegal length (" + (Line == null ? "null" : Line.Length.ToString()) + " <= 7): '" + Line + "'");
            }

            var len = Convert.ToInt32(Line.Substring(0, 3)) - (Line.EndsWith("\r\n") ? 2 : 1);
            retVal.Tag = Line.Substring(3, 4);
            retVal.Content = Line.Substring(7, Line.Length - 3 - 4);
            return retVal;
        }

        /// <summary>
        /// Gets the bytes of the text in code page 850 and decodes them with the given encoding,
        /// then splits into lines on CRLF when the text contains any CRLF and on LF otherwise,
        /// dropping empty lines.
        /// </summary>
        private static string[] StrToArray(string Text, Encoding Encoding)
        {
            return Encoding.GetString(Encoding.GetEncoding(850).GetBytes(Text)).Split(new string[]{Text.Contains("\r\n") ? "\r\n" : "\n"}, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Turns LDT text into one OrderResponse per record opened by an 8000 line with 8230 and
        /// closed by an 8000 line with 8231; a record without the closing line is not returned.
        /// Field tags fill the response currently open, and tags not handled in the switch are
        /// skipped. Empty text gives an empty list, null throws.
        /// </summary>
        private IList<OrderResponse> Parse(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            if (text.Length == 0)
            {
                return new List<OrderResponse>();
            }

            var orderResponses = new List<OrderResponse>();

            // A response exists before the first 8230 so that field lines ahead of it have a
            // target; that object is replaced at 8230 and never returned.
            var currentOrderResponse = new OrderResponse();

            // Decoded first with EncodingOfParse; a 9106 line can switch to another encoding
            // further on.
            var Lines = StrToArray(text, EncodingOfParse);

            var i = 0;

            do
            {
                var Line = ProceedLine(Lines[i]);
                switch (Line.Tag)
                {
                    case "8000":
                        switch (Line.Content)
                        {
                            case "8230":
                                currentOrderResponse = new OrderResponse();
                                break;
                            case "8231":
                                // After 8231 no response is open, so the next record needs its own
                                // 8230 before any field line.
                                orderResponses.Add(currentOrderResponse);
                                currentOrderResponse = null;
                                break;
                        }
                        break;

                    case "8300":
                        currentOrderResponse.Laboratory = Line.Content;
                        break;
                    
                    case "8320":
                        currentOrderResponse.LaboratoryName = Line.Content;
                        break;
                    
                    // Re-decodes the whole text with the encoding chosen by the value (1 ASCII, 2
                    // code page 437, 3 code page 850) and continues at the next index, so the
                    // remaining lines are read in the new encoding; this relies on the re-split
                    // text having the same lines at the same positions. Other values keep the
                    // current decoding.
                    case "9106":
                        switch (Line.Content)
                        {
                            case "1":
                                Lines = StrToArray(text, Encoding.ASCII);
                                break;

                            case "2":
                                Lines = StrToArray(text, Encoding.GetEncoding(437));
                                break;

                            case "3":
                                Lines = StrToArray(text, Encoding.GetEncoding(850));
                                break;
                        }
                        break;
                    
                    case "8312":
                        currentOrderResponse.CustomerNumber = Line.Content;
                        break;
                    
                    case "8310":
                        currentOrderResponse.OrderIdent = Line.Content;
                        break;
                    
                    case "8311":
                        currentOrderResponse.OrderNumber = Line.Content;
                        break;
                    
                    case "9103": // Date of LDT-containing Datafile
                        // Accepts only eight characters, read as year (4), month (2) and day (2)
                        // at midnight; other lengths are skipped, and digits that make no valid
                        // date are only logged.
                        if (String.IsNullOrEmpty(Line.Content) || Line.Content.Length != "20151001".Length) { break; }
                        try
                        {
                            var Year = Line.Content.Substring(0, 4);
                            var Month = Line.Content.Substring(4, 2);
                            var Day = Line.Content.Substring(6, 2);
                            currentOrderResponse.CreationDateTime = new DateTime(Int32.Parse(Year), Int32.Parse(Month), Int32.Parse(Day));
                        }
                        catch (Exception ex)
                        {
                            Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", Line.Content, ex);
                        }
                        break;

                    case "3000": // current Patient ID
                        currentOrderResponse.PatientNumber = Line.Content;
                        break;
                    
                    // Both tags add to the response's Diagnosis list in the order they appear.
                    case "4207":
                    case "4209":
                        currentOrderResponse.Diagnosis.Add(Line.Content);
                        break;
                    
                    case "4229":
                        currentOrderResponse.ExclusionNumber = Line.Content;
                        break;
                    
                    case "8410": // TEST ID
                        // 8410 opens a new request; the tags 8411 to 8431, 8520 and 8521 fill the
                        // most recently opened one, so they must follow an 8410 within the same
                        // response.
                        currentOrderResponse.Requests.Add(new OrderResponseRequest());
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].TestIdent = Line.Content;
                        break;
                    
                    case "8411":
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].TestLabel = Line.Content;
                        break;

                    case "8428":
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].ExampleMaterialIdent = Line.Content;
                        break;

                    case "8429":
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].ExampleMaterialIndex = Line.Content;
                        break;

                    case "8430":
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].ExampleMaterialLabel = Line.Content;
                        break;

                    case "8431":
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].ExampleMaterialSpecification.Add(Line.Content);
                        break;

                    case "8432":
                        // Same eight-character date as 9103 but keeps hour, minute and second
                        // already set, so 8433 before or after this line ends in a combined date
                        // and time; it overwrites a date taken from 9103.
                        if (String.IsNullOrEmpty(Line.Content) || Line.Content.Length != "20151001".Length){ break; }
                        try
                        {
                            var Year = Line.Content.Substring(0, 4);
                            var Month = Line.Content.Substring(4, 2);
                            var Day = Line.Content.Substring(6, 2);
                            currentOrderResponse.CreationDateTime = new DateTime(Int32.Parse(Year), Int32.Parse(Month), Int32.Parse(Day), currentOrderResponse.CreationDateTime?.Hour ?? 0, currentOrderResponse.CreationDateTime?.Minute ?? 0, currentOrderResponse.CreationDateTime?.Second ?? 0);
                        }
                        catch (Exception ex)
                        {
                            Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", Line.Content, ex);
                        }
                        break;
                    case "8433":
                        // Four characters read as HHmm, so '0634' gives 06:34 with zero seconds;
                        // the date comes from CreationDateTime when set and from today otherwise.
                        if (String.IsNullOrEmpty(Line.Content) || Line.Content.Length != "0634".Length) { break; }
                        try
                        {
                            var hours = Line.Content.Substring(0, 2);
                            var minutes = Line.Content.Substring(2, 2);
                            // Since we do not get some date information in 8432 only the time parts are set.
                            currentOrderResponse.CreationDateTime = new DateTime(currentOrderResponse.CreationDateTime?.Year ?? DateTime.Now.Year, currentOrderResponse.CreationDateTime?.Month ?? DateTime.Now.Month, currentOrderResponse.CreationDateTime?.Day ?? DateTime.Now.Day, Int32.Parse(hours), Int32.Parse(minutes), 0);
                        }
                        catch (Exception ex)
                        {
                            Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", Line.Content, ex);
                        }
                        break;

                    case "8520": // TEST amount
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].Amount = Line.Content;
                        break;
                    
                    case "8521": // TEST QUANTITY
                        currentOrderResponse.Requests[currentOrderResponse.Requests.Count - 1].Measure = Line.Content;
                        break;
                }
                i++;
            } while (i < Lines.Length);

            return orderResponses;
        }
        #endregion


        /// <summary>
        /// Entry point for orders from the host. With the Send bit off nothing is sent; otherwise
        /// each order is handled in turn, and in a batch the dialog title shows the position, so
        /// the second of three orders gets 'Auftrag 2 von 3 vorbereiten...'. A single order keeps
        /// the dialog's own title.
        /// </summary>
        public void HandleImportData(OrderPrepare[] data, string transformerCommand="")
        {
            if ((WorkingMode & WorkingModeMask.Send) == WorkingModeMask.Send)
            {
                for (var i = 0; i < data.Length; i++)
                {
                    HandleImportData(data[i], data.Length > 1 ? $"Auftrag {i + 1} von {data.Length} vorbereiten..." : null, transformerCommand);
                }
            }
            else
            {
                Log.Debug("Übermittlung von Aufträgen ist durch Benutzereinstellung deaktiviert");
            }
        }

        /// <summary>
        /// Sends one order: the user completes it in a dialog, the chosen doctor is authenticated,
        /// the LDT text is built, the order is stored locally and, for the three browser request
        /// modes, the channel is asked for a URI that is then opened. Cancelling the dialog or the
        /// proxy prompt, or a failed login, ends the method before anything is stored.
        /// </summary>
        private void HandleImportData(OrderPrepare data, string windowTitle, string transformerCommand)
        {
            // check remote repository here, transform to JalrefenRequest and send
            var preSelectedDoctor = Doctors.SingleOrDefault(x => !String.IsNullOrWhiteSpace(data?.Order?.Lanr) && !String.IsNullOrWhiteSpace(x.Lanr) && x.Lanr.Equals(data.Order.Lanr, StringComparison.OrdinalIgnoreCase));

            // The dialog runs on the UI thread; its outcome reaches the code after this call only
            // through preSelectedDoctor, which is null after Cancel.
            pluginInvoker.InvokeOnMainThread(delegate
            {
                // The offered diagnosis list is the order's own entries followed by the configured
                // ones, so order ['X'] and settings ['Y'] give ['X','Y'].
                string[] diagnosis = Diagnosis ?? new string[0];
                if (data.Order.Diagnosis?.Count > 0)
                {
                    diagnosis = data.Order.Diagnosis.Concat(diagnosis).ToArray();
                }
                using (var form = new ExtendDataForm
                {
                    Data = data,
                    Doctors = Doctors,
                    Diagnosis = diagnosis,
                    SelectedDiagnosis = data.Order.Diagnosis.ToArray(),
                    Icd10Codes = Icd10Codes,
                    SelectedIcd10Codes = data.Order.Icd10Codes.ToArray(),
                    ExclusionNumbers = ExclusionNumbers,
                    SelectedExclusionNumber = data.Order.ExclusionNumber ?? "",
                    ExtendedPatientInformation = ExtendedPatientInformation,
                })
                {
                    if (!String.IsNullOrEmpty(windowTitle))
                    {
                        form.Text = windowTitle;
                    }
                    if(preSelectedDoctor != null)
                    {
                        form.SetSelectedDoctor(preSelectedDoctor);
                    }

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        preSelectedDoctor = form.GetSelectedDoctor();
                        //add selected diagnosis (to be robust allow multiple entries)
                        data.Order.TreatmentType = form.SelectedTreatmentType;
                        // Selections are added only when not already present, so values the order
                        // already had are not duplicated.
                        foreach (var diagnoseValue in form.SelectedDiagnosis.Where(x => !data.Order.Diagnosis.Contains(x)))
                        {
                            data.Order.Diagnosis.Add(diagnoseValue);
                        }
                        foreach (var icd10CodeValue in form.SelectedIcd10Codes.Where(x => !data.Order.Icd10Codes.Contains(x)))
                        {
                            data.Order.Icd10Codes.Add(icd10CodeValue);
                        }

                        // Pregnancy data is written only when week or cycle is positive, and then
                        // both values are overwritten together; the cycle value goes into
                        // DurationInDays.
                        if (form.SelectedPregnancyCycle > 0 || form.SelectedPregnancyWeek > 0)
                        {
                            if (data.Order.Pregnancy == null)
                            {
                                data.Order.Pregnancy = new OrderPreparePregnancyInformation();
                            }
                            data.Order.Pregnancy.DurationInWeeks = form.SelectedPregnancyWeek;
                            data.Order.Pregnancy.DurationInDays = form.SelectedPregnancyCycle;
                        }

                        data.Order.ExclusionNumber = form.SelectedExclusionNumber;
                    }
                    else
                    {
                        preSelectedDoctor = null;
                    }
                }
            });

            if (preSelectedDoctor == null)
            {
                return;
            }

            //get the token
            var authentication = new RequestAuthenticationTokenResult();
            // A new client per order, bound to the doctor's URL with the shared binding using
            // transport security. Unlike polling, this token request has no catch for timeouts or
            // busy servers, so those exceptions leave HandleImportData.
            AISConnectorServiceSoapClient channel = new AISConnectorServiceSoapClient(channelBinding, new EndpointAddress(preSelectedDoctor.Url));
            if(!pluginInvoker.ExecuteWithProxySupport(delegate { authentication = channel.RequestAuthenticationToken(preSelectedDoctor.Customer, preSelectedDoctor.Login, preSelectedDoctor.GetPassword()); }, fenlaNex.Connect.Core.Forms.Proxy.ProxySupport.GetResolveCredentialsDelegate()))
            {
                Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Eine Anmeldung am CGM Channel ist nicht möglich.");
                return;
            }
            // A null result counts as a failed login; its error message is then empty in the log
            // and in the user message.
            if (authentication == null || !authentication.Succeeded)
            {
                Log.Warn($"RequestAuthenticationToken für Arzt '{preSelectedDoctor.Customer}' nicht erfolgreich: {authentication?.ErrorMessage}");
                pluginInvoker.ShowMessage($"Fehler bei der Anmeldung am CGM Channel:{Environment.NewLine + authentication?.ErrorMessage}", PluginMessageType.Warning);
                return;
            }

            //transform to jalrefen
            var ldtContent = OrderPrepareDataToLdt(data);
            
            // create ORDER entry
            var order = new MOrder
            {
                Token = authentication.Token, // Token QUINCY channel
                DoctorLanr = preSelectedDoctor.Lanr,
                DoctorBsnr = preSelectedDoctor.Bsnr,
                InitialContent = ldtContent,
                Patient = new MPatient
                {
                    BirthDateText = data.Patient.DateOfBirth?.ToString("ddMMyyyy") ?? "",
                    // max 100 chars
                    Lastname = (data.Patient.Lastname?.Length > 100 ? data.Patient.Lastname.Substring(0, 100) : data.Patient.Lastname) ?? "",
                    Firstname = data.Patient.Firstname ?? "",
                    Gender = data.Patient.Gender,
                    ExternalPatientId = data.Patient.ExternalPatientId ?? "",
                },
                Status = OrderStatus.Open,
                DiagnosisAsCommaList = data.Order.Icd10Codes != null ? string.Join(",", data.Order.Icd10Codes) : "",
                ExclusionNumber = data.Order.ExclusionNumber,
                LogData = new List<MOrderLogData>
                {
                    new MOrderLogData
                    {
                        DateTime = DateTime.Now,
                        Text = $"Erstellt vor dem Senden an CHANNEL.",
                    },
                },
                Attachments = data.Attachments?.Select(a => new MOrderAttachment()
                {
                    Name = a.Name,
                    Data = a.Data
                }).ToList() ?? new List<MOrderAttachment>(),
            };

            // Store internally
            var path = EnvironmentVariablesHelper.ExpandEnvironmentVariables(DatabasePath);
            // The order is handed to the repository before the URI request, with the session token
            // and the LDT text as InitialContent; the last name is cut to its first 100 characters
            // and DiagnosisAsCommaList joins the ICD-10 codes, so ['A','B'] gives 'A,B'. A later
            // failure of the URI request does not remove it.
            using (var context = new OrderRepository(path))
            {
                context.AddOrder(order);
            }

            // UnknownAddressee ends after storing, and so does any RequestMode value not listed
            // here.
            switch (RequestMode)
            {
                case RequestMode.SingleOrder:
                case RequestMode.SeriesOrder:
                case RequestMode.PatientOverview:
                    // Maps the request mode to the startup form the channel is asked to open.
                    var startupForm = "";
                    if (RequestMode == RequestMode.SingleOrder)
                    {
                        startupForm = ChannelStartupFormSingleOrder;
                    }
                    else if (RequestMode == RequestMode.SeriesOrder)
                    {
                        startupForm = ChannelStartupFormSeriesOrder;
                    }
                    else if (RequestMode == RequestMode.PatientOverview)
                    {
                        startupForm = ChannelStartupFormPatientOverview;
                    }

                    RequestChannelURIResult uriResult = null;
                    // Same single-pass pattern as in polling: a busy server becomes a failed
                    // result that is shown as a transfer error below, and a timeout shows the
                    // not-responding message and returns.
                    do
                    {
                        try
                        {
                            if (!pluginInvoker.ExecuteWithProxySupport(delegate { uriResult = channel.RequestChannelURIWithClientMachine(authentication.Token, ldtContent, "Quincy Win", data.Patient.ExternalPatientId, startupForm, System.Environment.MachineName); }, fenlaNex.Connect.Core.Forms.Proxy.ProxySupport.GetResolveCredentialsDelegate()))
                            {
                                Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen.");
                                return;
                            }
                            break;
                        }
                        catch (TimeoutException exception)
                        {
                            Log.Warn("RequestChannelURIWithClientMachine failed.", exception);
                            pluginInvoker.ShowMessage(ChannelNotRespondingMessage, PluginMessageType.Warning);
                            return;
                        }
                        catch (ServerTooBusyException exception)
                        {
                            Log.Warn($"ServerTooBusyException bei RequestChannelURIWithClientMachine für Arzt '{preSelectedDoctor.Customer}'", exception);
                            uriResult = new RequestChannelURIResult
                            {
                                Succeeded = false,
                                ErrorMessage = exception.ToString()
                            };
                        }
                    }
                    while (uriResult == null);

                    if (!uriResult.Succeeded)
                    {
                        pluginInvoker.ShowMessage($"Fehler bei der Auftragsübermittlung an den CGM Channel:{Environment.NewLine + uriResult.ErrorMessage}", PluginMessageType.Warning);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(transformerCommand))
                        {
                            // Adds the command as an escaped query parameter after trimming
                            // trailing '&' so none is doubled; a URI ending in 'a=1&' with command
                            // 'x y' ends in 'a=1&transformerCommand=x%20y'.
                            uriResult.CGMChannelURI = $"{uriResult.CGMChannelURI.TrimEnd('&')}&transformerCommand={Uri.EscapeDataString(transformerCommand)}";
                        }
                        // open browser and log error message
                        if (ShouldLaunchBrowser(out var errorMessage))
                        {
                            LaunchBrowser(uriResult.CGMChannelURI);
                        }
                        else if (!String.IsNullOrEmpty(errorMessage))
                        {
                            pluginInvoker.ShowMessage(errorMessage, PluginMessageType.Warning);
                        }
                    }
                    break;

                case RequestMode.UnknownAddressee:
                    // send resultnote back if not selected
                    break;
            }
        }

        /// <summary>
        /// Builds one LDT line: a three-digit total length, the tag padded to four digits (201
        /// becomes '0201'), the content and CRLF. The length counts its own three digits, so tag
        /// 8000 with '8230' has the body '80008230\r\n' of 10 characters and the line
        /// '01380008230\r\n'. Null content, and blank content unless ignoreWhiteSpace is set, gives
        /// an empty string, so optional fields simply disappear. A total above 999 prints with four
        /// digits.
        /// </summary>
        private static string CreateLine(int tag, string content, bool ignoreWhiteSpace = false)
        {
            if (content == null || !ignoreWhiteSpace && String.IsNullOrWhiteSpace(content))
                return "";
            content = String.Format("{0:0000}", tag) + content + "\r\n";
            content = String.Format("{0:000}", 3 + content.Length) + content;
            return content;
        }

        /// <summary>
        /// Public and static, so shared by every instance; Parse decodes received LDT with it and
        /// received data is written to the log folder with it.
        /// </summary>
        public static Encoding EncodingOfParse = Encoding.UTF8;

        /// <summary>
        /// Writes the order as LDT in three blocks, opened by 8000 lines with 8230, 8218 and 8231,
        /// into a memory stream using Encoding.Default. Each block's byte length is measured as it
        /// is written, then the placeholders are replaced by those lengths and the text is
        /// returned. A log copy is written when enabled.
        /// </summary>
        public string OrderPrepareDataToLdt(OrderPrepare data)
        {
            Encoding encode = Encoding.Default;

            using (var MemStream = new MemoryStream())
            using (var Writer = new StreamWriter(MemStream, encode))
            {
                // AutoFlush pushes every Write into the memory stream at once, so
                // BaseStream.Length below is the exact byte count at that point; with buffering
                // the block lengths would come from partial data.
                Writer.AutoFlush = true;

                // Byte lengths of the first, second and third block, each taken as the stream
                // length minus the blocks before it.
                long LengthOfBaseRecordB1AndC1;
                long LengthOfBaseRecordA1AndB1AndC1;
                long LengthOfC1;

                //Base record B1 and C1
                //##### Block open #####
                Writer.Write(CreateLine(8000, "8230"));
                {
                    // '!LFC1' has five characters and is later replaced by a five-digit number, so
                    // the length CreateLine put on this line stays correct; the same holds for
                    // '!LFC2' and '!LCF3', and for '!LFCL123' with eight digits.
                    Writer.Write(CreateLine(8100, "!LFC1"));
                    Writer.Write(CreateLine(9212, "LDT1014.01"));
                    Writer.Write(CreateLine(201, data.Order.Bsnr)); // BSNR, Label: Betriebsstätte
                    Writer.Write(CreateLine(9106, "3"));
                    Writer.Write(CreateLine(8312, data.Patient.ExternalPatientId));
                    Writer.Write(CreateLine(9103, $"{DateTime.Now:yyyyMMdd}"));
                    LengthOfBaseRecordB1AndC1 = Writer.BaseStream.Length;
                }
                //##### Block close #####

                //Start of zusatzdaten (base record)
                //##### Block open #####
                Writer.Write(CreateLine(8000, "8218"));
                {
                    Writer.Write(CreateLine(8100, "!LFC2"));
                    Writer.Write(CreateLine(4217, data.Order.FirstInducer.Bsnr)); // BSNR, Label: Betriebsstätte
                    Writer.Write(CreateLine(4241, data.Order.FirstInducer.Lanr));
                    Writer.Write(CreateLine(4218, data.Order.Bsnr)); // ***anfordernder Ärzt ODER Behandler
                    Writer.Write(CreateLine(4242, data.Order.Lanr));
                    Writer.Write(CreateLine(8405, data.Patient.ExternalPatientId));
                    Writer.Write(CreateLine(3101, data.Patient.Lastname)); // patient lastname
                    Writer.Write(CreateLine(3102, data.Patient.Firstname)); // patient firstname
                    // A missing birth date is written as eight zeros instead of being left out.
                    if (data.Patient.DateOfBirth != null)
                    {
                        Writer.Write(CreateLine(3103, $"{data.Patient.DateOfBirth:yyyyMMdd}")); //"yyyyMMdd"
                    }
                    else
                    {
                        Writer.Write(CreateLine(3103, "00000000"));
                    }
                    Writer.Write(CreateLine(3104, data.Patient.Title));

                    //if there is an electronic insurance card we will use an insuranceId not an insuranceNumber
                    if (!string.IsNullOrWhiteSpace(data.Order.Insurance.InsurantId))
                    {
                        // An insurant id takes precedence; when it is present the insurant number
                        // is not written at all.
                        Writer.Write(CreateLine(3119, data.Order.Insurance.InsurantId));
                    }
                    else if (!string.IsNullOrWhiteSpace(data.Order.Insurance.InsurantNumber))
                    {
                        // Versichertennummer überprüfen, ob KVNR (7 stellig vorangestellt 10) angehängt wird
                        if (data.Order.Insurance.InsurantNumber.Length == 7)
                        {
                            // A seven-character number gets '10' in front, so '1234567' is sent as
                            // '101234567'.
                            Writer.Write(CreateLine(3105, "10" + data.Order.Insurance.InsurantNumber));
                        }
                        else
                        {
                            // new format of electronic insuranctNumber starts with alphanumeric character (must be sent as insurance Id)
                            if (Char.IsDigit(data.Order.Insurance.InsurantNumber[0]))
                            {
                                // Other numbers stay under 3105 when they start with a digit; one
                                // starting with a letter goes under 3119 like an insurant id.
                                Writer.Write(CreateLine(3105, data.Order.Insurance.InsurantNumber));
                            }
                            else
                            {
                                Writer.Write(CreateLine(3119, data.Order.Insurance.InsurantNumber));
                            }
                        }
                    }
                    Writer.Write(CreateLine(3113, data.Patient.Address.City));
                    Writer.Write(CreateLine(3107, data.Patient.Address.Street));
                    Writer.Write(CreateLine(3109, data.Patient.Address.Number));
                    Writer.Write(CreateLine(3114, data.Patient.Address.CountryCode));
                    // Pregnancy lines are written for any gender except Male when weeks is
                    // positive; 8511 is the weeks padded to two digits followed by the days, so 5
                    // weeks and 3 days give '053' and 12 weeks and 0 days give '120'.
                    if (data.Patient.Gender != Gender.Male && data.Order.Pregnancy != null && data.Order.Pregnancy.DurationInWeeks > 0)
                    {
                        Writer.Write(CreateLine(8510, "1"));
                        Writer.Write(CreateLine(8511, data.Order.Pregnancy.DurationInWeeks.ToString().PadLeft(2, '0') + data.Order.Pregnancy.DurationInDays));
                        if (data.Order.FirstDayOfLastCycle != null)
                        {
                            Writer.Write(CreateLine(8512, data.Order.FirstDayOfLastCycle.Value.ToString("ddMMyyyy")));
                        }
                    }

                    // Insurance types not listed write no 3108 line; the gender and account type
                    // switches below behave the same way for their values.
                    switch (data.Order.Insurance.InsuranceType)
                    {
                        case OrderPrepareInsuranceType.Member:
                            Writer.Write(CreateLine(3108, "1"));
                            break;

                        case OrderPrepareInsuranceType.FamilyInsurance:
                            Writer.Write(CreateLine(3108, "3"));
                            break;

                        case OrderPrepareInsuranceType.Pensioneer:
                            Writer.Write(CreateLine(3108, "5"));
                            break;
                    }

                    // male = M, female = F, diverse = X, undefined = U
                    switch (data.Patient.Gender)
                    {
                        case Gender.Male:
                            Writer.Write(CreateLine(3110, "M"));
                            break;

                        case Gender.Female:
                            Writer.Write(CreateLine(3110, "F"));
                            break;

                        case Gender.Diverse:
                            Writer.Write(CreateLine(3110, "X"));
                            break;
                        
                        case Gender.Undefined:
                            Writer.Write(CreateLine(3110, "U"));
                            break;
                    }

                    switch (data.Order.Insurance.AccountType)
                    {
                        case OrderPrepareAccountType.PanelPatient:
                            Writer.Write(CreateLine(8609, "K"));
                            break;

                        case OrderPrepareAccountType.PrivatePatient:
                            Writer.Write(CreateLine(8609, "P"));
                            break;

                        case OrderPrepareAccountType.OtherInvoiceRecipient:
                            Writer.Write(CreateLine(8609, "X"));
                            break;
                        
                        case OrderPrepareAccountType.Sender:
                            Writer.Write(CreateLine(8609, "E"));
                            break;
                    }

                    if (data.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
                    {
                        // Panel patients also get a 4239 line with '28'; private patients get no
                        // 4104 line below.
                        Writer.Write(CreateLine(4239, "28"));
                    }

                    Writer.Write(CreateLine(2002, data.Order.Insurance.HealthInsuranceName));

                    if (data.Order.Insurance.AccountType != OrderPrepareAccountType.PrivatePatient)
                    {
                        Writer.Write(CreateLine(4104, data.Order.Insurance.BillingVKNR));
                    }

                    if (data.Order.Insurance.LastReadTimeOfInsuranceCard != null)
                    {
                        Writer.Write(CreateLine(4110, $"{data.Order.Insurance.LastReadTimeOfInsuranceCard:yyyyMMdd}"));
                    }

                    // A seven-character health insurance number gets '10' in front under 4111,
                    // preceded by 3116 '00' for panel patients. Other numbers are written
                    // unchanged, with the 3116 line only for panel patients whose number has at
                    // least five characters; a null number writes neither line.
                    if (data.Order.Insurance.HealthInsuranceNumber != null && data.Order.Insurance.HealthInsuranceNumber.Length == 7)
                    {
                        if (data.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
                        {
                            Writer.Write(CreateLine(3116, "00"));
                        }
                        Writer.Write(CreateLine(4111, "10" + data.Order.Insurance.HealthInsuranceNumber));
                    }
                    else
                    {
                        if (data.Order.Insurance.HealthInsuranceNumber != null && data.Order.Insurance.HealthInsuranceNumber.Length >= 5 && data.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
                        {
                            // Direkteinweisung
                            Writer.Write(CreateLine(3116, "00"));
                        }

                        Writer.Write(CreateLine(4111, data.Order.Insurance.HealthInsuranceNumber));
                    }

                    Writer.Write(CreateLine(3112, data.Patient.Address.Zip));
                    Writer.Write(CreateLine(3113, data.Patient.Address.City));

                    // Each ICD-10 code is written twice, under 6001 and 4207, while free-text
                    // diagnoses appear only under 4207.
                    foreach (var diagnoseValue in data.Order.Icd10Codes)
                    {
                        Writer.Write(CreateLine(6001, diagnoseValue));
                        Writer.Write(CreateLine(4207, diagnoseValue));
                    }
                    foreach (var diagnoseValue in data.Order.Diagnosis)
                    {
                        Writer.Write(CreateLine(4207, diagnoseValue));
                    }
                    // Unknown and unlisted treatment types write no 4221 line.
                    switch (data.Order.TreatmentType)
                    {
                        case OrderPrepareTreatmentType.Unknown:
                            break;

                        case OrderPrepareTreatmentType.Curative:
                            Writer.Write(CreateLine(4221, "1"));
                            break;

                        case OrderPrepareTreatmentType.Preventive:
                            Writer.Write(CreateLine(4221, "2"));
                            break;

                        case OrderPrepareTreatmentType.Abortion:
                            Writer.Write(CreateLine(4221, "3"));
                            break;

                        case OrderPrepareTreatmentType.EvidenceMedicalTreatment:
                            Writer.Write(CreateLine(4221, "4"));
                            break;
                    }

                    // no billing section available send default billing section
                    if (string.IsNullOrWhiteSpace(data.Order?.Insurance?.CostCarrierBillingSection))
                    {
                        // 4106 is written in both branches; a blank or missing billing section is
                        // sent as '00'.
                        Writer.Write(CreateLine(4106, "00"));
                    }
                    else
                    {
                        Writer.Write(CreateLine(4106, data.Order.Insurance.CostCarrierBillingSection));
                    }

                    // send 4122, 00 per default
                    Writer.Write(CreateLine(4122, "00"));

                    // exclusion number (self paying exclusion numbr delivered from CHM, for insurances number is calculated by issuing doctor)
                    Writer.Write(CreateLine(4229, data.Order.ExclusionNumber));

                    // for GKV patients we may also have entered special person groups
                    if (data.Order.SpecialPersonGroup != SpecialPersonGroup.Unknown)
                    {
                        // The enum's integer value is written as text, and Unknown writes nothing;
                        // DmpIdentifier below works the same way.
                        Writer.Write(CreateLine(4131, $"{(int)data.Order.SpecialPersonGroup}"));
                    }
                    if (data.Order.DmpIdentifier != DmpIdentifier.Unknown)
                    {
                        Writer.Write(CreateLine(4132, $"{(int)data.Order.DmpIdentifier}"));
                    }

                    // The second block's length is everything written since the first block ended.
                    LengthOfBaseRecordA1AndB1AndC1 = Writer.BaseStream.Length - LengthOfBaseRecordB1AndC1;
                }
                //##### Block close #####


                // End (C1).
                //##### Block open #####
                Writer.Write(CreateLine(8000, "8231"));
                {
                    Writer.Write(CreateLine(8100, "!LCF3"));
                    Writer.Write(CreateLine(9202, "!LFCL123"));
                    // The third block holds only its own length and the total, both still
                    // placeholders here, so replacing them later does not change the measured byte
                    // counts.
                    LengthOfC1 = Writer.BaseStream.Length - LengthOfBaseRecordB1AndC1 - LengthOfBaseRecordA1AndB1AndC1;
                }
                //##### Block close #####

                var TotalContent = new byte[LengthOfBaseRecordB1AndC1 + LengthOfBaseRecordA1AndB1AndC1 + LengthOfC1];
                // Rewinds and reads the bytes back; the array size is the sum of the three
                // lengths, which together cover the whole stream.
                MemStream.Position = 0;
                MemStream.Read(TotalContent, 0, TotalContent.Length);
                var TotalContentAsString = encode.GetString(TotalContent);

                // Each placeholder becomes its number at the same width, so a first block of 312
                // bytes turns '!LFC1' into '00312', and the total of all three blocks is printed
                // with eight digits.
                TotalContentAsString = TotalContentAsString.Replace("!LFC1", $"{LengthOfBaseRecordB1AndC1:00000}");
                TotalContentAsString = TotalContentAsString.Replace("!LFC2", $"{LengthOfBaseRecordA1AndB1AndC1:00000}");
                TotalContentAsString = TotalContentAsString.Replace("!LCF3", $"{LengthOfC1:00000}");
                TotalContentAsString = TotalContentAsString.Replace("!LFCL123", $"{LengthOfBaseRecordB1AndC1 + LengthOfBaseRecordA1AndB1AndC1 + LengthOfC1:00000000}");

                // ldt belongs to an order we have to log this information
                StoreLdtDataInLogFolder(data, TotalContentAsString, encode);

                // The log copy was written with the same encoding the text was built in; this
                // string is what HandleImportData sends to the channel and stores as
                // InitialContent.
                return TotalContentAsString;
            }
        }
    }
}
