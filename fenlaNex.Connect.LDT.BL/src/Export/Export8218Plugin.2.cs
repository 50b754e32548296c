/*
 * Exports transformed data as LDT 8218 files. The plugin keeps its settings in properties and
 * converts them to and from a flat string dictionary. On each export it copies them into a new
 * Ldt8218Writer, which writes one file. SetConfiguration and GetConfiguration are paired: scalar
 * settings use fixed keys, while static lines, source export fields and settlement-type texts each
 * use a key prefix followed by an index or enum member name. HandleTransformData checks and
 * creates the output folder, picks a file name, has the writer save the data, then reports the
 * file through the invoker handed to Start, so Start must run before any export.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Common;
using fenlaNex.Connect.LDT.BL.Processing;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.LDT.BL.Export
{
    [global::fenlaNex.Connect.Core.Component("ldt_8218_export")]
    public abstract class Export8218Plugin : ExportBase, IExportPlugin, IPluginCommon, IDisposable
    {
        #region Configuration Keys

        /// <summary>
        /// These strings are the dictionary keys written by GetConfiguration and read by
        /// SetConfiguration, so renaming one makes stored values under the old key be ignored.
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
        /// Each static field is stored under this prefix plus its zero-based list index, for
        /// example "StaticLine_0" and "StaticLine_1", with the field as JSON as the value.
        /// </summary>
        public const string StaticLineKeyPrefix = "StaticLine_";
        /// <summary>
        /// Same scheme as the static lines: "SourceField_0", "SourceField_1" and so on, each
        /// holding one SourceExportField serialized as JSON.
        /// </summary>
        public const string SourceExportFieldKeyPrefix = "SourceField_";

        public const string SettlementTypeExtensionHandlingKey = "SettlementTypeExtensionHandling";
        /// <summary>
        /// The key suffix is a SettlementType member name, and the value is that type's trimmed
        /// text.
        /// </summary>
        public const string SettlementTypeExtensionTypeKeyPrefix = "SettlementTypeExtensionType_";
        
        public const string OutputFolderKey = "OutputFolder";
        public const string OutputFileNameKey = "OutputFileName";
        public const string CharacterSetKey = "CharacterSet";
        public const string WriteBackFileOptionsKey = "WriteBackFileOptions";

        #endregion


        /// <summary>
        /// Subclasses must supply ShowConfigureDialog; all other behaviour lives here.
        /// </summary>
        protected Export8218Plugin()
        {
        }


        #region ConfigurationProperties

        /// <summary>
        /// A blank folder makes HandleTransformData throw; environment variables such as %TEMP% are
        /// expanded before use.
        /// </summary>
        public string OutputFolder { get; protected set; } = "";
        /// <summary>
        /// When blank, file names come from the writer's GetValidFilename; otherwise this is a
        /// pattern expanded with the first exported item.
        /// </summary>
        public string OutputFileName { get; protected set; } = "";

        /// <summary>
        /// Persisted as the enum's integer value, so the member order of LdtCharacterSet is part of
        /// the stored format.
        /// </summary>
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
        /// Passed to the writer as its diagnosis field identifier; unlike the other strings,
        /// GetConfiguration writes it without replacing null with "".
        /// </summary>
        public string DiagnosisField { get; protected set; } = "4207";

        public LdtWriteBackFileOptions WriteBackFileOptions { get; protected set; } = LdtWriteBackFileOptions.PerOrder;

        /// <summary>
        /// Ausgabe der Requestfelder.
        /// </summary>
        public RequestFieldFlags RequestField { get; set; } = RequestFieldFlags.FK8410_8411;

        /// <summary>
        /// Both default to None, the zero member, when never configured.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8432 { get; protected set; }
        public LdtCollectionTimeType FieldIndication8433 { get; protected set; }
        /// <summary>
        /// Also the fallback SetConfiguration uses when the stored value does not parse.
        /// </summary>
        public LdtCollectionTimeType FieldIndication9103 { get; protected set; } = LdtCollectionTimeType.CurrentDate_yyyyMMdd;

        /// <summary>
        /// Replaced as a whole by SetConfiguration and copied item by item into each new writer.
        /// </summary>
        public List<StaticField> StaticFields { get; } = new List<StaticField>();

        public List<SourceExportField> SourceExportFields { get; } = new List<SourceExportField>();

        public SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; } = SettlementTypeExtensionType.Suffix;
        /// <summary>
        /// After SetConfiguration this holds one entry per SettlementType member, with an empty
        /// string where nothing was configured.
        /// </summary>
        public IDictionary<fenlaNex.Core.Common.Request.SettlementType, string> SettlementTypeInformation { get; } = new Dictionary<fenlaNex.Core.Common.Request.SettlementType, string>();

        #endregion

        #region IPluginCommon

        public string Vendor => "Example Software Solutions GmbH";
        public string Name => "LDT 8218";
        /// <summary>
        /// Set only by Start and Shutdown.
        /// </summary>
        public bool IsRunning { get; private set; }
        public PluginCapabilityMask Capabilities => PluginCapabilityMask.HandleTransformData;

        #endregion

        /// <summary>
        /// Null until Start and again after Shutdown; HandleTransformData calls it after writing
        /// each file.
        /// </summary>
        private IPluginInvoker PluginInvoker { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Null strings become "". All enums except SettlementTypeExtensionHandling are stored as
        /// integers; that one is stored as its member name. List entries are appended after the
        /// fixed keys with indexed prefixes.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            // ToDictionary would throw on a duplicate key, but indexed keys are unique and their
            // prefixes differ from every fixed key.
            IDictionary<string, string> config = new Dictionary<string, string>
            {
                [OutputFolderKey] = OutputFolder ?? "",
                [OutputFileNameKey] = OutputFileName ?? "",
                [CharacterSetKey] = ((int)CharacterSet).ToString(),

                [KbvPruefnummerKey] = KbvPruefnummer ?? "",
                [LanrKey] = Lanr ?? "",
                [ArztnameKey] = Arztname ?? "",
                [ArztnummerKey] = Arztnummer ?? "",

                [DiagnosisFieldKey] = DiagnosisField,

                [BsnrKey] = Bsnr ?? "",
                [BsnrBezeichnungKey] = BsnrBezeichnung ?? "",
                [BsnrStrasseKey] = BsnrStrasse ?? "",
                [BsnrPostleitzahlKey] = BsnrPostleitzahl ?? "",
                [BsnrOrtKey] = BsnrOrt ?? "",

                [LaborKey] = Labor ?? "",
                [LabornameKey] = Laborname ?? "",
                [LaborStrasseKey] = LaborStrasse ?? "",
                [LaborPostleitzahlKey] = LaborPostleitzahl ?? "",
                [LaborOrtKey] = LaborOrt ?? "",

                [WriteBackFileOptionsKey] = ((int)WriteBackFileOptions).ToString(),

                [RequestFieldKey] = ((int)RequestField).ToString(),

                [FieldIndication8432Key] = ((int)FieldIndication8432).ToString(),
                [FieldIndication8433Key] = ((int)FieldIndication8433).ToString(),
                [FieldIndication9103Key] = ((int)FieldIndication9103).ToString(),

                [SettlementTypeExtensionHandlingKey] = SettlementTypeExtensionHandling.ToString()
            }.Concat(StaticFields.Select((@field, index) => new KeyValuePair<string, string>(string.Format("{0}{1}", StaticLineKeyPrefix, index), JsonConvert.SerializeObject(@field))))
            .Concat(SourceExportFields.Select((@field, index) => new KeyValuePair<string, string>(string.Format("{0}{1}", SourceExportFieldKeyPrefix, index), JsonConvert.SerializeObject(@field))))
            .ToDictionary(x => x.Key, x => x.Value);

            // Blank texts are skipped, so a round trip stores only configured settlement types.
            // Values are trimmed, so " ABC " is saved as "ABC".
            foreach (KeyValuePair<fenlaNex.Core.Common.Request.SettlementType, string> info in SettlementTypeInformation.Where(info => !string.IsNullOrWhiteSpace(info.Value)))
            {
                config.Add(SettlementTypeExtensionTypeKeyPrefix + info.Key.ToString(), info.Value.Trim());
            }

            return config;
        }

        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Implemented by the concrete plugin, which supplies the settings UI.
        /// </summary>
        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Builds one file per call from all items in data.
        /// </summary>
        public void HandleTransformData(params TransformData[] data)
        {
            // A whitespace-only folder counts as missing, just like an empty one.
            string folder = string.IsNullOrWhiteSpace(OutputFolder) ? null : Environment.ExpandEnvironmentVariables(OutputFolder);

            if (folder == null)
            {
                throw new ExportPluginMisconfiguredException("Der Ausgabeordner wurde nicht angegeben!");
            }

            // Only an IOException from creating the folder is wrapped in ExportPluginException;
            // other exceptions propagate unchanged.
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (IOException ex)
                {
                    throw new ExportPluginException($"Der Ausgabeordner {folder} konnte nicht angelegt werden.", ex);
                }
            }

            // A new writer per call, so settings changed by SetConfiguration take effect on the
            // next export.
            Ldt8218Writer ldt = new Ldt8218Writer
            {
                Arztname = Arztname,
                Arztnummer = Arztnummer,
                Bsnr = Bsnr,
                BsnrBezeichnung = BsnrBezeichnung,
                BsnrOrt = BsnrOrt,
                BsnrPostleitzahl = BsnrPostleitzahl,
                BsnrStrasse = BsnrStrasse,
                KbvPruefnummer = KbvPruefnummer,
                Labor = Labor,
                Laborname = Laborname,
                LaborOrt = LaborOrt,
                LaborPostleitzahl = LaborPostleitzahl,
                LaborStrasse = LaborStrasse,
                Lanr = Lanr,
                CharacterSet = CharacterSet,
                WriteBackFileOptions = WriteBackFileOptions,

                RequestFields = RequestField,

                FieldIndication8432 = FieldIndication8432,
                FieldIndication8433 = FieldIndication8433,
                FieldIndication9103 = FieldIndication9103,
                SettlementTypeExtensionHandling = SettlementTypeExtensionHandling,
                SettlementTypeInformation = SettlementTypeInformation
            };

            // The writer's diagnosis identifier comes from configuration, with a default of 4207.
            ldt.FieldIdentificators.Diagnosis = DiagnosisField;
            ldt.FieldIdentificators.TestStatus = null;

            // Clearing first replaces any fields the writer starts with instead of adding to them.
            ldt.StaticFields.Clear();
            foreach (StaticField field in StaticFields)
            {
                ldt.StaticFields.Add(field);
            }

            // An array copy, so later changes to SourceExportFields do not reach this writer.
            ldt.SourceFieldsToExport = SourceExportFields.ToArray();

            string filename;
            // With an automatic name, candidates 0, 1, 2 … are tried until the path does not
            // exist. For example, if candidates 0 and 1 exist, candidate 2 is used. With
            // SingleFile, the loop stops after candidate 0 even if that file exists.
            if (string.IsNullOrWhiteSpace(OutputFileName))
            {
                int count = 0;
                do
                {
                    string fname = ldt.GetValidFilename(count++);
                    filename = System.IO.Path.Combine(folder, fname);
                }
                while (System.IO.File.Exists(filename) && WriteBackFileOptions != LdtWriteBackFileOptions.SingleFile);
            }
            else
            {
                // data must contain at least one item, because First() throws
                // InvalidOperationException on an empty array. Here the name is not checked
                // against existing files.
                string fname = GenerateExportFileNameFromPattern(OutputFileName, data.First());
                filename = System.IO.Path.Combine(folder, fname);
            }

            // The bytes the writer returns are passed on together with the path and plugin name.
            byte[] rawData = ldt.SaveToFile(filename, data);

            PluginInvoker.NotifyOnOutputFileGenerated(data, filename, rawData, Name);
        }

        /// <summary>
        /// A missing key keeps the current value. For CharacterSet, WriteBackFileOptions and
        /// RequestField, an unparsable value is also ignored. The three field indications instead
        /// reset to a fallback. Static fields, source fields and settlement texts are always
        /// cleared and rebuilt, even when no matching keys exist.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            string tempValue;
            if (configuration.TryGetValue(OutputFolderKey, out tempValue))
            {
                OutputFolder = tempValue;
            }
            if (configuration.TryGetValue(OutputFileNameKey, out tempValue))
            {
                OutputFileName = tempValue;
            }
            SettlementTypeExtensionType settlementTypeExtensionType;

            if (configuration.TryGetValue(CharacterSetKey, out tempValue))
            {
                int numCharacterset;
                // Expects the integer form written by GetConfiguration, for example "2" for
                // Iso8859_1.
                if (int.TryParse(tempValue, out numCharacterset))
                {
                    CharacterSet = (LdtCharacterSet)numCharacterset;
                }
            }

            if (configuration.TryGetValue(KbvPruefnummerKey, out tempValue))
            {
                KbvPruefnummer = tempValue;
            }
            if (configuration.TryGetValue(LanrKey, out tempValue))
            {
                Lanr = tempValue;
            }
            if (configuration.TryGetValue(ArztnameKey, out tempValue))
            {
                Arztname = tempValue;
            }
            if (configuration.TryGetValue(ArztnummerKey, out tempValue))
            {
                Arztnummer = tempValue;
            }

            if (configuration.TryGetValue(BsnrKey, out tempValue))
            {
                Bsnr = tempValue;
            }
            if (configuration.TryGetValue(BsnrBezeichnungKey, out tempValue))
            {
                BsnrBezeichnung = tempValue;
            }
            if (configuration.TryGetValue(BsnrStrasseKey, out tempValue))
            {
                BsnrStrasse = tempValue;
            }
            if (configuration.TryGetValue(BsnrPostleitzahlKey, out tempValue))
            {
                BsnrPostleitzahl = tempValue;
            }
            if (configuration.TryGetValue(BsnrOrtKey, out tempValue))
            {
                BsnrOrt = tempValue;
            }

            if (configuration.TryGetValue(LaborKey, out tempValue))
            {
                Labor = tempValue;
            }
            if (configuration.TryGetValue(LabornameKey, out tempValue))
            {
                Laborname = tempValue;
            }
            if (configuration.TryGetValue(LaborStrasseKey, out tempValue))
            {
                LaborStrasse = tempValue;
            }
            if (configuration.TryGetValue(LaborPostleitzahlKey, out tempValue))
            {
                LaborPostleitzahl = tempValue;
            }
            if (configuration.TryGetValue(LaborOrtKey, out tempValue))
            {
                LaborOrt = tempValue;
            }

            if (configuration.TryGetValue(DiagnosisFieldKey, out tempValue))
            {
                DiagnosisField = tempValue;
            }

            if (configuration.TryGetValue(WriteBackFileOptionsKey, out tempValue))
            {
                LdtWriteBackFileOptions result;
                // Enum.TryParse accepts both the numeric strings GetConfiguration writes and
                // member names.
                if (Enum.TryParse(tempValue, out result))
                {
                    WriteBackFileOptions = result;
                }
            }

            if (configuration.TryGetValue(RequestFieldKey, out tempValue))
            {
                RequestFieldFlags result;
                if (Enum.TryParse(tempValue, out result))
                {
                    RequestField = result;
                }
            }

            // Collection Date and Time
            if (configuration.TryGetValue(FieldIndication8432Key, out tempValue))
            {
                // Unlike a missing key, which keeps the current value, a present but unparsable
                // value resets to None.
                FieldIndication8432 = Enum.TryParse(tempValue, out LdtCollectionTimeType result) ? result : LdtCollectionTimeType.None;
            }
            if (configuration.TryGetValue(FieldIndication8433Key, out tempValue))
            {
                FieldIndication8433 = Enum.TryParse(tempValue, out LdtCollectionTimeType result) ? result : LdtCollectionTimeType.None;
            }
            // Date and Time of Writing the Report
            if (configuration.TryGetValue(FieldIndication9103Key, out tempValue))
            {
                // The fallback here is CurrentDate_yyyyMMdd, matching the property default.
                FieldIndication9103 = Enum.TryParse(tempValue, out LdtCollectionTimeType result) ? result : LdtCollectionTimeType.CurrentDate_yyyyMMdd;
            }

            // All entries are first read as JSON StaticFields. If any entry fails to parse, the
            // whole set is read again as raw LDT lines.
            StaticFields.Clear();
            try
            {
                // Keys are ordered by length first and then as strings, so the index digits keep
                // their numeric order.
                StaticField[] statics = configuration
                            .Where(entry => entry.Key.StartsWith(StaticLineKeyPrefix))
                            .OrderBy(entry => entry.Key.Length).ThenBy(entry => entry.Key)
                            .Select(entry => JsonConvert.DeserializeObject<StaticField>(entry.Value)).ToArray();
                StaticFields.AddRange(statics);
            }
            catch (JsonException)
            {
                // In the raw form, entries that LdtLine.TryCreateFromRaw rejects are dropped. Each
                // remaining line becomes a static field placed in the Footer.
                LdtLine[] statics = configuration
                            .Where(entry => entry.Key.StartsWith(StaticLineKeyPrefix))
                            .OrderBy(entry => entry.Key.Length).ThenBy(entry => entry.Key)
                            .Select(entry => entry.Value)
                            .Select(entry => LdtLine.TryCreateFromRaw(entry))
                            .Where(ldtLine => ldtLine != null)
                            .ToArray();
                StaticFields.AddRange(statics.Select(ldtLine => new StaticField(ldtLine.Field, LdtFieldPosition.Footer, ldtLine.Value)));
            }

            // If any entry is not valid JSON, the exception occurs before AddRange, so the list
            // stays empty.
            SourceExportFields.Clear();
            try
            {
                SourceExportField[] sfields = configuration
                            .Where(entry => entry.Key.StartsWith(SourceExportFieldKeyPrefix))
                            .OrderBy(entry => entry.Key.Length).ThenBy(entry => entry.Key)
                            .Select(entry => JsonConvert.DeserializeObject<SourceExportField>(entry.Value)).ToArray();
                SourceExportFields.AddRange(sfields);
            }
            catch (JsonException)
            {
            }

            // Read by member name, matching how GetConfiguration writes it; a missing or unknown
            // value keeps the current setting.
            if (configuration.TryGetValue(SettlementTypeExtensionHandlingKey, out tempValue)
                && Enum.TryParse(tempValue, out settlementTypeExtensionType))
            {
                SettlementTypeExtensionHandling = settlementTypeExtensionType;
            }

            // Pre-filling every member with "" ensures each SettlementType has a key before
            // configured texts overwrite it.
            SettlementTypeInformation.Clear();
            foreach (fenlaNex.Core.Common.Request.SettlementType item in Enum.GetValues(typeof(fenlaNex.Core.Common.Request.SettlementType)))
            {
                SettlementTypeInformation.Add(item, string.Empty);
            }
            // The prefix match ignores case, but the suffix is parsed with a case-sensitive
            // Enum.TryParse.
            IEnumerable<KeyValuePair<string, string>> settlementTypeData = configuration.Where(entry => entry.Key.StartsWith(SettlementTypeExtensionTypeKeyPrefix, StringComparison.OrdinalIgnoreCase));
            foreach (KeyValuePair<string, string> item in settlementTypeData)
            {
                // A key consisting of the prefix alone gives an empty suffix and is skipped. A
                // numeric suffix such as "1" also parses as that enum value.
                string settlementType = item.Key.Substring(SettlementTypeExtensionTypeKeyPrefix.Length);
                if (settlementType.Length > 0 && Enum.TryParse(settlementType, out fenlaNex.Core.Common.Request.SettlementType result))
                {
                    // Member values were pre-filled above. The Add branch is reached for a parsed
                    // number that is not a defined member.
                    if (SettlementTypeInformation.ContainsKey(result))
                    {
                        SettlementTypeInformation[result] = item.Value;
                    }
                    else
                    {
                        SettlementTypeInformation.Add(result, item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// After this, the plugin must be started again before exporting, because notification
        /// needs the invoker.
        /// </summary>
        public void Shutdown()
        {
            IsRunning = false;
            PluginInvoker = null;
        }

        /// <summary>
        /// Stores the invoker that HandleTransformData uses to report each file it writes.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;
            IsRunning = true;
        }
    }
}
