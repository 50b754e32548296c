/*
 * Exchanges orders in the LDT line format with a remote SOAP channel service and stores pending
 * orders in a local SQLite database. Outgoing orders enter through HandleImportData and are
 * serialized by OrderPrepareDataToLdt, which builds its lines with CreateLine. Incoming results
 * are fetched by a one-shot timer whose callback, PollForNewData, logs in once per configured
 * doctor, requests LDT data for each stored order, turns it into results with Parse and saves them
 * through OrderRepository. Orders ready for final processing are passed to the host through
 * TransformDataReady and then deleted. Settings are flattened to a string dictionary by
 * GetConfiguration, read back by SetConfiguration and edited by ShowConfigureDialog. Start must
 * run before polling, because it stores the invoker, checks the database path and arms the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Forms.Proxy;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Jalrefen.JalrefenVtChannelServiceReference;
using fenlaNex.Connect.Jalrefen.Transform.Configuration;
using fenlaNex.Connect.Jalrefen.Transform.Storage;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Repository;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;

using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;

namespace fenlaNex.Connect.Jalrefen.Transform
{
	/// <summary>
	/// Transformierungs-Plugin, welches Auftragsdaten in der gewünschten Form erwartet und verarbeitet.
	/// </summary>
	[Export(typeof(ITransformPlugin))]
	[Component("channel")]
	public partial class TransformPlugin : ITransformPlugin
	{
		#region Constant

		/// <summary>
		/// Fallback folder name that GetDefaultDatabasePath uses when the assembly carries no
		/// product name; the database file name below is appended in both cases.
		/// </summary>
		private const string DefaultProductname = "fenlaNex Connect";
		private const string DefaultDatabaseFileName = "database.db";

		/// <summary>
		/// Keys of the string dictionary exchanged by GetConfiguration and SetConfiguration;
		/// renaming one means a value saved under the old key is no longer found by the next
		/// SetConfiguration.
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

		private const string ChannelStartupFormSingleOrder = "CHA_FRM_RT_SINGLEORDER";
		private const string ChannelStartupFormSeriesOrder = "CHA_FRM_RT_SERIESORDER";
		private const string ChannelStartupFormPatientOverview = "CHA_FRM_RT_PATOVERVIEW";
		/// <summary>
		/// Shown when a channel call times out; the current poll run then ends.
		/// </summary>
		private const string ChannelNotRespondingMessage = "Der CGM Channel antwortet nicht.";

		#endregion Constant

		#region Var

		/// <summary>
		/// Set by Start and used for messages, main-thread dialogs and proxy-aware calls; every
		/// method that uses it assumes Start has already run.
		/// </summary>
		IPluginInvoker pluginInvoker;
		static ILog Log = LogManager.GetLogger(typeof(TransformPlugin));

		#endregion Var

		#region Methods

		/// <summary>
		/// Takes the first FileAppender attached to the root logger of the log4net hierarchy and
		/// returns its directory. With no file appender configured it returns false and a null
		/// folder, and the StoreLdtDataInLogFolder overloads then only log a warning.
		/// </summary>
		public static bool TryGetLoggingFolder(out string loggingFolder)
		{
			FileAppender fileAppender = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().FirstOrDefault();

			if (fileAppender is not null)
			{
				loggingFolder = Path.GetDirectoryName(fileAppender.File);
				return true;
			}
			else
			{
				loggingFolder = null;
				return false;
			}
		}

		/// <summary>
		/// Name for LDT data sent to the channel; a missing patient or missing patient fields leave
		/// empty segments between the underscores.
		/// </summary>
		public static string BuildLdtFileName(OrderPrepare orderPrepare)
		{
			if (orderPrepare is null)
				throw new ArgumentNullException(nameof(orderPrepare));

			return BuildLdtFileName(orderPrepare.Patient?.Lastname, orderPrepare.Patient?.Firstname, orderPrepare.Patient?.DateOfBirth, "zum_channel");
		}

		/// <summary>
		/// Name for LDT data received from the channel, built the same way but with a different
		/// suffix.
		/// </summary>
		public static string BuildLdtFileName(MOrder order)
		{
			if (order is null)
				throw new ArgumentNullException(nameof(order));

			return BuildLdtFileName(order.Patient?.Lastname, order.Patient?.Firstname, order.Patient?.DateOfBirth, "vom_channel");
		}

		/// <summary>
		/// Joins last name, first name, birth date as ddMMyyyy, the current time and the suffix
		/// with underscores, adds .ldt, and then removes every character the file system rejects.
		/// Example: a patient without data, at 09:15:30.123 on 1 Feb 2024, gives
		/// ___0102202491530123_zum_channel.ldt. The hour uses H, so it has no leading zero. Names
		/// differ only when they are built in different milliseconds.
		/// </summary>
		private static string BuildLdtFileName(string lastname, string firstname, DateZero dateOfBirth, string suffix)
		{
			var fileName = lastname + "_" +
						   firstname + "_" +
						   dateOfBirth?.ToString("ddMMyyyy") + "_" +
						   DateTime.Now.ToString("ddMMyyyyHmmssfff") + "_" +
						   suffix +
						   ".ldt";
			var invalidFileNameChars = Path.GetInvalidFileNameChars();
			var validFileName = new string(fileName.Where(x => !invalidFileNameChars.Contains(x)).ToArray());

			return validFileName;
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Liefert oder setzt die aktueller Arbeitsweise des Plugins.
		/// </summary>
		public WorkingModeMask WorkingMode { get; set; } = WorkingModeMask.SendAndReceive;

		#region IPlugin

		/// <summary>
		/// Declares only the configuration capability.
		/// </summary>
		public PluginCapabilityMask Capabilities
		{
			get { return PluginCapabilityMask.CapableForConfiguration; }
		}

		/// <summary>
		/// Liefert <c>true</c> wenn der Polling Timer gestartet wurde.
		/// </summary>
		public bool IsRunning { get; private set; }

		/// <summary>
		/// Liefert den Namen des Plugins
		/// </summary>
		public string Name
		{
			get { return "CGM CHANNEL"; }
		}

		/// <summary>
		/// Liefert den Hersteller des Plugins
		/// </summary>
		public string Vendor
		{
			get { return "telvenor software solutions GmbH & Co. KG"; }
		}
		#endregion IPlugin

		#region Plug-In Configuration

		/// <summary>
		/// Liefert oder setzt Patienteninformationen, die angezeigt werden sollen
		/// </summary>
		public ExtendedPatientInformationMask ExtendedPatientInformation { get; set; }

		/// <summary>
		/// Liefert oder setzt den aktuellen Abfragemodus.
		/// </summary>
		public RequestMode RequestMode { get; set; }

		/// <summary>
		/// Liefert oder setzt zusätzlich nutzbare, konfigurierbare Werte.
		/// </summary>
		public AdditionalSettingsMask AdditionalSettings { get; set; }

		/// <summary>
		/// Liefert oder setzt eine Liste von Ärzten, aus denen gewählt werden kann.
		/// </summary>
		public DoctorInformation[] Doctors { get; set; }

		/// <summary>
		/// Liefert oder setzt eine Liste von Diagnosen, die konfiguriert wurden.
		/// </summary>
		public string[] Diagnosis { get; set; }

		/// <summary>
		/// Liefert oder setzt eine Liste von ICD10 Codes, die konfiguriert wurden.
		/// </summary>
		public string[] Icd10Codes { get; set; }

		/// <summary>
		/// Liefert oder setzt die konfigurierten Vorhaben-/Ausschlussnummern
		/// </summary>
		public string[] ExclusionNumbers { get; set; }

		/// <summary>
		/// Liefert oder setzt den Namen des zu verwendenden Browsers.
		/// </summary>
		public string Browser { get; set; } = "";

		/// <summary>
		/// Liefert oder setzt die Verzögerung (in Sekunden) für den Abruf der Daten.
		/// </summary>
		public int DelayTime { get; set; } = 180;

		/// <summary>
		/// Liefert oder setzt den Pfad zur lokalen Datenbankdatei des Plugins.
		/// </summary>
		public string DatabasePath { get; set; }

		/// <summary>
		/// Liefert oder setzt einen Wert, der angibt, ob alle übergebenen Aufträge als LDT-Daten im log-Verzeichnis gespeichert werden sollen.
		/// </summary>
		public bool StoreTransferredDataInLogFolder { get; set; }

		#endregion Plug-In Configuration

		/// <summary>
		/// Builds the default database location: the user profile folder (created if missing
		/// because of SpecialFolderOption.Create), then the assembly's product name, or
		/// DefaultProductname when that name is empty, then database.db.
		/// </summary>
		private string GetDefaultDatabasePath()
		{
			var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.Create);
			// GetEntryAssembly returns null when the process has no managed entry point, so the
			// executing assembly is used instead.
			var vfi = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly()?.Location ?? Assembly.GetExecutingAssembly().Location);

			if (vfi?.ProductName?.Length > 0)
			{
				localApplicationData = Path.Combine(localApplicationData, vfi.ProductName);
			}
			else
			{
				localApplicationData = Path.Combine(localApplicationData, DefaultProductname);
			}

			localApplicationData = Path.Combine(localApplicationData, DefaultDatabaseFileName);

			Log.InfoFormat("Local SQLite database located at {0}", localApplicationData);

			return localApplicationData;
		}

		#endregion Properties

		#region VarDispose

		/// <summary>
		/// Shared by every channel client created while polling. It is built once in the
		/// constructor with transport security, so the doctors' URLs are expected to be https
		/// endpoints.
		/// </summary>
		readonly BasicHttpBinding channelBinding = null;
		/// <summary>
		/// Guards pollTimer. RestartPolling, ShutdownPolling and the finally block of
		/// PollForNewData all take it; that finally block calls RestartPolling while already
		/// holding it, which Monitor allows on the same thread.
		/// </summary>
		readonly object pollTimerLock = new object();
		/// <summary>
		/// One-shot timer. Null means polling is stopped, which also tells PollForNewData not to
		/// re-arm it.
		/// </summary>
		System.Threading.Timer pollTimer = null;

		#endregion VarDispose

		#region Ctor

		/// <summary>
		/// Sets the defaults that apply until a saved configuration is passed in: no extras,
		/// single-order mode, empty lists, a 180 second delay and the default database path, whose
		/// location is logged once per instance.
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
			DelayTime = 180; // in seconds
			DatabasePath = GetDefaultDatabasePath();
			StoreTransferredDataInLogFolder = false;
			channelBinding = new BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport)
			{
				Name = "AISConnectorServiceSoap"
			};
		}

		#endregion Ctor

		#region IDisposable

		/// <summary>
		/// Freigabe aller Ressourcen
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Dispose(bool) releases nothing, so the poll timer keeps running until Shutdown is
		/// called.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		#region IPlugin

		#region Configure

		/// <summary>
		/// Serializes with DataContractJsonSerializer into UTF-8, so a string array becomes a JSON
		/// array such as ["A","B"] and an empty array becomes []; null becomes an empty string.
		/// </summary>
		static string ConvertObjectToJsonString(object obj)
		{
			string jsonString;
			if (obj != null)
			{
				DataContractJsonSerializer ser = new(obj.GetType());

				using (MemoryStream stream = new())
				{
					ser.WriteObject(stream, obj);
					stream.Position = 0;
					jsonString = Encoding.UTF8.GetString(stream.ToArray());
				}
			}
			else
			{
				jsonString = "";
			}
			return jsonString;
		}

		/// <summary>
		/// Reverses ConvertObjectToJsonString: it writes the UTF-8 bytes into a memory stream and
		/// lets the serializer read an object of the given type. Malformed JSON makes ReadObject
		/// throw, and that exception leaves SetConfiguration.
		/// </summary>
		static object ConvertJsonStringToObject(Type type, string jsonString)
		{
			var ser = new DataContractJsonSerializer(type);
			using (var stream = new System.IO.MemoryStream())
			{
				var data = Encoding.UTF8.GetBytes(jsonString);
				stream.Write(data, 0, data.Length);
				// Rewind is needed, otherwise ReadObject would start reading at the end of the
				// written bytes.
				stream.Position = 0;

				return ser.ReadObject(stream);
			}
		}

		/// <summary>
		/// Flattens the settings to strings: flag enums and RequestMode as their integer value,
		/// lists as JSON, and the boolean as True or False. Example: DelayTime 180 gives "180", and
		/// an empty Diagnosis list gives "[]".
		/// </summary>
		public IDictionary<string, string> GetConfiguration()
		{
			var config = new Dictionary<string, string>
			{
				{ExtendedPatientInformationKey, ((int)ExtendedPatientInformation).ToString()},
				{RequestModeKey, ((int)RequestMode).ToString()},
				{AdditionalSettingsKey, ((int)AdditionalSettings).ToString()},
				{DoctorsKey, ConvertObjectToJsonString(Doctors)},
				{DiagnosisKey, ConvertObjectToJsonString(Diagnosis)},
				{Icd10CodesKey, ConvertObjectToJsonString(Icd10Codes)},
				{ExclusionNumbersKey, ConvertObjectToJsonString(ExclusionNumbers)},
				{BrowserKey, Browser ?? ""},
				{DelayTimeKey, DelayTime.ToString()},
				{DatabasePathKey, DatabasePath},
				{StoreTransferredDataInLogFolderKey, StoreTransferredDataInLogFolder.ToString()},
				{WorkingModeKey, ((int)WorkingMode).ToString()},
			};

			return config;
		}

		/// <summary>
		/// Applies only keys that are present and whose values parse. The enum keys accept the
		/// integer text written by GetConfiguration, because Enum.TryParse takes numeric strings.
		/// The four list settings are reset to empty first, so a missing key clears them, while
		/// every other setting keeps its current value when its key is missing.
		/// </summary>
		public void SetConfiguration(IDictionary<string, string> configuration)
		{
			#region ExtendedPatientInformation

			if (configuration.TryGetValue(ExtendedPatientInformationKey, out string val))
			{
				// Enum.TryParse also accepts integers that match no defined flag combination, and
				// such values are stored as they are.
				if (Enum.TryParse(val, out ExtendedPatientInformationMask ext))
				{
					ExtendedPatientInformation = ext;
				}
			}

			#endregion ExtendedPatientInformation

			#region RequestMode

			if (configuration.TryGetValue(RequestModeKey, out val))
			{
				if (Enum.TryParse(val, out RequestMode mode))
				{
					RequestMode = mode;
				}
			}
			#endregion RequestMode

			#region AdditionalSettings

			if (configuration.TryGetValue(AdditionalSettingsKey, out val))
			{
				if (Enum.TryParse(val, out AdditionalSettingsMask add))
				{
					AdditionalSettings = add;
				}
			}

			#endregion AdditionalSettings

			#region Doctors

			Doctors = new DoctorInformation[] { };
			if (configuration.TryGetValue(DoctorsKey, out val))
			{
				// Doctors.GetType() is DoctorInformation[], taken from the empty array assigned
				// just above.
				Doctors = (DoctorInformation[])ConvertJsonStringToObject(Doctors.GetType(), val);
			}

			#endregion Doctors

			#region Diagnosis

			Diagnosis = new string[] { };
			if (configuration.TryGetValue(DiagnosisKey, out val))
			{
				Diagnosis = (string[])ConvertJsonStringToObject(Diagnosis.GetType(), val);
			}
			#endregion Diagnosis

			#region Icd10Codes

			Icd10Codes = new string[] { };
			if (configuration.TryGetValue(Icd10CodesKey, out val))
			{
				Icd10Codes = (string[])ConvertJsonStringToObject(Icd10Codes.GetType(), val);
			}
			#endregion Icd10Codes

			#region ExclusionNumbers
			ExclusionNumbers = new string[] { };
			if (configuration.TryGetValue(ExclusionNumbersKey, out val))
			{
				ExclusionNumbers = (string[])ConvertJsonStringToObject(ExclusionNumbers.GetType(), val);
			}
			#endregion ExclusionNumbers

			#region Browser

			// Taken over without checks, so Browser can become an empty string; the same holds for
			// DatabasePath below.
			if (configuration.TryGetValue(BrowserKey, out val))
			{
				Browser = val;
			}

			#endregion Browser

			#region DelayTime

			if (configuration.TryGetValue(DelayTimeKey, out val))
			{
				// A non-numeric delay keeps the previous value.
				if (int.TryParse(val, out int delay))
				{
					DelayTime = delay;
				}
			}

			#endregion DelayTime

			#region DatabasePath

			if (configuration.TryGetValue(DatabasePathKey, out val))
			{
				DatabasePath = val;
			}

			#endregion DatabasePath

			#region StoreTransferredDataInLogFolder

			if (configuration.TryGetValue(StoreTransferredDataInLogFolderKey, out val))
			{
				if (bool.TryParse(val, out bool storeTransferredDataInLogFolder))
				{
					StoreTransferredDataInLogFolder = storeTransferredDataInLogFolder;
				}
			}

			#endregion StoreTransferredDataInLogFolder

			#region WorkingMode

			if (configuration.TryGetValue(WorkingModeKey, out val))
			{
				if (Enum.TryParse(val, out WorkingModeMask mode))
				{
					WorkingMode = mode;
				}
			}
			#endregion WorkingMode
		}

		/// <summary>
		/// Copies every setting into the dialog, shows it modally and copies the values back only
		/// when it closes with OK; any other result leaves the plugin unchanged and returns false.
		/// The doctor list is passed as a copy, while the string lists are passed as the same array
		/// instances.
		/// </summary>
		public bool ShowConfigureDialog()
		{
			using (TransformConfigurationForm dlg = new())
			{
				#region ExtendedPatientInformation

				dlg.ExtendedPatientInformation = ExtendedPatientInformation;

				#endregion ExtendedPatientInformation

				#region RequestMode

				dlg.RequestMode = RequestMode;

				#endregion RequestMode

				#region AdditionalSettings

				dlg.AdditionalSettings = AdditionalSettings;

				#endregion AdditionalSettings

				#region Doctors

				dlg.Doctors = Doctors.ToArray();

				#endregion Doctors

				#region Diagnosis

				dlg.Diagnosis = Diagnosis;

				#endregion Diagnosis

				#region Icd10Codes

				dlg.Icd10Codes = Icd10Codes;

				#endregion Icd10Codes

				#region ExclusionNumbers

				dlg.ExclusionNumbers = ExclusionNumbers;

				#endregion ExclusionNumbers

				#region Browser

				dlg.SelectedBrowser = Browser;

				#endregion Browser

				#region DelayTime

				dlg.DelayTime = DelayTime;

				#endregion DelayTime

				#region DatabasePath

				dlg.DatabasePath = DatabasePath;

				#endregion DatabasePath

				#region StoreTransferredDataInLogFolder

				dlg.StoreTransferredDataInLogFolder = StoreTransferredDataInLogFolder;

				#endregion StoreTransferredDataInLogFolder

				#region WorkingMode

				dlg.WorkingMode = WorkingMode;

				#endregion WorkingMode

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					#region ExtendedPatientInformation

					ExtendedPatientInformation = dlg.ExtendedPatientInformation;

					#endregion ExtendedPatientInformation

					#region RequestMode

					RequestMode = dlg.RequestMode;

					#endregion RequestMode

					#region AdditionalSettings

					AdditionalSettings = dlg.AdditionalSettings;

					#endregion AdditionalSettings

					#region Doctors

					Doctors = dlg.Doctors;

					#endregion Doctors

					#region Diagnosis

					Diagnosis = dlg.Diagnosis;

					#endregion Diagnosis

					#region Icd10Codes

					Icd10Codes = dlg.Icd10Codes;

					#endregion Icd10Codes

					#region ExclusionNumbers

					ExclusionNumbers = dlg.ExclusionNumbers;

					#endregion ExclusionNumbers

					#region Browser

					Browser = dlg.SelectedBrowser;

					#endregion Browser

					#region DelayTime

					DelayTime = dlg.DelayTime;

					#endregion DelayTime

					#region DatabasePath

					DatabasePath = dlg.DatabasePath;

					#endregion DatabasePath

					#region StoreTransferredDataInLogFolder

					StoreTransferredDataInLogFolder = dlg.StoreTransferredDataInLogFolder;

					#endregion StoreTransferredDataInLogFolder

					#region WorkingMode

					WorkingMode = dlg.WorkingMode;

					#endregion WorkingMode

					return true;
				}
				else
				{
					return false;
				}
			}
		}

		#endregion Configure

		#endregion IPlugin

		#region ITransformPlugin

		/// <summary>
		/// Stoppt alle im Betrieb befindlichen Timer.
		/// </summary>
		public void Shutdown()
		{
			// Only polling is stopped; the invoker and the database stay as they are, and a later
			// Start can arm the timer again.
			ShutdownPolling();
		}

		/// <summary>
		/// Speichert die übergebenen LDT-Daten optionalen im Protokollverzeichnis.
		/// </summary>
		/// <param name="orderPrepare">Das OrderPrepare-Objekt als Ursprung der Daten.</param>
		/// <param name="ldtContent">Die zu speichernden LDT-Daten.</param>
		/// <param name="encoding">Die am Text zu verwendende Encoding.</param>
		/// <returns><c>true</c>, wenn die Daten gespeichert wurden; andernfalls <c>false</c></returns>
		public bool StoreLdtDataInLogFolder(OrderPrepare orderPrepare, string ldtContent, Encoding encoding)
		{
			if (orderPrepare is null)
				throw new ArgumentNullException(nameof(orderPrepare));

			if (ldtContent is null)
				throw new ArgumentNullException(nameof(ldtContent));

			// The return value reflects only this option. Once the option is on, the method
			// returns true even when the log folder is unknown or writing fails, because those
			// cases are only logged together with the full LDT content.
			if (!StoreTransferredDataInLogFolder)
				return false;

			if (TryGetLoggingFolder(out string loggingFolder))
			{
                try
                {
                    var fileName = BuildLdtFileName(orderPrepare);
                    var fullPath = Path.Combine(loggingFolder, fileName);

                    // Overwrites any existing file with the same name.
                    File.WriteAllText(fullPath, ldtContent, encoding);

                    Log.DebugFormat("LDT-Daten zur Übertragung an den Channel unter '{0}' im Protokollverzeichnis abgelegt.", fileName);
                }
                catch (Exception exception)
                {
					Log.Warn("LDT-Daten zur Übertragung an den Channel konnten nicht im Protokollverzeichnis abgelegt werden. Inhalt der LDT:" + Environment.NewLine + ldtContent, exception);
                }
            }
            else
            {
				Log.Warn("LDT-Daten zur Übertragung an den Channel konnten nicht im Protokollverzeichnis abgelegt werden, da das Protokollverzeichnis nicht bestimmt werden konnte. Inhalt der LDT:" + Environment.NewLine + ldtContent);
			}

			return true;
		}

		/// <summary>
		/// Speichert die übergebenen LDT-Daten optionalen im Protokollverzeichnis.
		/// </summary>
		/// <param name="order">Das MOrder-Objekt als Ursprung der Daten.</param>
		/// <param name="ldtContent">Die zu speichernden LDT-Daten.</param>
		/// <param name="encoding">Die am Text zu verwendende Encoding.</param>
		/// <returns><c>true</c>, wenn die Daten gespeichert wurden; andernfalls <c>false</c></returns>
		public bool StoreLdtDataInLogFolder(MOrder order, string ldtContent, Encoding encoding)
		{
			if (order is null)
				throw new ArgumentNullException(nameof(order));

			if (ldtContent is null)
				throw new ArgumentNullException(nameof(ldtContent));

			// Same rules as the OrderPrepare overload, except that the file name is built from the
			// stored order's patient.
			if (!StoreTransferredDataInLogFolder)
				return false;

			if (TryGetLoggingFolder(out string loggingFolder))
			{
				try
				{
					var fileName = BuildLdtFileName(order);
					var fullPath = Path.Combine(loggingFolder, fileName);

					File.WriteAllText(fullPath, ldtContent, encoding);

					Log.DebugFormat("Vom Channel erhaltene LDT-Daten unter '{0}' im Protokollverzeichnis abgelegt.", fileName);
				}
				catch (Exception exception)
				{
					Log.Warn("Vom Channel erhaltene LDT-Daten konnten nicht im Protokollverzeichnis abgelegt werden. Inhalt der LDT:" + Environment.NewLine + ldtContent, exception);
				}
			}
			else
			{
				Log.Warn("Vom Channel erhaltene LDT-Daten konnten nicht im Protokollverzeichnis abgelegt werden, da das Protokollverzeichnis nicht bestimmt werden konnte. Inhalt der LDT:" + Environment.NewLine + ldtContent);
			}

			return true;
		}

		/// <summary>
		/// Expands environment variables in DatabasePath, makes sure its directory exists or can be
		/// created, opens the database once, and only then starts polling. When a step fails, it
		/// shows an error message and returns without arming the timer.
		/// </summary>
		public void Start(IPluginInvoker invoker)
		{
			this.pluginInvoker = invoker;
			// A blank path stays null and is treated as invalid below.
			string expandedDatabasePath = string.IsNullOrWhiteSpace(DatabasePath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(DatabasePath);

			#region Datenbankpfad prüfen

			bool databasePathIsValid = false;
			try // Fang Fehler ab, falls DatabasePath mit ungültigen Zeichen enthält (z.B. "C:\Users\DBMitGänsefüßchen.db")
			{
				if (expandedDatabasePath != null)
				{
					var path = Path.GetDirectoryName(expandedDatabasePath);
					if (path.Length > 0)
					{
						// A successful Directory.CreateDirectory marks the path valid in the same
						// way as an existing directory.
						if (Directory.Exists(path))
							databasePathIsValid = true;
						else if (Directory.CreateDirectory(path) != null)
							databasePathIsValid = true;
					}
				}
			}
			catch (IOException)
			{
				databasePathIsValid = false;
			}
			catch (ArgumentException)
			{
				databasePathIsValid = false;
			}

			if (!databasePathIsValid) // Datenbankverzeichnis exisitiert nicht oder konnte nicht angelegt werden
			{
				pluginInvoker.ShowMessage("Datenbankpfad (" + DatabasePath + ") konnte nicht angelegt werden!", PluginMessageType.Error);
				return;
			}

			#endregion Datenbankpfad prüfen

			#region RW: Datenbank angelegt?

			try
			{
				using (var context = new DataContext(expandedDatabasePath))
				{
					// The query result is discarded; the query only forces the context to open the
					// database, so a database that cannot be opened or created is reported here
					// rather than on the first poll.
					var res = context.Orders.FirstOrDefault(x => x.Id == 0);
				}
			}
			catch (Exception x)
			{
				Log.Error("Die Datenbank des Plugins '" + Name + "' konnte nicht angelegt werden.", x);
				pluginInvoker.ShowMessage("Datenbank konnte nicht angelegt werden!", PluginMessageType.Error);
				return;
			}

			#endregion RW: Datenbank angelegt?

			InitializePolling();
		}

		#endregion ITransformPlugin

		#region Events

		/// <summary>
		/// Raised from the timer's thread-pool thread inside PollForNewData, with one TransformData
		/// per call.
		/// </summary>
		public event TransformDataReadyEvent TransformDataReady;

		#endregion Events

		/// <summary>
		/// Methode zum Behandeln von <see cref="ServerTooBusyException"/>-Fehlern.
		/// </summary>
		/// <param name="exception">Die Exception</param>
		/// <returns>True, falls die Operation wiederhohlt werden soll; andernfalls False (Ausnahmen werden ignoriert).</returns>
		protected virtual bool ShouldRepeatOperationAfterException(ServerTooBusyException exception)
		{
			// Shows a Retry/Cancel box on the main thread through the invoker and returns true
			// only when Retry was chosen. mboxResult starts as Cancel, so the result counts as no
			// retry if the delegate never runs.
			DialogResult mboxResult = DialogResult.Cancel;
			pluginInvoker.InvokeOnMainThread(() =>
			{
				mboxResult = MessageBox.Show("Der CHM Channel ist derzeit leider nicht erreichbar. Bitte versuchen Sie es zu einem späteren Zeitpunkt erneut. Sollte der Fehler weiterhin auftreten wenden Sie sich bitte an Ihr Labor.", this.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
			});
			return mboxResult == DialogResult.Retry;
		}

		#region Polling

		void InitializePolling()
		{
			// The timer is armed only when WorkingMode includes Receive; otherwise no poll happens
			// until Start runs again with that flag set.
			if (WorkingMode.HasFlag(WorkingModeMask.Receive))
			{
				RestartPolling();
			}
			else
			{
				Log.Debug("Polling (Abfrage) von Aufträgen ist durch Benutzereinstellung deaktiviert");
			}
		}

		void ShutdownPolling()
		{
			lock (pollTimerLock)
			{
				if (pollTimer is not null)
				{
					// Setting pollTimer to null under the lock is what stops a PollForNewData run
					// that is still in progress from re-arming the timer in its finally block.
					pollTimer.Dispose();
					pollTimer = null;
				}
				Log.Debug("Timer for polling stopped.");
			}
		}

		/// <summary>
		/// Replaces any existing timer with a new one that fires once after DelayTime seconds;
		/// repeated polling comes from PollForNewData calling back into this method. Example:
		/// DelayTime 180 gives dueTime 180000 ms, logged as 3 minutes. The minutes use integer
		/// division, so 90 seconds is logged as 1 minute.
		/// </summary>
		void RestartPolling()
		{
			lock (pollTimerLock)
			{
				if (pollTimer is not null)
				{
					pollTimer.Dispose();
					pollTimer = null;
				}
				int dueTime = DelayTime * 1000;
				// Timeout.Infinite as the period keeps callbacks from overlapping, because the
				// next run is armed only after the current one ends.
				pollTimer = new System.Threading.Timer(PollForNewData, null, dueTime, Timeout.Infinite);
				Log.DebugFormat("Timer for polling started. Delay: {0} ms ({1} minutes)", dueTime, dueTime / 1000 / 60);
			}
		}

		/// <summary>
		/// Diese Methode verarbeitet neue Daten, die von mit <see cref="IPlugin.Start"/> konfigurierten Ärzten 
		/// in der regelmäßigen Pollingintervallen abgefragt werden.
		/// </summary>
		/// <param name="state"></param>
		void PollForNewData(object state)
		{
			// For each configured doctor, a run first fetches data for that doctor's pending
			// orders, then passes orders ready for final processing to the host and deletes them.
			// A return inside the loops ends the whole run and skips the remaining doctors, but
			// the finally block still re-arms the timer.
			try
			{
				// 1) Connect to CHM Channel and retrieve LDT data (xDT format)
				var expandedDatabasePath = EnvironmentVariablesHelper.ExpandEnvironmentVariables(DatabasePath);
				using (var repository = new OrderRepository(expandedDatabasePath))
			
				{
					// foreach reads the Doctors array once, so a configuration change during a run
					// does not affect the remaining iterations.
					foreach (var doctor in Doctors)
					{
						var orders = repository.GetOrdersForDoctorForPolling(doctor);

						// When a doctor has no pending orders, no client is created and no login
						// is made, but step 3 below still runs for that doctor.
						if (orders.Length != 0)
						{
							// Creates a new client for each doctor, using the doctor's URL with
							// the shared binding.
							var channel = new AISConnectorServiceSoapClient(channelBinding, new(doctor.Url));

							RequestAuthenticationTokenResult authentication = null;
							// The loop ends as soon as authentication is set or a return happens.
							// A completed call breaks out, a cancelled proxy login or a timeout
							// returns, and a ServerTooBusyException stores a failed result, so
							// this doctor's orders are skipped for this run.
							do
							{
								try
								{
									bool success = pluginInvoker.ExecuteWithProxySupport(() =>
									{
										authentication = channel.RequestAuthenticationToken(doctor.Customer, doctor.Login, doctor.GetPassword());
									}, ProxySupport.GetResolveCredentialsDelegate());

									if (!success)
									{
										Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Eine Anmeldung am CGM Channel ist nicht möglich.");
										return;
									}
									else
										break;
								}
								catch (TimeoutException x)
								{
									Log.Warn("RequestAuthenticationToken failed.", x);
									pluginInvoker.ShowMessage(ChannelNotRespondingMessage, PluginMessageType.Information);
									return;
								}
								catch (ServerTooBusyException x)
								{
									Log.Warn("ServerTooBusyException bei RequestAuthenticationToken für Arzt '" + doctor.Customer + "'", x);
									authentication = new()
									{
										Succeeded = false,
										ErrorMessage = x.ToString(),
										CreationDate = DateTime.Now.ToString()
									};
								}
							} while (authentication is null);
							Debug.Assert(authentication != null);

							// A failed login leaves this doctor's orders unchanged in the
							// database.
							if (authentication.Succeeded)
							{
								foreach (var order in orders)
								{
									{
										Log.DebugFormat("Polling for order data for doctor {0}/{1} ({2})", doctor.Lanr, doctor.Bsnr, doctor.Name);

										RequestLDTDataResult result = null;
										// Same loop shape as the login: a ServerTooBusyException
										// stores a failed result that ends the loop, and the order
										// is left without new results.
										do
										{
											try
											{
												bool success = pluginInvoker.ExecuteWithProxySupport(() =>
												{
													result = channel.RequestLDTData(authentication.Token, order.Token);
												}, ProxySupport.GetResolveCredentialsDelegate());

												if (!success)
												{
													Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Es können keine LDT-Daten abgefragt werden.");
													return;
												}
												else
													break;
											}
											catch (TimeoutException x)
											{
												Log.Warn("RequestLDTData failed.", x);
												pluginInvoker.ShowMessage(ChannelNotRespondingMessage, PluginMessageType.Information);
												return;
											}
											catch (ServerTooBusyException x)
											{
												Log.Warn("ServerTooBusyException bei RequestLDTData für Arzt '" + doctor.Customer + "'", x);
												result = new()
												{
													Succeeded = false,
													ErrorMessage = x.ToString(),
												};
											}
										} while (result is null);
										Debug.Assert(result != null);

										// process result
										Log.DebugFormat("Polling result: {0}", result.Succeeded);
										// Each string in LDTData is handled as one LDT document.
										// It is copied to the log folder when that option is on,
										// then parsed into responses that are appended to the
										// order's results.
										if (result.Succeeded)
										{
											// 2) Parse data
											foreach (var line in result.LDTData)
											{
												// Uses the overload for received data and writes the
												// file in the encoding held by EncodingOfParse.
												StoreLdtDataInLogFolder(order, line, TransformPlugin.EncodingOfParse);


												var parsed = Parse(line);

												foreach (var response in parsed)
												{
													var orderResult = new MOrderResult()
													{
														OrderNumber = string.IsNullOrEmpty(response.OrderNumber) ? response.OrderIdent : response.OrderNumber,
														LaboratoryIdent = response.Laboratory,
														LaboratoryName = response.LaboratoryName,
														CreationDateTime = response.CreationDateTime
													};

													foreach (var request in response.Requests)
													{
														// Only test and sample fields are taken over. Normal
														// values become empty strings, and the parsed
														// amount, unit and sample specification are not
														// stored.
														var Request = new MRequest()
														{
															ExampleMaterialIdent = request.ExampleMaterialIdent,
															ExampleMaterialIndex = request.ExampleMaterialIndex,
															ExampleMaterialLabel = request.ExampleMaterialLabel,
															InsertDate = DateTime.Now,
															TestIdent = request.TestIdent,
															TestLabel = request.TestLabel,
															NormalValueText = "",
															NormalValueLowerLimit = "",
															NormalValueUpperLimit = ""
														};

														orderResult.Requests.Add(Request);
													}

													order.Results.Add(orderResult);
												}
											}

											// Saved after each order, so results of earlier orders
											// are kept even when a later request ends the run.
											// AdditionalRequestAvailable becomes true exactly when
											// the channel reports the session as not done.
											order.AdditionalRequestAvailable = !result.SessionDone;
											repository.SaveChanges();
										}
									}
								}
							}
							else
							{

							}
						}

						// 3) Submit data to application
						orders = repository.GetOrdersForDoctorsForFinalProcessing(doctor);
						// Each stored result of such an order becomes its own TransformData,
						// carrying the order's diagnosis, exclusion number, patient and all
						// attachments. A missing creation time is replaced by the current time.
						foreach (var order in orders)
						{
							Log.DebugFormat("Processing order {0}", order.Token);

							// 3.1) Process it for Application
							foreach (var orderResult in order.Results)
							{
								TransformData data = new()
								{
									Order = new()
									{
										OrderNo = orderResult.OrderNumber,
										Diagnosis = order.DiagnosisAsCommaList,
										ExclusionNumber = order.ExclusionNumber,
										CreationDateTime = orderResult.CreationDateTime ?? DateTime.Now
									},
									Patient = new()
									{
										DateOfBirth = order.Patient.DateOfBirth,
										ExternalId = order.Patient.ExternalPatientId,
										Firstname = order.Patient.Firstname,
										Gender = order.Patient.Gender,
										Lastname = order.Patient.Lastname
									},
									Attachments = order.Attachments.Select(attachment => new OrderAttachment() { Name = attachment.Name, Data = attachment.Data }).ToArray()
								};

								foreach (var request in orderResult.Requests)
								{
									TransformDataRequest r = new()
									{
										Ident = request.TestIdent,
										Name = request.TestLabel,
									};
									data.Requests.Add(r);
								}

								// 3.2) Notify application that new data is ready
								TransformDataReady?.Invoke(this, new(new[] { data }));
							}
						}

						// 4) Delete order
						foreach (var order in orders)
						{
							// Deletion starts only after all of this doctor's events have been
							// raised, and each deletion is saved at once. An exception from an
							// event handler ends the run in the catch below, before any of this
							// doctor's orders are deleted.
							Log.DebugFormat("Remove order {0} from internal database", order.Token);
							repository.DeleteOrder(order);
							repository.SaveChanges();
						}
					}
				}
			}
			catch (Exception x)
			{
				// Any error ends the run for every remaining doctor. It is only logged, and the
				// timer is re-armed below.
				Log.Error("Polling for new data failed.", x);
			}
			finally
			{
				// Re-arms the one-shot timer on every exit from the poll, including the early
				// returns and exceptions, unless polling was shut down in the meantime.
				lock (pollTimerLock)
				{
					if (pollTimer is not null)
						RestartPolling();
				}
			}
		}

		#endregion Polling

		#region Parse Order

		/// <summary>
		/// Repräsentiert eine Zeile eines LDT-Strings
		/// </summary>
		struct xDT_Line
		{
			/// <summary>
			/// The four characters that follow the three-digit length prefix.
			/// </summary>
			public string Tag { get; set; }
			/// <summary>
			/// Everything after the tag.
			/// </summary>
			public string Content { get; set; }
		}

		/// <summary>
		/// Splits one line into tag and content. A line must be longer than 6 characters without
		/// CRLF, or longer than 7 with it. The first three characters must parse as an integer,
		/// otherwise Convert.ToInt32 throws, but their value is not compared with the line length.
		/// Example: 01380008230 gives tag 8000 and content 8230; the content keeps a trailing CRLF
		/// if one is present.
		/// </summary>
		static xDT_Line ProceedLine(string Line)
		{
			var Ergebnis = new xDT_Line();

			if (Line == null || Line.EndsWith("\r\n") && Line.Length <= 7 || !Line.EndsWith("\r\n") && Line.Length <= 6)
			{
				throw new Exception("Line has illegal length (" + (Line == null ? "null" : Line.Length.ToString()) + " <= 7): '" + Line + "'");
			}

			// Längenangabe muss numerisch sein
			Convert.ToInt32(Line.Substring(0, 3));

			Ergebnis.Tag = Line.Substring(3, 4);
			Ergebnis.Content = Line.Substring(7, Line.Length - 3 - 4);

			return Ergebnis;
		}

		static string[] StrToArray(string Text, Encoding Encoding)
		{
			// Encodes the text with code page 850, decodes those bytes with the given encoding and
			// splits at CRLF if the text contains one, otherwise at LF, dropping empty lines. With
			// UTF8 as the decoder, pure ASCII text comes back unchanged.
			return Encoding.GetString(Encoding.GetEncoding(850).GetBytes(Text)).Split(new string[] { Text.Contains("\r\n") ? "\r\n" : "\n" }, StringSplitOptions.RemoveEmptyEntries);
		}
		/// <summary>
		/// Mutable static setting shared by every instance. Parse uses it for the first split, and
		/// PollForNewData uses it when writing received data to the log folder.
		/// </summary>
		public static Encoding EncodingOfParse = System.Text.Encoding.UTF8;

		/// <summary>
		/// Reads the lines in order and fills one OrderResponse at a time. An 8000 line with
		/// content 8230 starts a new response, and one with 8231 adds the current response to the
		/// result. Lines before the first 8230 fill the initial response, which is returned only if
		/// an 8231 follows. Unknown tags are ignored, and an empty string gives an empty list.
		/// </summary>
		IList<OrderResponse> Parse(string text)
		{
			if (text is null)
				throw new ArgumentNullException(nameof(text));

			if (text.Length == 0)
			{
				return new List<OrderResponse>();
			}
			var Responses = new List<OrderResponse>();
			var Response = new OrderResponse();
			//Split Lines Array
			var Lines = StrToArray(text, EncodingOfParse);


			//Iterate through Lines and fill Objects
			var i = 0;
			do
			{
				var xDTLine = ProceedLine(Lines[i]);

				#region Parse

				switch (xDTLine.Tag)
				{
					case "8000":
						switch (xDTLine.Content)
						{
							case "8230":
								//New OrderResponse
								Response = new OrderResponse();
								break;
							case "8231":
								//Add OrderResponse
								Responses.Add(Response);
								Response = null;
								break;
						}
						break;
					case "8300":
						//Lieferant(BSNR + Betriebsstättennummer)
						Response.Laboratory = xDTLine.Content;
						break;
					case "8320":
						//Name
						Response.LaboratoryName = xDTLine.Content;
						break;
					// A charset line re-splits the whole text with the chosen encoding, and the
					// loop continues at the next index of the new array, which assumes the new
					// split has the same lines up to this point. Values other than 1, 2 or 3 keep
					// the current lines.
					case "9106":
						//Zeichensatz
						switch (xDTLine.Content)
						{
							case "1":
								Lines = StrToArray(text, System.Text.Encoding.ASCII);
								break;
							case "2":
								Lines = StrToArray(text, System.Text.Encoding.GetEncoding(437));
								break;
							case "3":
								Lines = StrToArray(text, System.Text.Encoding.GetEncoding(850));
								break;
						}
						break;
					case "8312":
						Response.CustomerNumber = xDTLine.Content;
						break;
					case "8310":
						Response.OrderIdent = xDTLine.Content;
						break;
					case "8311":
						Response.OrderNumber = xDTLine.Content;
						break;
					// Expects yyyyMMdd: 20151001 gives 1 Oct 2015 at midnight. Other lengths are
					// ignored, and digits that do not form a valid date are only logged.
					case "9103":
						//Erstelldatum
						if (!string.IsNullOrEmpty(xDTLine.Content) && xDTLine.Content.Length == "20151001".Length)
						{
							try
							{
								var Jahr = xDTLine.Content.Substring(0, 4);
								var Monat = xDTLine.Content.Substring(4, 2);
								var Tag = xDTLine.Content.Substring(6, 2);
								Response.CreationDateTime = new DateTime(int.Parse(Jahr), int.Parse(Monat), int.Parse(Tag));
							}
							catch (Exception x)
							{
								Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", xDTLine.Content, x);
							}
						}
						break;
					case "3000":
						//Patientennummer
						Response.PatientNumber = xDTLine.Content;
						break;
					case "4207":
					case "4209":
						//Diagnosen ICD-10
						Response.Diagnosis.Add(xDTLine.Content);
						break;
					case "4229":
						//Vorhaben-Ausnahmeschlüssel
						Response.ExclusionNumber = xDTLine.Content;
						break;
					// Opens a new request. The request tags below always write to the last request
					// opened, so they rely on an 8410 line having come earlier in the current
					// response.
					case "8410":
						//Anforderung
						Response.Requests.Add(new OrderResponseRequest());
						Response.Requests[Response.Requests.Count - 1].TestIdent = xDTLine.Content;
						break;
					case "8411":
						Response.Requests[Response.Requests.Count - 1].TestLabel = xDTLine.Content;
						break;
					case "8428":
						Response.Requests[Response.Requests.Count - 1].ExampleMaterialIdent = xDTLine.Content;
						break;
					case "8429":
						Response.Requests[Response.Requests.Count - 1].ExampleMaterialIndex = xDTLine.Content;
						break;
					case "8430":
						Response.Requests[Response.Requests.Count - 1].ExampleMaterialLabel = xDTLine.Content;
						break;
					case "8431":
						Response.Requests[Response.Requests.Count - 1].ExampleMaterialSpecification.Add(xDTLine.Content);
						break;
					// Sets the date from yyyyMMdd while keeping an hour, minute and second already
					// set, for example by an earlier 8433 line; without a previous value the time
					// is midnight.
					case "8432":
						//Datum
						if (!string.IsNullOrEmpty(xDTLine.Content) && xDTLine.Content.Length == "20151001".Length)
						{
							try
							{
								var Jahr = xDTLine.Content.Substring(0, 4);
								var Monat = xDTLine.Content.Substring(4, 2);
								var Tag = xDTLine.Content.Substring(6, 2);
								Response.CreationDateTime = new DateTime(int.Parse(Jahr), int.Parse(Monat), int.Parse(Tag), Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Hour : 0, Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Minute : 0, Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Second : 0);
							}
							catch (Exception x)
							{
								Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", xDTLine.Content, x);
							}
						}
						break;
					// Expects HHmm: 0634 gives 06:34:00 on the date already set, or on today's
					// date when none is set; seconds are always reset to 0.
					case "8433":
						//Uhrzeit
						if (!string.IsNullOrEmpty(xDTLine.Content) && xDTLine.Content.Length == "0634".Length)
						{
							try
							{
								var Stunde = xDTLine.Content.Substring(0, 2);
								var Minute = xDTLine.Content.Substring(2, 2);
								Response.CreationDateTime = new DateTime(Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Year : DateTime.Now.Year, Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Month : DateTime.Now.Month, Response.CreationDateTime.HasValue ? Response.CreationDateTime.Value.Day : DateTime.Now.Day, int.Parse(Stunde), int.Parse(Minute), 0);
							}
							catch (Exception x)
							{
								Log.WarnFormat("Could not translate {0} to DateTime object. Exception: {1}", xDTLine.Content, x);
							}
						}
						break;
					case "8520":
						//Menge
						Response.Requests[Response.Requests.Count - 1].Amount = xDTLine.Content;
						break;
					case "8521":
						//Einheit
						Response.Requests[Response.Requests.Count - 1].Measure = xDTLine.Content;
						break;
				}

				#endregion Parse

				i += 1;
			} while (i < Lines.Length);

			return Responses;
		}

		#endregion Parse Order

		#region Create Order

		public void HandleImportData(OrderPrepare[] data, string transformerCommand = "")
		{
			// Sends nothing unless WorkingMode includes Send. Each order goes to the single-order
			// overload. Only batches get a progress text: the second of three orders gets "Auftrag
			// 2 von 3 vorbereiten...", while a single order gets null.
			if (WorkingMode.HasFlag(WorkingModeMask.Send))
			{
				for (int i = 0; i < data.Length; i++)
				{
					HandleImportData(data[i], data.Length > 1 ? string.Format("Auftrag {0} von {1} vorbereiten...", i + 1, data.Length) : null, transformerCommand);
				}
			}
			else
			{
				Log.Debug("Übermittlung von Aufträgen ist durch Benutzereinstellung deaktiviert");
			}
		}

		/// <summary>
		/// Erstellt eine Zeile.
		/// <para>Längenangabe 3 + Tag 4 + Content + CR + LF</para>
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="content"></param>
		/// <param name="ignoreWhiteSpace">Gibt an, ob die Felder mit Whitespaces beim Auftraageaufruf für den Channel berücksichtig werden sollen.</param>
		/// <returns></returns>
		static string CreateLine(int tag, string content, bool ignoreWhiteSpace = false)
		{
			// Skipped fields return an empty string, so callers can write the result without
			// checking it. This happens for null in every case, and for blank text unless
			// ignoreWhiteSpace is true.
			if (content is null || !ignoreWhiteSpace && string.IsNullOrWhiteSpace(content))
			{
				return "";
			}
			content = string.Format("{0:0000}", tag) + content + "\r\n";
			// The length counts the three digits themselves plus tag, content and CRLF, in
			// characters rather than bytes. Example: tag 8000 with content 8230 gives 80008230
			// plus CRLF, which is 10 characters, so the prefix is 013. Tags below 1000 get leading
			// zeros, so 201 becomes 0201.
			content = string.Format("{0:000}", 3 + content.Length) + content;
			return content;
		}

		public string OrderPrepareDataToLdt(OrderPrepare data)
		{
			// Writes the order as one LDT document into memory using the system default encoding,
			// then replaces length placeholders with the measured byte counts of its three blocks,
			// stores a copy in the log folder when enabled and returns the text. Patient, order,
			// insurance, first inducer and address are read without null checks, so they must be
			// set.
			Encoding paramEncoding = Encoding.Default;
			using (MemoryStream tempMemoryStream = new())
			using (StreamWriter writer = new(tempMemoryStream, paramEncoding))
			{
				// AutoFlush keeps BaseStream.Length current after each Write, which the length
				// measurements below depend on.
				writer.AutoFlush = true;

				writer.Write(CreateLine(8000, "8230"));
				writer.Write(CreateLine(8100, "!LFC1"));
				writer.Write(CreateLine(9212, "LDT1014.01"));
				writer.Write(CreateLine(201, data.Order.Bsnr));
				writer.Write(CreateLine(9106, "3"));
				writer.Write(CreateLine(8312, data.Patient.ExternalPatientId));
				writer.Write(CreateLine(9103, $"{DateTime.Now:yyyyMMdd}"));

				// Byte length of the header block; the !LFC1 placeholder inside it is later
				// replaced by this number.
				long lengthWithoutLFC = writer.BaseStream.Length;

				writer.Write(CreateLine(8000, "8218"));
				writer.Write(CreateLine(8100, "!LFC2"));

				writer.Write(CreateLine(4217, data.Order.FirstInducer.Bsnr));
				writer.Write(CreateLine(4241, data.Order.FirstInducer.Lanr));
				writer.Write(CreateLine(4218, data.Order.Bsnr));
				writer.Write(CreateLine(4242, data.Order.Lanr));
				writer.Write(CreateLine(8405, data.Patient.ExternalPatientId));

				writer.Write(CreateLine(3101, data.Patient.Lastname));
				writer.Write(CreateLine(3102, data.Patient.Firstname));
				if (data.Patient.DateOfBirth != null)
				{
					writer.Write(CreateLine(3103, $"{data.Patient.DateOfBirth:yyyyMMdd}"));
				}
				else
				{
					writer.Write(CreateLine(3103, "00000000"));
				}
				writer.Write(CreateLine(3104, data.Patient.Title));

				// An insurant ID takes precedence. Otherwise, a 7-character insurant number gets
				// the prefix 10 and tag 3105, so 1234567 becomes 101234567. A number of another
				// length that starts with a digit goes to 3105 as it is, and one that starts with
				// a letter goes to 3119.
				if (!string.IsNullOrWhiteSpace(data.Order.Insurance.InsurantId))
				{
					writer.Write(CreateLine(3119, data.Order.Insurance.InsurantId));
				}
				else if (!string.IsNullOrWhiteSpace(data.Order.Insurance.InsurantNumber))
				{
					if (data.Order.Insurance.InsurantNumber.Length == 7)
					{
						writer.Write(CreateLine(3105, "10" + data.Order.Insurance.InsurantNumber));
					}
					else
					{
						if (char.IsDigit(data.Order.Insurance.InsurantNumber[0]))
						{
							writer.Write(CreateLine(3105, data.Order.Insurance.InsurantNumber));

						}
						else
						{
							writer.Write(CreateLine(3119, data.Order.Insurance.InsurantNumber));

						}
					}
				}

				writer.Write(CreateLine(3113, data.Patient.Address.City));
				writer.Write(CreateLine(3107, data.Patient.Address.Street));
				writer.Write(CreateLine(3109, data.Patient.Address.Number));
				writer.Write(CreateLine(3114, data.Patient.Address.CountryCode));

				// Pregnancy data is written for every non-male gender with at least one week.
				// Weeks are padded to two digits and the days appended, so 8 weeks and 3 days give
				// 083.
				if (data.Patient.Gender != Gender.Male && data.Order.Pregnancy.DurationInWeeks > 0)
				{
					writer.Write(CreateLine(8510, "1"));
					writer.Write(CreateLine(8511, data.Order.Pregnancy.DurationInWeeks.ToString().PadLeft(2, '0') + data.Order.Pregnancy.DurationInDays.ToString()));
					if (data.Order.FirstDayOfLastCycle.HasValue)
					{
						writer.Write(CreateLine(8512, data.Order.FirstDayOfLastCycle.Value.ToString("ddMMyyyy")));
					}
				}

				// The switches below write no line for unhandled values; they only call
				// Debug.WriteLine, which produces nothing in builds without DEBUG.
				switch (data.Order.Insurance.InsuranceType)
				{
					case OrderPrepareInsuranceType.Public:
						writer.Write(CreateLine(3108, "1"));
						break;
					case OrderPrepareInsuranceType.PublicPrivat:
						writer.Write(CreateLine(3108, "3"));
						break;
					case OrderPrepareInsuranceType.Private:
						writer.Write(CreateLine(3108, "5"));
						break;
					default:
						Debug.WriteLine("InsuranceType not handled.");
						break;
				}

				switch (data.Patient.Gender)
				{
					case Gender.Male:
						writer.Write(CreateLine(3110, "M"));
						break;
					case Gender.Female:
						writer.Write(CreateLine(3110, "F"));
						break;
					case Gender.Other:
						writer.Write(CreateLine(3110, "X"));
						break;
					case Gender.Unknown:
						writer.Write(CreateLine(3110, "U"));
						break;
					default:
						Debug.WriteLine("Gender not handled.");
						break;
				}

				//4104 Kostenträger-Rechnungsabschnitt ist mandatory bei 8609 "E"
				switch (data.Order.Insurance.AccountType)
				{
					case OrderPrepareAccountType.Public:
						writer.Write(CreateLine(8609, "K"));
						break;
					case OrderPrepareAccountType.Private:
						writer.Write(CreateLine(8609, "P"));
						break;
					case OrderPrepareAccountType.Cash:
						writer.Write(CreateLine(8609, "X"));
						break;
					case OrderPrepareAccountType.EBill:
						writer.Write(CreateLine(8609, "E"));
						break;
					default:
						Debug.WriteLine("AccountType is not handled.");
						break;
				}

				if (data.Order.Insurance.AccountType == OrderPrepareAccountType.Public)
				{
					writer.Write(CreateLine(4239, "28"));
				}

				writer.Write(CreateLine(2002, data.Order.Insurance.HealthInsuranceName));

				// Written for every account type except Private; a null BillingVKNR is dropped by
				// CreateLine.
				if (data.Order.Insurance.AccountType != OrderPrepareAccountType.Private)
				{
					writer.Write(CreateLine(4104, data.Order.Insurance.BillingVKNR));
				}

				if (data.Order.Insurance.LastReadTimeOfInsuranceCard.HasValue)
				{
					writer.Write(CreateLine(4110, $"{data.Order.Insurance.LastReadTimeOfInsuranceCard.Value:yyyyMMdd}"));
				}

				// A 7-character health insurance number gets the prefix 10 under 4111, so 1234567
				// becomes 101234567, and for public accounts it is preceded by 3116 with 00. Other
				// numbers are written as they are, with 3116 added only for public accounts when
				// the number has at least 5 characters.
				if (data.Order.Insurance.HealthInsuranceNumber is not null &&
					data.Order.Insurance.HealthInsuranceNumber.Length == 7 /*Convention in Germany*/)
				{
					if (data.Order.Insurance.AccountType == OrderPrepareAccountType.Public)
					{
						writer.Write(CreateLine(3116, "00"));
					}
					writer.Write(CreateLine(4111, "10" + data.Order.Insurance.HealthInsuranceNumber));
				}
				else
				{
					if (data.Order.Insurance.HealthInsuranceNumber != null &&
						data.Order.Insurance.HealthInsuranceNumber.Length >= 5 /*Convention in Germany*/ &&
						data.Order.Insurance.AccountType == OrderPrepareAccountType.Public)
					{
						writer.Write(CreateLine(3116, "00"));
					}
					writer.Write(CreateLine(4111, data.Order.Insurance.HealthInsuranceNumber));
				}

				writer.Write(CreateLine(3112, data.Patient.Address.Zip));
				writer.Write(CreateLine(3113, data.Patient.Address.City));

				// Each ICD-10 code is written twice, under 6001 and 4207, and the free-text
				// diagnoses follow under 4207.
				foreach (string i in data.Order.Icd10Codes)
				{
					writer.Write(CreateLine(6001, i));
					writer.Write(CreateLine(4207, i));
				}

				foreach (string i in data.Order.Diagnosis)
				{
					writer.Write(CreateLine(4207, i));
				}

				switch (data.Order.TreatmentType)
				{
					case OrderPrepareTreatmentType.ContractMedicalTreatment:
						writer.Write(CreateLine(4221, "1"));
						break;
					case OrderPrepareTreatmentType.OutpatientMedicalTreatment:
						writer.Write(CreateLine(4221, "2"));
						break;
					case OrderPrepareTreatmentType.InpatientMedicalTreatment:
						writer.Write(CreateLine(4221, "3"));
						break;
					case OrderPrepareTreatmentType.SAPV:
						writer.Write(CreateLine(4221, "4"));
						break;
					default:
						Debug.WriteLine("TreatmentType not handled now.");
						break;
				}

				// A blank cost-carrier billing section falls back to 00.
				if (string.IsNullOrWhiteSpace(data.Order?.Insurance?.CostCarrierBillingSection))
				{
					writer.Write(CreateLine(4106, "00"));
				}
				else
				{
					writer.Write(CreateLine(4106, data.Order.Insurance.CostCarrierBillingSection));
				}

				writer.Write(CreateLine(4122, "00"));

				writer.Write(CreateLine(4229, data.Order.ExclusionNumber));

				// An enum value of 0 writes no line; any other value is written as its integer.
				if ((int)data.Order.SpecialPersonGroup != 0)
				{
					writer.Write(CreateLine(4131, ((int)data.Order.SpecialPersonGroup).ToString()));
				}
				if ((int)data.Order.DmpIdentifier != 0)
				{
					writer.Write(CreateLine(4132, ((int)data.Order.DmpIdentifier).ToString()));
				}

				// Byte length of the order block, from the 8218 line up to here; it replaces
				// !LFC2.
				long lengthOnlyTransformed = writer.BaseStream.Length - lengthWithoutLFC;

				writer.Write(CreateLine(8000, "8231"));
				// The footer placeholder is spelled !LCF3, matching the Replace call below; the
				// total uses the eight-character placeholder !LFCL123.
				writer.Write(CreateLine(8100, "!LCF3"));
				writer.Write(CreateLine(9202, "!LFCL123"));

				// The lengths are measured before the placeholders are replaced. They stay exact
				// because each placeholder has as many characters as the zero-padded number that
				// replaces it (five for each block, eight for the total), and these ASCII
				// characters take one byte each in ASCII-compatible encodings.
				long lengthOnlyLCF3_Footer = writer.BaseStream.Length - lengthWithoutLFC - lengthOnlyTransformed;

				//längen werte einfügen
				tempMemoryStream.Position = 0;
				// The buffer size is the sum of the three blocks, which is the whole stream; Read
				// fills it from the rewound memory stream.
				var data1 = new byte[lengthWithoutLFC + lengthOnlyTransformed + lengthOnlyLCF3_Footer];
				tempMemoryStream.Read(data1, 0, data1.Length);
				var fileContent = paramEncoding.GetString(data1);

				// Example: a header of 245 bytes turns !LFC1 into 00245, and a total of 1034 bytes
				// turns !LFCL123 into 00001034.
				fileContent = fileContent.Replace("!LFC1", $"{lengthWithoutLFC:00000}");
				fileContent = fileContent.Replace("!LFC2", $"{lengthOnlyTransformed:00000}");
				fileContent = fileContent.Replace("!LCF3", $"{lengthOnlyLCF3_Footer:00000}");
				fileContent = fileContent.Replace("!LFCL123", $"{(lengthWithoutLFC + lengthOnlyTransformed + lengthOnlyLCF3_Footer):00000000}");
				// The copy stored in the log folder already contains the final length values.
				StoreLdtDataInLogFolder(data, fileContent, paramEncoding);

				return fileContent;
			}
		}

		#endregion Create Order
	}
}
