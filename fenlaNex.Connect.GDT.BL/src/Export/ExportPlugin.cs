/*
 * Exports transform results as GDT files and reads them back while they wait in the export folder.
 * The settings live in public properties. SetConfiguration fills them from a string dictionary,
 * and GetConfiguration writes them to one with the same keys. HandleTransformData groups the
 * records per file, picks an encoding, builds a GdtWriter from the current settings via
 * CreateGdtWriter, names the file from the ExportFileName placeholders, and notifies the invoker
 * set by Start. GetParsedGdtFiles uses the same folder, name pattern, prefix and field settings to
 * recover patients, order numbers and requests from files still present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Export.Configuration;
using fenlaNex.Connect.GDT.BL.Export.Overview;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.GDT.BL.Export
{
    /// <summary>
    /// Writes results as GDT files (GdtWriter) into the export folder. Subclasses supply the
    /// configuration dialog and may add menu items.
    /// </summary>
    public abstract class ExportPlugin : IExportPlugin
    {
        /// <summary>
        /// Keys of the stored configuration, shared by SetConfiguration and GetConfiguration.
        /// Renaming one means values saved under the old key are ignored on the next load.
        /// </summary>
        private const string ExportFilePathKey = "ExportFilePath";
        private const string ExportFileNameKey = "ExportFileName";
        private const string SenderIdKey = "SenderId";
        private const string ReceiverIdKey = "ReceiverId";
        private const string DeviceOrProcessSpecificFieldKey = "DeviceOrProcessSpecificField";
        private const string OutputEncodingKey = "OutputEncoding";
        private const string RequestExportTypeKey = "RequestExportType";
        private const string CommentFieldKey = "CommentField";
        private const string WriteBackFileOptionKey = "WriteBackFileOption";
        private const string DiagnosisFieldKey = "DiagnosisField";
        private const string OrderNoFieldKey = "OrderNoField";
        private const string ExclusionNumberFieldKey = "ExclusionNumberField";
        private const string RequestFieldKey = "RequestField";
        private const string FindingFieldKey = "FindingField";
        private const string FieldIndication6200Key = "FieldIndication6200";
        private const string FieldIndication6201Key = "FieldIndication6201";
        private const string FieldIndication8432Key = "FieldIndication8432";
        private const string FieldIndication8439Key = "FieldIndication8439";
        private const string FieldIndication6335Key = "FieldIndication6335";
        private const string FreeCategoryNameKey = "FreeCategoryName";
        private const string UnhandledGdtFieldsToIgnoreKey = "UnhandledGdtFieldsToIgnore";
        private const string OutputUnhandledFieldsFromImportKey = "OutputUnhandledFieldsFromImport";
        private const string RecordTypeKey = "RecordType";
        private const string OrderNoPrefixTextKey = "OrderNoPrefixText";
        private const string UseLdtGenderValuesKey = "UseLdtGenderValues";
        private const string StaticLinesKey = "StaticLines";
        private const string TypeOfResultToRecordTypeMappingKey = "TypeOfResultToRecordTypeMapping";
        private const string AdditionalOutputFieldForLdtRecordTypeKey = "AdditionalOutputFieldForLdtRecordType";
        private const string SettlementTypeExtensionHandlingKey = "SettlementTypeExtensionHandling";
        private const string SettlementTypeInformationKey = "SettlementTypeInformation";

        /// <summary>
        /// Placeholders of the export file name, e.g. "{nachname}_{nr}.gdt"; {nr} gives a new
        /// random number on each call.
        /// </summary>
        private const string FileNamePattern = @"{[^}]+}";
        /// <summary>
        /// Shared generator behind the {nr} placeholder. Each file name containing {nr} draws a new
        /// Random.Next() value, which is a non-negative int.
        /// </summary>
        private static readonly Random random = new Random();
        /// <summary>
        /// Keys are lower case and lookups lower-case the matched text, so {Nachname} and
        /// {NACHNAME} both work. A null result, for example from a missing patient, becomes an
        /// empty string in GenerateExportFileName.
        /// </summary>
        private static readonly Dictionary<string, Func<TransformData, object>> FileNamePatternMapping = new Dictionary<string, Func<TransformData, object>>
        {
            { "{vorname}", x => x.Patient?.Firstname },
            { "{nachname}", x => x.Patient?.Lastname },
            { "{geb}", x => x.Patient?.DateOfBirth?.ToString("ddMMyyyy") },
            { "{id}", x => x.Patient?.ExternalId },
            { "{nr}", x => random.Next() },
        };

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// By default there are no extra menu entries; subclasses override this to add some.
        /// </summary>
        public virtual IEnumerable<PluginMenuItem> GetMenuItems()
        {
            return new PluginMenuItem[0];
        }

        /// <summary>
        /// Set by Start and cleared by Shutdown. It is null outside that window, which the ?. calls
        /// in HandleTransformData and CreateGdtWriter allow for.
        /// </summary>
        protected IPluginInvoker PluginInvoker { get; private set; }

        /// <summary>
        /// CompanyName from the version info of the assembly that holds this class; it is passed to
        /// each writer as SoftwareCreator.
        /// </summary>
        public string Vendor => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).CompanyName;

        public string Name => "GDT";

        public bool IsRunning { get; private set; }

        public PluginCapabilityMask Capabilities => PluginCapabilityMask.OutputDataProducer | PluginCapabilityMask.WritesFile | PluginCapabilityMask.CustomMenuItems;

        #region Settings

        /// <summary>
        /// Text added to the order number per settlement type; edited in place by the dialog.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; } = Enum.GetValues(typeof(SettlementType)).Cast<SettlementType>()
            .Where(x => x != SettlementType.Unknown).ToDictionary(x => x, x => "");

        public string ExportFilePath { get; set; } = "";
        public string ExportFileName { get; set; } = "";
        public string SenderId { get; set; } = "";
        public string ReceiverId { get; set; } = "";
        public string DeviceOrProcessSpecificField { get; set; } = "";

        /// <summary>
        /// Null writes in the encoding the order was imported with, else code page 437.
        /// </summary>
        public Encoding OutputEncoding { get; set; }
        public GdtRequestExportType RequestExportType { get; set; } = GdtRequestExportType.Ident;
        public string CommentField { get; set; } = "";
        public GdtWriteBackFileOptions WriteBackFileOption { get; set; } = GdtWriteBackFileOptions.PerOrder;
        /// <summary>
        /// The order-number and request fields set here are also the ones GetParsedGdtFiles
        /// searches. Changing them after files were written means entries in those files go
        /// unrecognised.
        /// </summary>
        public string DiagnosisField { get; set; } = GdtFieldIdentificators.DefaultDiagnosis;
        public string OrderNoField { get; set; } = GdtFieldIdentificators.DefaultOrderNumber;
        public string ExclusionNumberField { get; set; } = GdtFieldIdentificators.DefaultExclusionNumber;
        public string RequestField { get; set; } = GdtFieldIdentificators.DefaultRequest;
        public string FindingField { get; set; } = GdtFieldIdentificators.DefaultFinding;
        public GdtCollectionTimeType FieldIndication6200 { get; set; }
        public GdtCollectionTimeType FieldIndication6201 { get; set; }
        public GdtCollectionTimeType FieldIndication8432 { get; set; }
        public GdtCollectionTimeType FieldIndication8439 { get; set; }
        public GdtCollectionTimeType FieldIndication6335 { get; set; }
        public string FreeCategoryName { get; set; } = "";
        public string[] UnhandledGdtFieldsToIgnore { get; set; } = new string[0];
        public bool OutputUnhandledFieldsFromImport { get; set; }
        public string RecordType { get; set; } = GdtWriter.DefaultRecordType;
        public string OrderNoPrefixText { get; set; } = GdtWriter.DefaultOrderNoPrefixText;
        public bool UseLdtGenderValues { get; set; }
        /// <summary>
        /// Get-only. SetConfiguration replaces its contents, and every line is added to each writer
        /// that CreateGdtWriter builds.
        /// </summary>
        public List<GdtLine> StaticLines { get; } = new List<GdtLine>();

        /// <summary>
        /// LDT record type (e.g. 8202) written into AdditionalOutputFieldForLdtRecordType for the
        /// result type of an order.
        /// </summary>
        public Dictionary<TypeOfResult, string> TypeOfResultToRecordTypeMapping { get; } = new Dictionary<TypeOfResult, string>();
        /// <summary>
        /// An empty or whitespace value turns the extra LDT record type line off.
        /// </summary>
        public string AdditionalOutputFieldForLdtRecordType { get; set; } = "";
        public SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; } = SettlementTypeExtensionType.Prefix;

        #endregion

        /// <summary>
        /// Missing keys and unparseable values keep the current setting.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            string value;
            if (configuration.TryGetValue(ExportFilePathKey, out value)) ExportFilePath = value;
            if (configuration.TryGetValue(ExportFileNameKey, out value)) ExportFileName = value;
            if (configuration.TryGetValue(SenderIdKey, out value)) SenderId = value;
            if (configuration.TryGetValue(ReceiverIdKey, out value)) ReceiverId = value;
            if (configuration.TryGetValue(DeviceOrProcessSpecificFieldKey, out value)) DeviceOrProcessSpecificField = value;
            // Unlike the other settings, a present key whose value is not a number resets
            // OutputEncoding to null. That includes the null that GetConfiguration writes for
            // automatic. A number that is no known code page makes Encoding.GetEncoding throw.
            if (configuration.TryGetValue(OutputEncodingKey, out value)) OutputEncoding = int.TryParse(value, out int codePage) ? Encoding.GetEncoding(codePage) : null;
            if (configuration.TryGetValue(RequestExportTypeKey, out value) && Enum.TryParse(value, out GdtRequestExportType requestExportType)) RequestExportType = requestExportType;
            if (configuration.TryGetValue(CommentFieldKey, out value)) CommentField = value;
            if (configuration.TryGetValue(WriteBackFileOptionKey, out value) && Enum.TryParse(value, out GdtWriteBackFileOptions writeBackFileOption)) WriteBackFileOption = writeBackFileOption;
            if (configuration.TryGetValue(DiagnosisFieldKey, out value)) DiagnosisField = value;
            if (configuration.TryGetValue(OrderNoFieldKey, out value)) OrderNoField = value;
            if (configuration.TryGetValue(ExclusionNumberFieldKey, out value)) ExclusionNumberField = value;
            if (configuration.TryGetValue(RequestFieldKey, out value)) RequestField = value;
            if (configuration.TryGetValue(FindingFieldKey, out value)) FindingField = value;
            FieldIndication6200 = GetCollectionTimeType(configuration, FieldIndication6200Key, FieldIndication6200);
            FieldIndication6201 = GetCollectionTimeType(configuration, FieldIndication6201Key, FieldIndication6201);
            FieldIndication8432 = GetCollectionTimeType(configuration, FieldIndication8432Key, FieldIndication8432);
            FieldIndication8439 = GetCollectionTimeType(configuration, FieldIndication8439Key, FieldIndication8439);
            FieldIndication6335 = GetCollectionTimeType(configuration, FieldIndication6335Key, FieldIndication6335);
            if (configuration.TryGetValue(FreeCategoryNameKey, out value)) FreeCategoryName = value;
            // Split on commas, with empty entries dropped but nothing trimmed. "A,,B" gives A and
            // B, while "A, B" keeps " B" with its leading space.
            if (configuration.TryGetValue(UnhandledGdtFieldsToIgnoreKey, out value)) UnhandledGdtFieldsToIgnore = (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (configuration.TryGetValue(OutputUnhandledFieldsFromImportKey, out value) && bool.TryParse(value, out bool outputUnhandled)) OutputUnhandledFieldsFromImport = outputUnhandled;
            if (configuration.TryGetValue(RecordTypeKey, out value)) RecordType = value;
            if (configuration.TryGetValue(OrderNoPrefixTextKey, out value)) OrderNoPrefixText = value;
            if (configuration.TryGetValue(UseLdtGenderValuesKey, out value) && bool.TryParse(value, out bool useLdtGender)) UseLdtGenderValues = useLdtGender;
            if (configuration.TryGetValue(StaticLinesKey, out value))
            {
                // The static lines are replaced only when the key is present. Each stored line
                // becomes a GdtLine flagged as settable via the configuration dialog.
                StaticLines.Clear();
                StaticLines.AddRange(SplitPairs(value).Select(x => new GdtLine(x.Key, x.Value, GdtLineSpecialMeaningType.InternalFieldWhichCanBeSetViaConfigurationDialog)));
            }
            if (configuration.TryGetValue(TypeOfResultToRecordTypeMappingKey, out value))
            {
                // The mapping is rebuilt from scratch, and pairs whose key is no TypeOfResult are
                // dropped.
                TypeOfResultToRecordTypeMapping.Clear();
                foreach (var pair in SplitPairs(value))
                {
                    if (Enum.TryParse(pair.Key, out TypeOfResult typeOfResult)) TypeOfResultToRecordTypeMapping[typeOfResult] = pair.Value;
                }
            }
            if (configuration.TryGetValue(AdditionalOutputFieldForLdtRecordTypeKey, out value)) AdditionalOutputFieldForLdtRecordType = value;
            if (configuration.TryGetValue(SettlementTypeExtensionHandlingKey, out value) && Enum.TryParse(value, out SettlementTypeExtensionType extensionType)) SettlementTypeExtensionHandling = extensionType;
            if (configuration.TryGetValue(SettlementTypeInformationKey, out value))
            {
                // This dictionary is not cleared. Settlement types missing from the text keep
                // their current text, and only keys that parse as a SettlementType are updated.
                foreach (var pair in SplitPairs(value))
                {
                    if (Enum.TryParse(pair.Key, out SettlementType settlementType)) SettlementTypeInformation[settlementType] = pair.Value;
                }
            }
        }

        /// <summary>
        /// Written with the keys SetConfiguration reads; lists are stored one "key=value" per line.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            // Enums and bools are written with ToString (for example "True"), which the TryParse
            // calls in SetConfiguration read back. OutputEncoding is stored as its code page
            // number, or as null when automatic.
            return new Dictionary<string, string>
            {
                { ExportFilePathKey, ExportFilePath },
                { ExportFileNameKey, ExportFileName },
                { SenderIdKey, SenderId },
                { ReceiverIdKey, ReceiverId },
                { DeviceOrProcessSpecificFieldKey, DeviceOrProcessSpecificField },
                { OutputEncodingKey, OutputEncoding?.CodePage.ToString() },
                { RequestExportTypeKey, RequestExportType.ToString() },
                { CommentFieldKey, CommentField },
                { WriteBackFileOptionKey, WriteBackFileOption.ToString() },
                { DiagnosisFieldKey, DiagnosisField },
                { OrderNoFieldKey, OrderNoField },
                { ExclusionNumberFieldKey, ExclusionNumberField },
                { RequestFieldKey, RequestField },
                { FindingFieldKey, FindingField },
                { FieldIndication6200Key, FieldIndication6200.ToString() },
                { FieldIndication6201Key, FieldIndication6201.ToString() },
                { FieldIndication8432Key, FieldIndication8432.ToString() },
                { FieldIndication8439Key, FieldIndication8439.ToString() },
                { FieldIndication6335Key, FieldIndication6335.ToString() },
                { FreeCategoryNameKey, FreeCategoryName },
                { UnhandledGdtFieldsToIgnoreKey, string.Join(",", UnhandledGdtFieldsToIgnore ?? new string[0]) },
                { OutputUnhandledFieldsFromImportKey, OutputUnhandledFieldsFromImport.ToString() },
                { RecordTypeKey, RecordType },
                { OrderNoPrefixTextKey, OrderNoPrefixText },
                { UseLdtGenderValuesKey, UseLdtGenderValues.ToString() },
                { StaticLinesKey, string.Join("\n", StaticLines.Select(x => x.Field + "=" + x.Value)) },
                { TypeOfResultToRecordTypeMappingKey, string.Join("\n", TypeOfResultToRecordTypeMapping.Select(x => x.Key + "=" + x.Value)) },
                { AdditionalOutputFieldForLdtRecordTypeKey, AdditionalOutputFieldForLdtRecordType },
                { SettlementTypeExtensionHandlingKey, SettlementTypeExtensionHandling.ToString() },
                { SettlementTypeInformationKey, string.Join("\n", SettlementTypeInformation.Select(x => x.Key + "=" + x.Value)) },
            };
        }

        /// <summary>
        /// Must run before HandleTransformData for the output-file notification to be sent and for
        /// the writer's Software value to be set. Without it the notification is skipped and
        /// Software is null.
        /// </summary>
        public void Start(IPluginInvoker invoker)
        {
            PluginInvoker = invoker;
            IsRunning = true;
        }

        public void Shutdown()
        {
            IsRunning = false;
            PluginInvoker = null;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Writes one GDT file per order (PerOrder) or one file for all orders (SingleFile) into the
        /// export folder, named by the ExportFileName pattern of its first order.
        /// </summary>
        public void HandleTransformData(params TransformData[] data)
        {
            // A blank path or a blank file name stops the export before any folder or file is
            // touched.
            var exportPath = string.IsNullOrWhiteSpace(ExportFilePath) ? null : ExportFilePath.ExpandEnvironmentVariables();
            if (exportPath == null || string.IsNullOrWhiteSpace(ExportFileName))
            {
                throw new InvalidOperationException("Das GDT-Export-Verzeichnis oder der Export-Dateiname wurde nicht angegeben.");
            }

            // Creates any missing folders; an existing folder is left as it is.
            Directory.CreateDirectory(exportPath);

            // SingleFile makes one group holding all records; any other option makes a one-record
            // group per record. Three records therefore give one file or three files. No records
            // under a per-record option give no file.
            var fileData = WriteBackFileOption == GdtWriteBackFileOptions.SingleFile ? new[] { data } : data.Select(x => new[] { x }).ToArray();
            foreach (var records in fileData)
            {
                // The encoding is chosen per file: the configured one first. Otherwise it is what
                // GetUsedEncoding finds in that group's attachments, with missing attachment
                // arrays counted as empty. Code page 437 is used when that yields null.
                var encoding = OutputEncoding ?? records.SelectMany(x => x.Attachments ?? new OrderAttachment[0]).GetUsedEncoding() ?? Encoding.GetEncoding(437);
                // The writer is configured from the first record, and the encoding ident comes
                // from GdtEncodingMappingTable. An encoding not in the table gets an empty ident.
                // The same encoding then turns the text into the bytes that are written.
                var content = CreateGdtWriter(records[0]).GenerateGdtContent(encoding, GdtEncoding.GdtEncodingMappingTable.TryGetValue(encoding, out var encodingIdent) ? encodingIdent : "", records);
                // The file name comes from the first record only. File.WriteAllBytes replaces an
                // existing file, so two groups that map to the same name leave only the last one.
                // For example, "{id}.gdt" for two orders of one patient writes a single file.
                var filePath = Path.Combine(exportPath, GenerateExportFileName(ExportFileName, records[0]));
                var fileContent = encoding.GetBytes(content);
                File.WriteAllBytes(filePath, fileContent);
                // The notification gets exactly the bytes written to disk. It is skipped when
                // Start has not set an invoker.
                PluginInvoker?.NotifyOnOutputFileGenerated(records, filePath, fileContent, Name);
            }
        }

        /// <summary>
        /// Builds a fresh writer on each call, so setting changes take effect for the next file.
        /// The static lines are added first, then the optional LDT record type line.
        /// </summary>
        private GdtWriter CreateGdtWriter(TransformData firstRecord)
        {
            var writer = new GdtWriter
            {
                SenderId = SenderId,
                ReceiverId = ReceiverId,
                SoftwareCreator = Vendor,
                Software = PluginInvoker?.ClientName,
                DeviceOrProcessSpecificField = DeviceOrProcessSpecificField,
                RequestExportType = RequestExportType,
                CommentField = CommentField,
                FieldIndication6200 = FieldIndication6200,
                FieldIndication6201 = FieldIndication6201,
                FieldIndication8432 = FieldIndication8432,
                FieldIndication8439 = FieldIndication8439,
                FieldIndication6335 = FieldIndication6335,
                RecordType = RecordType,
                OrderNoPrefixText = OrderNoPrefixText,
                FreeCategoryName = FreeCategoryName,
                UnhandledGdtFieldsToIgnore = UnhandledGdtFieldsToIgnore ?? new string[0],
                OutputUnhandledFieldsFromImport = OutputUnhandledFieldsFromImport,
                UseLdtGenderValues = UseLdtGenderValues,
                SettlementTypeInformation = SettlementTypeInformation,
                SettlementTypeExtensionHandling = SettlementTypeExtensionHandling,
            };
            writer.FieldIdentificators.Diagnosis = DiagnosisField;
            writer.FieldIdentificators.OrderNumber = OrderNoField;
            writer.FieldIdentificators.ExclusionNumber = ExclusionNumberField;
            writer.FieldIdentificators.Request = RequestField;
            writer.FieldIdentificators.Finding = FindingField;

            foreach (var line in StaticLines)
            {
                writer.AdditionalLines.Add(line);
            }

            // Added only when a field is configured, the first record has an order, and the
            // mapping holds that order's TypeOfResult. For example, a mapping to "8202" adds a
            // line with value 8202 in the configured field. In SingleFile mode the other records'
            // result types are not consulted.
            if (!string.IsNullOrWhiteSpace(AdditionalOutputFieldForLdtRecordType) && firstRecord.Order != null
                && TypeOfResultToRecordTypeMapping.TryGetValue(firstRecord.Order.TypeOfResult, out var ldtRecordType))
            {
                writer.AdditionalLines.Add(new GdtLine(AdditionalOutputFieldForLdtRecordType, ldtRecordType));
            }

            return writer;
        }

        /// <summary>
        /// Throws InvalidPatternException for the first placeholder that is not known.
        /// </summary>
        public static void ValidateExportFileNamePattern(string pattern)
        {
            // A placeholder is any pair of braces with at least one character between them, so a
            // bare "{}" stays as text. A null pattern counts as empty and passes. For "{Name}.gdt"
            // the exception gets the match "{Name}" with index 0 and length 6.
            foreach (Match match in Regex.Matches(pattern ?? "", FileNamePattern))
            {
                if (!FileNamePatternMapping.ContainsKey(match.Value.ToLower()))
                {
                    throw new InvalidPatternException(pattern, match.Value, match.Index, match.Length);
                }
            }
        }

        protected static string GenerateExportFileName(string pattern, TransformData data)
        {
            // Validating first turns an unknown placeholder into an InvalidPatternException
            // instead of a KeyNotFoundException from the dictionary lookup below.
            ValidateExportFileNamePattern(pattern);
            var invalidChars = Path.GetInvalidFileNameChars();
            // Only the substituted values are cleaned of invalid file-name characters; the literal
            // text of the pattern is kept. For example, "{nachname}_{nr}.gdt" with last name "A/B"
            // gives "A_B_", then a random number, then ".gdt".
            return Regex.Replace(pattern, FileNamePattern, match =>
                new string(((FileNamePatternMapping[match.Value.ToLower()](data) ?? "").ToString())
                    .Select(c => invalidChars.Contains(c) ? '_' : c).ToArray()));
        }

        /// <summary>
        /// The files in the export folder that match the file name pattern, i.e. the results the
        /// practice software has not picked up yet.
        /// </summary>
        protected string[] GetFilesReadyForImport(string exportDirectory)
        {
            // Each placeholder becomes a wildcard, so "{nachname}_{nr}.gdt" searches for
            // "*_*.gdt". An empty file name matches every file.
            var searchPattern = string.IsNullOrWhiteSpace(ExportFileName) ? "*" : Regex.Replace(ExportFileName, FileNamePattern, "*");
            return Directory.GetFiles(exportDirectory, searchPattern);
        }

        /// <summary>
        /// Reads patient and order numbers with their requests from each file not yet picked up,
        /// keyed by file path.
        /// </summary>
        protected Dictionary<string, PatientOrderInformation> GetParsedGdtFiles()
        {
            var result = new Dictionary<string, PatientOrderInformation>();
            var exportDirectory = string.IsNullOrWhiteSpace(ExportFilePath) ? null : ExportFilePath.ExpandEnvironmentVariables();
            // A blank or missing export folder gives an empty result rather than an error.
            if (exportDirectory == null || !Directory.Exists(exportDirectory))
            {
                return result;
            }

            // A null prefix setting falls back to the writer's default prefix.
            var prefix = OrderNoPrefixText ?? GdtWriter.DefaultOrderNoPrefixText;
            foreach (var file in GetFilesReadyForImport(exportDirectory))
            {
                // Read with the configured encoding or 437, not with the attachment-based encoding
                // that HandleTransformData may choose. Lines that TryCreateFromRaw cannot parse
                // are dropped.
                var lines = File.ReadAllLines(file, OutputEncoding ?? Encoding.GetEncoding(437))
                    .Select(x => GdtLine.TryCreateFromRaw(x)).Where(x => x != null).ToList();
                var dateOfBirth = lines.FirstOrDefault(x => x.Field == "3103")?.Value;
                // Fields 3102 and 3101 are passed as found, or null when absent. Field 3103 is
                // parsed as day-month-year into a DateZero, and a missing or empty value gives
                // null.
                var information = new PatientOrderInformation(
                    lines.FirstOrDefault(x => x.Field == "3102")?.Value,
                    lines.FirstOrDefault(x => x.Field == "3101")?.Value,
                    string.IsNullOrEmpty(dateOfBirth) ? null : GdtReader.TransformStringToDateZero(dateOfBirth, GdtReader.StringDateFormat.DayMonthYear));

                // Entries are built in file order. An order-number line starting with the prefix
                // opens a new entry with the prefix removed, so prefix "P" and value "P123" give
                // "123". Request lines add to the latest entry. Order-number lines without the
                // prefix are skipped, so the requests that follow join the previous entry.
                PatientOrderInformationEntry entry = null;
                foreach (var line in lines)
                {
                    if (line.Field == OrderNoField && line.Value.StartsWith(prefix))
                    {
                        entry = new PatientOrderInformationEntry { OrderNumber = line.Value.Substring(prefix.Length) };
                        information.Add(entry);
                    }
                    else if (line.Field == RequestField)
                    {
                        // A request line before any order number gets an entry without an order
                        // number.
                        if (entry == null)
                        {
                            entry = new PatientOrderInformationEntry();
                            information.Add(entry);
                        }

                        // Comma-separated requests are trimmed and empty ones dropped, so "A, B,,"
                        // adds A and B.
                        foreach (var request in line.Value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
                        {
                            entry.Requests.Add(request);
                        }
                    }
                }

                result.Add(file, information);
            }

            return result;
        }

        private static GdtCollectionTimeType GetCollectionTimeType(IDictionary<string, string> configuration, string key, GdtCollectionTimeType current)
        {
            // A missing key, or a value that is neither a member name nor a number, keeps the
            // current value.
            return configuration.TryGetValue(key, out var value) && Enum.TryParse(value, out GdtCollectionTimeType result) ? result : current;
        }

        private static IEnumerable<KeyValuePair<string, string>> SplitPairs(string value)
        {
            // One pair per line. Lines without '=', or starting with it, are dropped. Only the
            // first '=' splits, so "k=a=b" gives key "k" and value "a=b".
            return (value ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(x => x.IndexOf('=') > 0)
                .Select(x => new KeyValuePair<string, string>(x.Substring(0, x.IndexOf('=')), x.Substring(x.IndexOf('=') + 1)));
        }
    }
}
