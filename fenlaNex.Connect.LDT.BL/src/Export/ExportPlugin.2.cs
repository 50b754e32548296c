/*
 * Exports TransformData records as LDT files into a configured folder. Settings arrive as a string
 * dictionary through SetConfiguration and can be written back by GetConfiguration in the same
 * format. Start stores the host's invoker, and HandleTransformData needs that invoker to report
 * each file it writes, so Start must come first. HandleTransformData checks the output folder and
 * builds an LdtWriter from the current settings. It then picks a file name, either from the writer
 * or from the OutputFileName pattern through ExportBase, saves the data, and notifies the host.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Legacy;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.LDT.BL.Export
{
	[Component("ldt_export")]
	public abstract class ExportPlugin : ExportBase, IExportPlugin
	{
		/// <summary>
		/// These keys name the entries read by SetConfiguration and written by GetConfiguration;
		/// renaming one breaks loading of saved settings.
		/// </summary>
		public const string OutputFolderKey = "OutputFolder";
		public const string OutputFileNameKey = "OutputFileName";
		public const string CharacterSetKey = "CharacterSet";
		public const string BefundtypKey = "Befundtyp";
		public const string ErgebnistextKey = "Ergebnistext";
		public const string ErgebniswertKey = "Ergebniswert";
		public const string KbvPruefnummerKey = "KbvPruefnummer";
		public const string LanrKey = "Lanr";
		public const string ArztnameKey = "Arztname";
		public const string ArztnummerKey = "Arztnummer";
		public const string BsnrKey = "Bsnr";
		public const string BsnrBezeichnungKey = "BsnrBezeichnung";
		public const string BsnrStrasseKey = "BsnrStrasse";
		public const string BsnrPostleitzahlKey = "BsnrPostleitzahl";
		public const string BsnrOrtKey = "BsnrOrt";
		public const string LaborKey = "Labor";
		public const string LabornameKey = "Laborname";
		public const string LaborStrasseKey = "LaborStrasse";
		public const string LaborPostleitzahlKey = "LaborPostleitzahl";
		public const string LaborOrtKey = "LaborOrt";
		public const string DiagnosisFieldKey = "DiagnosisField";
		public const string TestStatusFieldKey = "TestStatusField";
		public const string MediaInformationKey = "MediaInformation";
		public const string WriteBackFileOptionsKey = "WriteBackFileOptions";
		public const string OrderNoFieldsKey = "OrderNoFields";

		public PluginCapabilityMask Capabilities { get; } = PluginCapabilityMask.None;

		public string OutputFolder { get; protected set; } = "";
		public string OutputFileName { get; protected set; } = "";

		public LdtCharacterSet CharacterSet { get; protected set; } = LdtCharacterSet.Iso8859_1;

		public LdtFileType Befundtyp { get; protected set; } = LdtFileType.Teilbefund;
		public string Ergebnistext { get; protected set; } = "Folgt";
		public string Ergebniswert { get; protected set; } = "";
		public string KbvPruefnummer { get; protected set; } = "";
		public string Lanr { get; protected set; } = "";
		public string Arztname { get; protected set; } = "";
		public string Arztnummer { get; protected set; } = "";

		public string Bsnr { get; protected set; } = "";
		public string BsnrBezeichnung { get; protected set; } = "";
		public string BsnrStrasse { get; protected set; } = "";
		public string BsnrPostleitzahl { get; protected set; } = "";
		public string BsnrOrt { get; protected set; } = "";
		public string Labor { get; protected set; } = "";
		public string Laborname { get; protected set; } = "";
		public string LaborStrasse { get; protected set; } = "";
		public string LaborPostleitzahl { get; protected set; } = "";
		public string LaborOrt { get; protected set; } = "";
		/// <summary>
		/// These field identifiers and OrderNoFields are copied into writer.FieldIdentificators for
		/// each export.
		/// </summary>
		public string DiagnosisField { get; protected set; } = "4207";
		public string TestStatusField { get; protected set; } = "8418";
		public string[] OrderNoFields { get; protected set; } = LdtFieldIdentificators.DefaultOrderNo;
		public bool MediaInformation { get; protected set; } = false;
		public LdtWriteBackFileOptions WriteBackFileOptions { get; protected set; } = LdtWriteBackFileOptions.PerOrder;

		public abstract bool ShowConfigureDialog();

		void ShowError(Exception exception)
		{
			// The invoker is read once into a local, and the null-conditional call makes these
			// helpers do nothing after Shutdown has cleared it.
			var invoker = PluginInvoker;
			invoker?.ShowMessage(exception.ToString(), PluginMessageType.Error);
		}

		void ShowNotice(string message)
		{
			var invoker = PluginInvoker;
			invoker?.ShowMessage(message, PluginMessageType.Notice);
		}

		void InvokeOnMainThread(Action action)
		{
			var invoker = PluginInvoker;
			invoker?.InvokeOnMainThread(action);
		}

		public virtual string Vendor => "Beispiel Medizintechnik AG";
		public virtual string Name => "LDT";

		public bool IsRunning { get; private set; }

		/// <summary>
		/// Interface to call controller methods
		/// </summary>
		IPluginInvoker PluginInvoker { get; set; }

		/// <summary>
		/// Set plugin configuration (most time on program start)
		/// </summary>
		public void SetConfiguration(IDictionary<string, string> configuration)
		{
			string value;
			// A key that is absent leaves the current value, so a partial dictionary changes only
			// the settings it names.
			if(configuration.TryGetValue(OutputFolderKey, out value)) {
				OutputFolder = value;
			}

			if(configuration.TryGetValue(OutputFileNameKey, out value)) {
				OutputFileName = value;
			}

			if (configuration.TryGetValue(CharacterSetKey, out value)) {
				int intValue;
				// A value that does not parse as an integer is ignored and the previous character
				// set is kept. Any integer that does parse is cast to the enum as it is.
				if (int.TryParse(value, out intValue)) {
					CharacterSet = (LdtCharacterSet)intValue;
				}
			}

			if(configuration.TryGetValue(BefundtypKey, out value)) {
				int intValue;
				if(int.TryParse(value, out intValue)) {
					Befundtyp = (LdtFileType)intValue;
				}
			}

			if(configuration.TryGetValue(ErgebnistextKey, out value)) {
				Ergebnistext = value;
			}

			if(configuration.TryGetValue(ErgebniswertKey, out value)) {
				Ergebniswert = value;
			}

			if(configuration.TryGetValue(KbvPruefnummerKey, out value)) {
				KbvPruefnummer = value;
			}

			if(configuration.TryGetValue(LanrKey, out value)) {
				Lanr = value;
			}

			if(configuration.TryGetValue(ArztnameKey, out value)) {
				Arztname = value;
			}

			if(configuration.TryGetValue(ArztnummerKey, out value)) {
				Arztnummer = value;
			}

			if(configuration.TryGetValue(BsnrKey, out value)) {
				Bsnr = value;
			}

			if(configuration.TryGetValue(BsnrBezeichnungKey, out value)) {
				BsnrBezeichnung = value;
			}

			if(configuration.TryGetValue(BsnrStrasseKey, out value)) {
				BsnrStrasse = value;
			}

			if(configuration.TryGetValue(BsnrPostleitzahlKey, out value)) {
				BsnrPostleitzahl = value;
			}

			if(configuration.TryGetValue(BsnrOrtKey, out value)) {
				BsnrOrt = value;
			}

			if(configuration.TryGetValue(LaborKey, out value)) {
				Labor = value;
			}

			if(configuration.TryGetValue(LabornameKey, out value)) {
				Laborname = value;
			}

			if(configuration.TryGetValue(LaborStrasseKey, out value)) {
				LaborStrasse = value;
			}

			if(configuration.TryGetValue(LaborPostleitzahlKey, out value)) {
				LaborPostleitzahl = value;
			}

			if(configuration.TryGetValue(LaborOrtKey, out value)) {
				LaborOrt = value;
			}

			if(configuration.TryGetValue(DiagnosisFieldKey, out value)) {
				DiagnosisField = value;
			}

			if(configuration.TryGetValue(TestStatusFieldKey, out value)) {
				TestStatusField = value;
			}

			if(configuration.TryGetValue(OrderNoFieldsKey, out value)) {
				// Splits on commas and drops empty pieces, so "a,,b" becomes ["a","b"];
				// GetConfiguration joins them with commas again.
				OrderNoFields = value.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
			}

			if(configuration.TryGetValue(MediaInformationKey, out value)) {
				bool tmp;
				// bool.TryParse accepts the "True"/"False" text written by GetConfiguration; any
				// other text keeps the previous value.
				if(bool.TryParse(value, out tmp)) {
					MediaInformation = tmp;
				}
			}

			if(configuration.TryGetValue(WriteBackFileOptionsKey, out value)) {
				LdtWriteBackFileOptions result;
				// The stored value is the numeric form written by GetConfiguration. Enum.TryParse
				// accepts that as well as the member name.
				if(Enum.TryParse(value, out result)) {
					WriteBackFileOptions = result;
				}
			}
		}

		/// <summary>
		/// Read plugin configuration (used to save configuration)
		/// </summary>
		/// <returns></returns>
		public IDictionary<string, string> GetConfiguration()
		{
			// Enums are stored as their integer values so that SetConfiguration can parse them
			// back.
			return new Dictionary<string, string>
			{
				{ OutputFolderKey, OutputFolder ?? ""},
				{ OutputFileNameKey, OutputFileName ?? ""},
				{ CharacterSetKey, ((int)CharacterSet).ToString() },
				{ BefundtypKey, ((int)Befundtyp).ToString() },
				{ ErgebnistextKey, Ergebnistext ?? "" },
				{ ErgebniswertKey, Ergebniswert ?? "" },
				{ KbvPruefnummerKey, KbvPruefnummer ?? "" },
				{ LanrKey, Lanr ?? "" },
				{ ArztnameKey, Arztname ?? "" },
				{ ArztnummerKey, Arztnummer ?? "" },
				{ DiagnosisFieldKey, DiagnosisField },
				{ TestStatusFieldKey, TestStatusField },
				{ BsnrKey, Bsnr ?? "" },
				{ BsnrBezeichnungKey, BsnrBezeichnung ?? "" },
				{ BsnrStrasseKey, BsnrStrasse ?? "" },
				{ BsnrPostleitzahlKey, BsnrPostleitzahl ?? "" },
				{ BsnrOrtKey, BsnrOrt ?? "" },
				{ LaborKey, Labor ?? "" },
				{ LabornameKey, Laborname ?? "" },
				{ LaborStrasseKey, LaborStrasse ?? "" },
				{ LaborPostleitzahlKey, LaborPostleitzahl ?? "" },
				{ LaborOrtKey, LaborOrt ?? "" },
				{ MediaInformationKey, MediaInformation.ToString() },
				{ WriteBackFileOptionsKey, ((int) WriteBackFileOptions).ToString() },
				{ OrderNoFieldsKey, String.Join(",", OrderNoFields) },
			};
		}

		/// <summary>
		/// Get menu items that should be displayed during plugin view
		/// </summary>
		/// <returns></returns>
		public IEnumerable<PluginMenuItem> GetMenuItems()
		{
			// Returns null rather than an empty sequence; this plugin offers no menu items.
			return null;
		}

		/// <summary>
		/// The service calls this method to request the plugin to
		/// configure itself and go in running state.
		/// </summary>
		/// <param name="invoker"></param>
		public void Start(IPluginInvoker invoker)
		{
			// HandleTransformData calls NotifyOnOutputFileGenerated on this invoker without a null
			// check, so exports need Start to have run.
			PluginInvoker = invoker;
			IsRunning = true;
		}

		/// <summary>
		/// Stop running without destroying the plugin instance
		/// </summary>
		public void Shutdown()
		{
			IsRunning = false;
			// After this, HandleTransformData fails at the host notification, while the Show and
			// Invoke helpers become no-ops.
			PluginInvoker = null;
		}

		public void HandleTransformData(params TransformData[] data)
		{
			// Environment variables are expanded, so "%TEMP%\ldt" resolves to the user's temp
			// folder; a blank setting counts as missing.
			string outputFolder = String.IsNullOrWhiteSpace(OutputFolder) ? null : Environment.ExpandEnvironmentVariables(OutputFolder);
			if (outputFolder == null) {
				throw new ExportPluginMisconfiguredException("Der Ausgabeordner wurde nicht angegeben!");
			}

			if (!Directory.Exists(outputFolder)) {
				// Only IOException is wrapped with the folder name; other failures, such as
				// missing permissions, propagate unchanged.
				try {
					Directory.CreateDirectory(outputFolder);
				}
				catch (IOException error) {
					throw new ExportPluginException("Der Ausgabeordner " + outputFolder + " konnte nicht angelegt werden.", error);
				}
			}

			// A new writer is built for each call, so settings changed through SetConfiguration
			// take effect on the next export.
			var writer = new LdtWriter()
			{
				Arztname = Arztname,
				Arztnummer = Arztnummer,
				Befundtyp = Befundtyp,
				Bsnr = Bsnr,
				BsnrBezeichnung = BsnrBezeichnung,
				BsnrOrt = BsnrOrt,
				BsnrPostleitzahl = BsnrPostleitzahl,
				BsnrStrasse = BsnrStrasse,
				Ergebnistext = Ergebnistext,
				Ergebniswert = Ergebniswert,
				KbvPruefnummer = KbvPruefnummer,
				Labor = Labor,
				Laborname = Laborname,
				LaborOrt = LaborOrt,
				LaborPostleitzahl = LaborPostleitzahl,
				LaborStrasse = LaborStrasse,
				Lanr = Lanr,
				CharacterSet = CharacterSet,
				MediaInformation = MediaInformation,
				WriteBackFileOptions = WriteBackFileOptions,
			};
			writer.FieldIdentificators.Diagnosis = DiagnosisField;
			writer.FieldIdentificators.TestStatus = TestStatusField;
			writer.FieldIdentificators.OrderNo = OrderNoFields;

			string outputFilePath;
			// SingleFile mode always uses the writer's generated name, even when a pattern is
			// configured.
			if (String.IsNullOrWhiteSpace(OutputFileName) || WriteBackFileOptions == LdtWriteBackFileOptions.SingleFile) {
				// default file name
				int index = 0;
				// Tries index 0, 1, 2, … until the name is unused. In SingleFile mode the loop
				// runs once, so index 0 is used even when that file already exists.
				do {
					var exportFileName = writer.GetValidFilename(index++);
					outputFilePath = Path.Combine(outputFolder, exportFileName);
				} while (File.Exists(outputFilePath) && WriteBackFileOptions != LdtWriteBackFileOptions.SingleFile);
			}
			else {
				// Custom file name
				string exportFileName = GenerateExportFileNameFromPattern(OutputFileName, data.First());
				outputFilePath = Path.Combine(outputFolder, exportFileName);
			}

			// save file and notify host
			var content = writer.SaveToFile(outputFilePath, data);
			// The host gets the records, the path, and the content returned by SaveToFile, tagged
			// with this plugin's Name.
			PluginInvoker.NotifyOnOutputFileGenerated(data, outputFilePath, content, Name);
		}

		/// <summary>
		/// Nothing is released here; the writer lives only for the length of a HandleTransformData
		/// call.
		/// </summary>
		public void Dispose()
		{

		}
	}

	/// <summary>
	/// Thrown by HandleTransformData when the output folder cannot be created, with the original
	/// IOException as the inner exception.
	/// </summary>
	public class ExportPluginException : Exception
	{
		public ExportPluginException(string message)
			: base(message) { }
		public ExportPluginException(string message, Exception innerException)
			: base(message, innerException) { }
	}

	/// <summary>
	/// Thrown when a required setting, such as the output folder, is blank; callers can catch it
	/// apart from other export failures.
	/// </summary>
	public class ExportPluginMisconfiguredException : ExportPluginException
	{
		public ExportPluginMisconfiguredException(string message)
			: base(message) { }
	}
}
