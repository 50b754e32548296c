/*
 * Exports transformed records as LDT files, and subclasses only have to supply the configuration
 * dialog. Settings travel as a string dictionary: SetConfiguration parses them into properties,
 * and GetConfiguration writes them back in the same format. Start stores the invoker that is used
 * for messages and for reporting written files, and Shutdown clears it, so Start must come before
 * HandleTransformData. HandleTransformData resolves and creates the output folder and copies the
 * settings onto an LdtWriter. It then takes a file name either from the writer's numbered names or
 * from the OutputFileName pattern, and saves and reports the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.BL.Export
{
    [Component(@"ldt_export")]
    public abstract class ExportPlugin : ExportBase, IExportPlugin
    {
        /// <summary>
        /// These strings are the keys stored in the configuration dictionary, so changing one makes
        /// values saved under the old key be ignored.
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
        public PluginCapabilityMask Capabilities { get; } = PluginCapabilityMask.OutputDataProducer;

        /// <summary>
        /// Each default below stays in effect for every key that the dictionary passed to
        /// SetConfiguration does not contain.
        /// </summary>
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
        /// Handed to the writer's FieldIdentificators in HandleTransformData; the configuration can
        /// override both.
        /// </summary>
        public string DiagnosisField { get; protected set; } = "4207";
        public string TestStatusField { get; protected set; } = "8418";

        /// <summary>
        /// Kept as a comma-separated list in the configuration and starts from
        /// LdtFieldIdentificators.DefaultOrderNo.
        /// </summary>
        public string[] OrderNoFields { get; protected set; } = LdtFieldIdentificators.DefaultOrderNo;
        public bool MediaInformation { get; protected set; }
        public LdtWriteBackFileOptions WriteBackFileOptions { get; protected set; }

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// This helper and the two below do nothing while no invoker is set, that is, before Start
        /// or after Shutdown.
        /// </summary>
        private void ShowError(Exception exception)
        {
            PluginInvoker?.ShowMessage(exception.ToString(), PluginMessageType.Error, @"fenlaNex");
        }

        private void ShowNotice(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Info, @"fenlaNex");
        }

        private void InvokeOnMainThread(Action action)
        {
            PluginInvoker?.InvokeOnMainThread(action);
        }

        public virtual string Vendor => @"telvenor software solutions GmbH & Co. KG";

        /// <summary>
        /// Also passed as the plugin name when a generated file is reported.
        /// </summary>
        public virtual string Name => @"LDT";

        public bool IsRunning { get; private set; }
        private IPluginInvoker PluginInvoker { get; set; }

        /// <summary>
        /// A missing key leaves the current value unchanged. Numeric, boolean or enum values that
        /// fail to parse are skipped without any report. Parsed integers are cast to the enums as
        /// they are.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(OutputFolderKey, out string value))
                OutputFolder = value;
            if (configuration.TryGetValue(OutputFileNameKey, out value))
                OutputFileName = value;

            if (configuration.TryGetValue(CharacterSetKey, out value))
                if (int.TryParse(value, out int i))
                    CharacterSet = (LdtCharacterSet)i;
            if (configuration.TryGetValue(BefundtypKey, out value))
                if (int.TryParse(value, out int i))
                    Befundtyp = (LdtFileType)i;
            if (configuration.TryGetValue(ErgebnistextKey, out value))
                Ergebnistext = value;
            if (configuration.TryGetValue(ErgebniswertKey, out value))
                Ergebniswert = value;
            if (configuration.TryGetValue(KbvPruefnummerKey, out value))
                KbvPruefnummer = value;
            if (configuration.TryGetValue(LanrKey, out value))
                Lanr = value;
            if (configuration.TryGetValue(ArztnameKey, out value))
                Arztname = value;
            if (configuration.TryGetValue(ArztnummerKey, out value))
                Arztnummer = value;
            if (configuration.TryGetValue(BsnrKey, out value))
                Bsnr = value;
            if (configuration.TryGetValue(BsnrBezeichnungKey, out value))
                BsnrBezeichnung = value;
            if (configuration.TryGetValue(BsnrStrasseKey, out value))
                BsnrStrasse = value;
            if (configuration.TryGetValue(BsnrPostleitzahlKey, out value))
                BsnrPostleitzahl = value;
            if (configuration.TryGetValue(BsnrOrtKey, out value))
                BsnrOrt = value;
            if (configuration.TryGetValue(LaborKey, out value))
                Labor = value;
            if (configuration.TryGetValue(LabornameKey, out value))
                Laborname = value;
            if (configuration.TryGetValue(LaborStrasseKey, out value))
                LaborStrasse = value;
            if (configuration.TryGetValue(LaborPostleitzahlKey, out value))
                LaborPostleitzahl = value;
            if (configuration.TryGetValue(LaborOrtKey, out value))
                LaborOrt = value;
            if (configuration.TryGetValue(DiagnosisFieldKey, out value))
                DiagnosisField = value;
            if (configuration.TryGetValue(TestStatusFieldKey, out value))
                TestStatusField = value;
            if (configuration.TryGetValue(OrderNoFieldsKey, out value))
                OrderNoFields = value.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
            if (configuration.TryGetValue(MediaInformationKey, out value))
                if (bool.TryParse(value, out var b))
                    MediaInformation = b;
            // Enum.TryParse accepts a member name or its numeric string, so the integer written by
            // GetConfiguration reads back.
            if (configuration.TryGetValue(WriteBackFileOptionsKey, out value))
                if (Enum.TryParse(value, out LdtWriteBackFileOptions option))
                    WriteBackFileOptions = option;
        }

        /// <summary>
        /// Returns a new dictionary in the format SetConfiguration reads, so passing it back
        /// restores the same settings; enums are written as integers and the bool as True or False.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            return new Dictionary<string, string>
            {
                {OutputFolderKey, OutputFolder ?? ""},
                {OutputFileNameKey, OutputFileName ?? ""},
                {CharacterSetKey, ((int)CharacterSet).ToString()},
                {BefundtypKey, ((int)Befundtyp).ToString()},
                {ErgebnistextKey, Ergebnistext ?? ""},
                {ErgebniswertKey, Ergebniswert ?? ""},
                {KbvPruefnummerKey, KbvPruefnummer ?? ""},
                {LanrKey, Lanr ?? ""},
                {ArztnameKey, Arztname ?? ""},
                {ArztnummerKey, Arztnummer ?? ""},
                {DiagnosisFieldKey, DiagnosisField},
                {TestStatusFieldKey, TestStatusField},
                {BsnrKey, Bsnr ?? ""},
                {BsnrBezeichnungKey, BsnrBezeichnung ?? ""},
                {BsnrStrasseKey, BsnrStrasse ?? ""},
                {BsnrPostleitzahlKey, BsnrPostleitzahl ?? ""},
                {BsnrOrtKey, BsnrOrt ?? ""},
                {LaborKey, Labor ?? ""},
                {LabornameKey, Laborname ?? ""},
                {LaborStrasseKey, LaborStrasse ?? ""},
                {LaborPostleitzahlKey, LaborPostleitzahl ?? ""},
                {LaborOrtKey, LaborOrt ?? ""},
                {MediaInformationKey, MediaInformation.ToString()},
                {WriteBackFileOptionsKey, ((int)WriteBackFileOptions).ToString()},
                {OrderNoFieldsKey, string.Join(",", OrderNoFields)}
            };
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            return null;
        }

        /// <summary>
        /// The invoker stored here is what HandleTransformData uses to report each written file.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;
            IsRunning = true;
        }

        /// <summary>
        /// After this call the message helpers do nothing and HandleTransformData has no invoker to
        /// report to.
        /// </summary>
        public void Shutdown()
        {
            IsRunning = false;
            PluginInvoker = null;
        }

        /// <summary>
        /// Writes all given records into one file in the output folder. Throws
        /// ExportPluginMisconfiguredException when no folder is set, and ExportPluginException when
        /// the folder cannot be created or a patterned name resolves outside it.
        /// </summary>
        public void HandleTransformData(params TransformData[] data)
        {
            // Environment variables are expanded, e.g. %TEMP%\ldt; an empty or whitespace-only
            // setting counts as missing.
            var targetFolder = string.IsNullOrWhiteSpace(OutputFolder) ? null : Environment.ExpandEnvironmentVariables(OutputFolder);

            if (targetFolder == null)
            {
                throw new ExportPluginMisconfiguredException(@"Der Ausgabeordner wurde nicht angegeben!");
            }

            // Only an IOException is wrapped; any other failure of CreateDirectory propagates
            // unchanged.
            if (!Directory.Exists(targetFolder))
            {
                try
                {
                    Directory.CreateDirectory(targetFolder);
                }
                catch (IOException ex)
                {
                    throw new ExportPluginException($"Der Ausgabeordner {targetFolder} konnte nicht angelegt werden.", ex);
                }
            }

            // A fresh writer per call receives all configured settings.
            var ldtWriter = new LdtWriter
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
                WriteBackFileOptions = WriteBackFileOptions
            };

            ldtWriter.FieldIdentificators.Diagnosis = DiagnosisField;
            ldtWriter.FieldIdentificators.TestStatus = TestStatusField;
            ldtWriter.FieldIdentificators.OrderNo = OrderNoFields;

            string outputFileName;
            // The name pattern is used only when a name is configured and the mode is not
            // SingleFile.
            if (string.IsNullOrWhiteSpace(OutputFileName) || WriteBackFileOptions == LdtWriteBackFileOptions.SingleFile)
            {
                // If OutputFileName is not configured or file must not be overwritten
                // find a valid file name for the export file from LDT writer.
                int number = 0;
                // Tries numbers 0, 1, 2 … until a name is free in the folder. In SingleFile mode
                // the while condition is false, so only number 0 is tried and that name is used
                // even if the file exists.
                do
                {
                    var filename = ldtWriter.GetValidFilename(number++);
                    outputFileName = Path.Combine(targetFolder, filename);
                    
                    if (!File.Exists(outputFileName))
                        {
                        break;
                    }
                }
                while (WriteBackFileOptions != LdtWriteBackFileOptions.SingleFile);
            }
            else
            {
                // If there is a file name pattern in OutputFileName, it is used.
                var filename = GenerateExportFileNameFromPattern(OutputFileName, data.First());
                // The name was built from the first record only; an empty data array makes First
                // throw before this point.
                outputFileName = Path.Combine(targetFolder, filename);

                // Placeholder values are already cleaned, but literal pattern text can still hold
                // .. or a rooted path. The trailing separator keeps a sibling such as C:\outX from
                // passing as inside C:\out, and case is ignored in the comparison.
                var fullTargetFolder = Path.GetFullPath(targetFolder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(outputFileName).StartsWith(fullTargetFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ExportPluginException($"Der Dateiname {filename} liegt nicht im Ausgabeordner {targetFolder}.");
                }
            }

            // What SaveToFile returns is reported together with the path; PluginInvoker is only
            // set once Start has run.
            var writtenData = ldtWriter.SaveToFile(outputFileName, data);
            PluginInvoker.NotifyOnOutputFileGenerated(data, outputFileName, writtenData, Name);
        }

        public void Dispose()
        {
            // do nothing
        }
    }

    /// <summary>
    /// Base type for export failures; catching it also catches ExportPluginMisconfiguredException.
    /// </summary>
    public class ExportPluginException : Exception
    {
        public ExportPluginException(string message) : base(message)
        {
        }

        public ExportPluginException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Marks a settings problem, such as a missing output folder, rather than a failure while
    /// writing.
    /// </summary>
    public class ExportPluginMisconfiguredException : ExportPluginException
    {
        public ExportPluginMisconfiguredException(string message) : base(message)
        {
        }
    }
}
