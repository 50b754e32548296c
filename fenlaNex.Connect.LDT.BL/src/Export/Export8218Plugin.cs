/*
 * Exports transformed order data as an LDT 8218 file and keeps its settings as a flat string
 * dictionary. SetConfiguration reads keys into the properties, GetConfiguration writes them back
 * under the same keys, and the abstract ShowConfigureDialog leaves editing to a derived class.
 * Start stores the invoker that HandleTransformData needs, so it must run first, and Shutdown
 * clears it again. HandleTransformData checks the output folder, copies every setting into a new
 * Ldt8218Writer, picks a file name, has the writer save the data and reports the file and its
 * content to the invoker.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Core.Common.Request;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.LDT.BL.Export
{
    /// <summary>
    /// The class is abstract, so a derived type must supply ShowConfigureDialog before this
    /// component can be created.
    /// </summary>
    [Component("ldt_8218_export")]
    public abstract class Export8218Plugin : ExportBase, IExportPlugin, IPluginCommon, IDisposable
    {
        /// <summary>
        /// Dictionary keys shared by GetConfiguration and SetConfiguration; a key that one side
        /// writes and the other doesn't read is silently ignored on load.
        /// </summary>
        public const string KbvPruefnummerKey = "KbvPruefnummer";
        public const string LanrKey = "Lanr";
        public const string ArztnameKey = "Arztname";
        public const string ArztnummerKey = "Arztnummer";
        public const string DiagnosisFieldKey = "DiagnosisField";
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
        public const string RequestFieldKey = "RequestField";
        public const string FieldIndication8432Key = "FieldIndication8432";
        public const string FieldIndication8433Key = "FieldIndication8433";
        public const string FieldIndication9103Key = "FieldIndication9103";
        /// <summary>
        /// These prefixes are followed by a zero-based list index, e.g. StaticLine_0, StaticLine_1,
        /// and each such entry holds one JSON-serialized list item.
        /// </summary>
        public const string StaticLineKeyPrefix = "StaticLine_";
        public const string SourceExportFieldKeyPrefix = "SourceField_";
        public const string SettlementTypeExtensionHandlingKey = "SettlementTypeExtensionHandling";
        /// <summary>
        /// Followed by a SettlementType member name; the value is the text stored for that type.
        /// </summary>
        public const string SettlementTypeExtensionTypeKeyPrefix = "SettlementTypeExtensionType_";
        public const string OutputFolderKey = "OutputFolder";
        public const string OutputFileNameKey = "OutputFileName";
        public const string CharacterSetKey = "CharacterSet";
        public const string WriteBackFileOptionsKey = "WriteBackFileOptions";

        /// <summary>
        /// These defaults apply until SetConfiguration finds the matching key; a missing key leaves
        /// the current value in place.
        /// </summary>
        public string OutputFolder { get; protected set; } = "";
        public string OutputFileName { get; protected set; } = "";
        public LdtCharacterSet CharacterSet { get; protected set; } = LdtCharacterSet.Iso8859_1;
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
        /// Field identifier passed to the writer as FieldIdentificators.Diagnosis; it is kept and
        /// stored as text, not as an enum.
        /// </summary>
        public string DiagnosisField { get; protected set; } = "4207";
        /// <summary>
        /// Flags value, so both bits can be set together; GetConfiguration stores the combined
        /// integer, e.g. FK4205 | FK8410_8411 is written as 3.
        /// </summary>
        public RequestFieldFlags RequestField { get; set; } = RequestFieldFlags.FK8410_8411;
        /// <summary>
        /// 8432 and 8433 default to None and 9103 to the current date; SetConfiguration falls back
        /// to these same choices when a stored value can't be parsed.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8432 { get; protected set; }
        public LdtCollectionTimeType FieldIndication8433 { get; protected set; }
        public LdtCollectionTimeType FieldIndication9103 { get; protected set; } = LdtCollectionTimeType.CurrentDate_yyyyMMdd;
        /// <summary>
        /// Get-only lists that SetConfiguration rebuilds in place; list order is the index order
        /// used in the configuration keys.
        /// </summary>
        public List<StaticField> StaticFields { get; } = new List<StaticField>();
        public List<SourceExportField> SourceExportFields { get; } = new List<SourceExportField>();
        public SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; } = SettlementTypeExtensionType.Suffix;
        /// <summary>
        /// SetConfiguration fills every enum member with an empty string first, and
        /// GetConfiguration writes only the entries with non-blank text.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; } = new Dictionary<SettlementType, string>();
        /// <summary>
        /// Defaults to PerOrder, the zero member; SingleFile changes how HandleTransformData treats
        /// an existing file.
        /// </summary>
        public LdtWriteBackFileOptions WriteBackFileOptions { get; protected set; }

        public abstract bool ShowConfigureDialog();

        public string Vendor
        {
            get
            {
                return "telvenor software solutions GmbH & Co. KG";
            }
        }

        public string Name
        {
            get
            {
                return "LDT 8218";
            }
        }

        /// <summary>
        /// Set by Start and cleared by Shutdown; nothing else in this class reads it.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Only Configurable is advertised, which matches GetMenuItems throwing
        /// NotSupportedException.
        /// </summary>
        public PluginCapabilityMask Capabilities
        {
            get
            {
                return PluginCapabilityMask.Configurable;
            }
        }

        /// <summary>
        /// Null until Start and again after Shutdown; HandleTransformData dereferences it without a
        /// check.
        /// </summary>
        private IPluginInvoker PluginInvoker { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Builds the dictionary that SetConfiguration reads back: strings with null mapped to an
        /// empty string, enums as integers except SettlementTypeExtensionHandling, which is written
        /// by name, then the static fields as indexed JSON entries. ToDictionary throws on a
        /// duplicate key, which can't arise here because the prefixed keys differ from the fixed
        /// ones and from each other by index.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            var config = new Dictionary<string, string>
            {
                { OutputFolderKey, OutputFolder ?? "" },
                { OutputFileNameKey, OutputFileName ?? "" },
                { CharacterSetKey, ((int)CharacterSet).ToString() },
                { KbvPruefnummerKey, KbvPruefnummer ?? "" },
                { LanrKey, Lanr ?? "" },
                { ArztnameKey, Arztname ?? "" },
                { ArztnummerKey, Arztnummer ?? "" },
                { DiagnosisFieldKey, DiagnosisField },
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
                { WriteBackFileOptionsKey, ((int)WriteBackFileOptions).ToString() },
                { RequestFieldKey, ((int)RequestField).ToString() },
                { FieldIndication8432Key, ((int)FieldIndication8432).ToString() },
                { FieldIndication8433Key, ((int)FieldIndication8433).ToString() },
                { FieldIndication9103Key, ((int)FieldIndication9103).ToString() },
                { SettlementTypeExtensionHandlingKey, SettlementTypeExtensionHandling.ToString() },
            }.Concat(
                StaticFields.Select((field, index) =>
                            new KeyValuePair<string, string>($"{StaticLineKeyPrefix}{index}", JsonConvert.SerializeObject(field)))
            ).ToDictionary(x => x.Key, x => x.Value);

            // Source fields are appended the same way, e.g. three fields give SourceField_0 to
            // SourceField_2.
            config = config.Concat(
                SourceExportFields.Select((field, index) =>
                    new KeyValuePair<string, string>($"{SourceExportFieldKeyPrefix}{index}", JsonConvert.SerializeObject(field)))
            ).ToDictionary(x => x.Key, x => x.Value);

            // Blank texts are skipped, so the empty entries SetConfiguration creates for every
            // member produce no key; stored text is trimmed.
            foreach (var info in SettlementTypeInformation.Where(info => !string.IsNullOrWhiteSpace(info.Value)))
            {
                config.Add(SettlementTypeExtensionTypeKeyPrefix + info.Key.ToString(), info.Value.Trim());
            }

            return config;
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        public void HandleTransformData(params TransformData[] data)
        {
            // Environment variables in the setting are expanded, e.g. %TEMP%\ldt resolves to the
            // temp path plus \ldt; a blank setting becomes null and stops the export.
            var outputFolder = string.IsNullOrWhiteSpace(OutputFolder) ? null : Environment.ExpandEnvironmentVariables(OutputFolder);
            if (outputFolder == null)
            {
                throw new ExportPluginMisconfiguredException("Der Ausgabeordner wurde nicht angegeben!");
            }

            // Only IOException is wrapped here; other failures of CreateDirectory, such as missing
            // access rights, propagate unchanged.
            if (!Directory.Exists(outputFolder))
            {
                try
                {
                    Directory.CreateDirectory(outputFolder);
                }
                catch (IOException ex)
                {
                    throw new ExportPluginException("Der Ausgabeordner " + outputFolder + " konnte nicht angelegt werden.", ex);
                }
            }

            // A fresh writer is built on each call, so settings changed by SetConfiguration take
            // effect on the next export.
            var ldtWriter = new Ldt8218Writer
            {
                Arztname = this.Arztname,
                Arztnummer = this.Arztnummer,
                Bsnr = this.Bsnr,
                BsnrBezeichnung = this.BsnrBezeichnung,
                BsnrOrt = this.BsnrOrt,
                BsnrPostleitzahl = this.BsnrPostleitzahl,
                BsnrStrasse = this.BsnrStrasse,
                KbvPruefnummer = this.KbvPruefnummer,
                Labor = this.Labor,
                Laborname = this.Laborname,
                LaborOrt = this.LaborOrt,
                LaborPostleitzahl = this.LaborPostleitzahl,
                LaborStrasse = this.LaborStrasse,
                Lanr = this.Lanr,
                CharacterSet = this.CharacterSet,
                WriteBackFileOptions = this.WriteBackFileOptions,
                RequestFields = RequestField,
                FieldIndication8432 = FieldIndication8432,
                FieldIndication8433 = FieldIndication8433,
                FieldIndication9103 = FieldIndication9103,
                SettlementTypeExtensionHandling = SettlementTypeExtensionHandling,
                SettlementTypeInformation = SettlementTypeInformation
            };

            // The diagnosis identifier comes from the configured DiagnosisField, while the
            // test-status identifier is set to null.
            ldtWriter.FieldIdentificators.Diagnosis = DiagnosisField;
            ldtWriter.FieldIdentificators.TestStatus = null;

            // Cleared first so the writer holds exactly the configured static fields, in list
            // order, whatever it held on creation.
            ldtWriter.StaticFields.Clear();
            foreach (var field in StaticFields)
            {
                ldtWriter.StaticFields.Add(field);
            }

            // ToArray hands the writer a new array, so later changes to SourceExportFields don't
            // reach this export.
            ldtWriter.SourceFieldsToExport = SourceExportFields.ToArray();

            string fileName;
            if(string.IsNullOrWhiteSpace(OutputFileName))
            {
                // The counter starts at 0 and grows until a name is free, e.g. if the names for 0
                // and 1 exist, the one for 2 is used. With SingleFile the loop runs once, so the
                // name for 0 is taken even when that file exists.
                int counter = 0;
                do
                {
                    var filename = ldtWriter.GetValidFilename(counter++);
                    fileName = Path.Combine(outputFolder, filename);
                }
                while(File.Exists(fileName) && WriteBackFileOptions != LdtWriteBackFileOptions.SingleFile);
            }
            else
            {
                // The pattern is resolved against the first data item only; an empty data array
                // makes First() throw InvalidOperationException, and the resulting name is not
                // checked against existing files.
                var patternResultFileName = GenerateExportFileNameFromPattern(OutputFileName, data.First());

                fileName = Path.Combine(outputFolder, patternResultFileName);
            }

            // SaveToFile returns the written content, which is reported together with the path and
            // the plugin name.
            var fileContent = ldtWriter.SaveToFile(fileName, data);

            PluginInvoker.NotifyOnOutputFileGenerated(data, fileName, fileContent, Name);
        }

        /// <summary>
        /// Each scalar key is optional: a missing key keeps the current value, and enum values that
        /// fail to parse are ignored except the three field indications, which fall back to a
        /// default. The static fields, source fields and settlement type texts are always cleared
        /// and rebuilt from the dictionary.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            if (configuration.TryGetValue(OutputFolderKey, out string outputFolder))
            {
                OutputFolder = outputFolder;
            }

            if (configuration.TryGetValue(OutputFileNameKey, out string outputFileName))
            {
                OutputFileName = outputFileName;
            }

            // CharacterSet is read only as an integer, the form GetConfiguration writes, so a
            // member name under this key is ignored.
            if (configuration.TryGetValue(CharacterSetKey, out string value) && int.TryParse(value, out int characterSetInt))
            {
                CharacterSet = (LdtCharacterSet)characterSetInt;
            }

            if (configuration.TryGetValue(KbvPruefnummerKey, out string kbvPruefnummer))
            {
                KbvPruefnummer = kbvPruefnummer;
            }

            if (configuration.TryGetValue(LanrKey, out string lanr))
            {
                Lanr = lanr;
            }

            if (configuration.TryGetValue(ArztnameKey, out string arztname))
            {
                Arztname = arztname;
            }

            if (configuration.TryGetValue(ArztnummerKey, out string arztnummer))
            {
                Arztnummer = arztnummer;
            }

            if (configuration.TryGetValue(BsnrKey, out string bsnr))
            {
                Bsnr = bsnr;
            }

            if (configuration.TryGetValue(BsnrBezeichnungKey, out string bsnrBezeichnung))
            {
                BsnrBezeichnung = bsnrBezeichnung;
            }

            if (configuration.TryGetValue(BsnrStrasseKey, out string bsnrStrasse))
            {
                BsnrStrasse = bsnrStrasse;
            }

            if (configuration.TryGetValue(BsnrPostleitzahlKey, out string bsnrPostleitzahl))
            {
                BsnrPostleitzahl = bsnrPostleitzahl;
            }

            if (configuration.TryGetValue(BsnrOrtKey, out string bsnrOrt))
            {
                BsnrOrt = bsnrOrt;
            }

            if (configuration.TryGetValue(LaborKey, out string labor))
            {
                Labor = labor;
            }

            if (configuration.TryGetValue(LabornameKey, out string laborname))
            {
                Laborname = laborname;
            }

            if (configuration.TryGetValue(LaborStrasseKey, out string laborStrasse))
            {
                LaborStrasse = laborStrasse;
            }

            if (configuration.TryGetValue(LaborPostleitzahlKey, out string laborPostleitzahl))
            {
                LaborPostleitzahl = laborPostleitzahl;
            }

            if (configuration.TryGetValue(LaborOrtKey, out string laborOrt))
            {
                LaborOrt = laborOrt;
            }

            if (configuration.TryGetValue(DiagnosisFieldKey, out string diagnosisField))
            {
                DiagnosisField = diagnosisField;
            }

            // Enum.TryParse accepts both the numeric string written by GetConfiguration and a
            // member name.
            if (configuration.TryGetValue(WriteBackFileOptionsKey, out string writeBackFileOption) && Enum.TryParse(writeBackFileOption, out LdtWriteBackFileOptions writeBackFileOptions))
            {
                WriteBackFileOptions = writeBackFileOptions;
            }

            if (configuration.TryGetValue(RequestFieldKey, out value) && Enum.TryParse(value, out RequestFieldFlags requestFieldFlags))
            {
                RequestField = requestFieldFlags;
            }

            // Unlike the settings above, a present but unparsable value is not ignored here; it
            // resets the indication to None.
            if (configuration.TryGetValue(FieldIndication8432Key, out value))
            {
                if (!Enum.TryParse(value, out LdtCollectionTimeType fieldIndication8432))
                {
                    fieldIndication8432 = LdtCollectionTimeType.None;
                }

                FieldIndication8432 = fieldIndication8432;
            }

            if (configuration.TryGetValue(FieldIndication8433Key, out value))
            {
                if (!Enum.TryParse(value, out LdtCollectionTimeType fieldIndication8433))
                {
                    fieldIndication8433 = LdtCollectionTimeType.None;
                }

                FieldIndication8433 = fieldIndication8433;
            }

            // For 9103 an unparsable value falls back to the current date in yyyyMMdd form rather
            // than to None.
            if (configuration.TryGetValue(FieldIndication9103Key, out value))
            {
                if (!Enum.TryParse(value, out LdtCollectionTimeType fieldIndication9103))
                {
                    fieldIndication9103 = LdtCollectionTimeType.CurrentDate_yyyyMMdd;
                }

                FieldIndication9103 = fieldIndication9103;
            }

            // Cleared before parsing, so a static field whose key is absent from the dictionary is
            // dropped.
            StaticFields.Clear();

            try
            {
                // Sorting by key length before key text restores numeric order, e.g. StaticLine_2
                // (12 characters) comes before StaticLine_10 (13), where a plain string sort would
                // put StaticLine_10 first. ToArray runs before AddRange, so one bad JSON value
                // leaves the list empty for the fallback below.
                var newStaticFields = configuration
                    .Where(entry => entry.Key.StartsWith(StaticLineKeyPrefix))
                    .OrderBy(entry => entry.Key.Length)
                    .ThenBy(entry => entry.Key)
                    .Select(entry => JsonConvert
                        .DeserializeObject<StaticField>(entry.Value))
                    .ToArray();

                this.StaticFields.AddRange(newStaticFields);
            }
            catch (JsonException)
            {
                // Older CONNECT versions stored the static field configuration as a separated string, not JSON.
                // Convert this to a generic static data

                var oldStringFormat = configuration
                    .Where(entry => entry.Key.StartsWith(StaticLineKeyPrefix))
                    .OrderBy(entry => entry.Key.Length)
                    .ThenBy(entry => entry.Key)
                    .Select(entry => entry.Value)
                    .Select(entry => LdtLine.TryCreateFromRaw(entry))
                    .Where(ldtLine => ldtLine != null)
                    .ToArray();

                // Every static entry is reparsed as a raw line; each line that parses becomes a
                // footer static field with its field and value, and lines TryCreateFromRaw rejects
                // are dropped.
                this.StaticFields.AddRange(oldStringFormat
                    .Select(ldtLine => new StaticField(ldtLine.Field, LdtFieldPosition.Footer, ldtLine.Value))
                );
            }

            // Same ordering as the static fields; if any value isn't valid JSON, no source fields
            // are loaded and the list stays empty.
            SourceExportFields.Clear();

            try
            {
                var newStaticFields = configuration
                    .Where(entry => entry.Key.StartsWith(SourceExportFieldKeyPrefix))
                    .OrderBy(entry => entry.Key.Length)
                    .ThenBy(entry => entry.Key)
                    .Select(entry => JsonConvert
                        .DeserializeObject<SourceExportField>(entry.Value))
                    .ToArray();

                this.SourceExportFields.AddRange(newStaticFields);
            }
            catch (JsonException)
            {
                // Older CONNECT 8218 plugin versions do not support the source document export
            }

            // Read by member name or number; a missing or unparsable value keeps the current
            // handling, Suffix by default.
            if (configuration.TryGetValue(SettlementTypeExtensionHandlingKey, out string SettlementTypeExtensionHandlingStr)
                && Enum.TryParse(SettlementTypeExtensionHandlingStr, out SettlementTypeExtensionType settlementTypeExtensionHandling))
            {
                SettlementTypeExtensionHandling = settlementTypeExtensionHandling;
            }
            // Every enum member gets an empty entry first, so types without a stored key still
            // appear, with empty text.
            SettlementTypeInformation.Clear();
            foreach (SettlementType settlementType in Enum.GetValues(typeof(SettlementType)))
            {
                SettlementTypeInformation.Add(settlementType, string.Empty);
            }

            // The prefix match ignores case, but the rest of the key is parsed with
            // Enum.TryParse's default case-sensitive matching.
            var settlementTypeExtensions = configuration.Where(entry => entry.Key.StartsWith(SettlementTypeExtensionTypeKeyPrefix, StringComparison.OrdinalIgnoreCase));
            foreach (var entry in settlementTypeExtensions)
            {
                var settlementTypeString = entry.Key.Substring(SettlementTypeExtensionTypeKeyPrefix.Length);

                // An empty suffix is skipped. A numeric suffix that names no member still parses,
                // e.g. SettlementTypeExtensionType_99 yields the value 99, which is not among the
                // prefilled keys and goes through the Add branch.
                if (settlementTypeString.Length > 0 && Enum.TryParse(settlementTypeString, out SettlementType settlementType))
                {
                    if (SettlementTypeInformation.ContainsKey(settlementType))
                    {
                        SettlementTypeInformation[settlementType] = entry.Value;
                    }
                    else
                    {
                        SettlementTypeInformation.Add(settlementType, entry.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the invoker, so HandleTransformData needs another Start before it can report a
        /// file.
        /// </summary>
        public void Shutdown()
        {
            IsRunning = false;
            PluginInvoker = null;
        }

        public void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;
            IsRunning = true;
        }
    }
}
