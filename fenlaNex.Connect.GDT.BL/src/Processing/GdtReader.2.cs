/*
 * Turns GDT text into an OrderPrepare. Each line is split into a three-character length, a
 * four-character field code and a value. The value then goes to the handler that GdtFields keys by
 * that code, which writes it into the patient, order or insurance parts. ParseGdtFile reads bytes
 * with retries, picks an encoding, splits and filters the lines, dispatches them and attaches the
 * raw bytes and the encoding used; ParseGdtLinesIgnoreEncoding dispatches lines already in memory.
 * Both end in PostProcessOrderPrepare, and both need the date-format and DMP settings set
 * beforehand, since handlers read them through the reader passed to each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Import;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Services;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using log4net;

namespace fenlaNex.Connect.GDT.BL.Processing {
    public class GdtReader {
        private static readonly ILog Log = LogManager.GetLogger(typeof(GdtReader));

        //lower versions of mono does not implement the enum GdtFieldDefinitions here instead we use raw strings to support them
        private readonly Dictionary<string, Action<string, GdtReader, OrderPrepare>> GdtFields = new Dictionary<string, Action<string, GdtReader, OrderPrepare>>
        {  //Each key corresponds to a particular gdt-field.
        //for simplicity the lambda expressions are used here
            { "3000", (value, readerInstance, data) => {data.Patient.ExternalPatientId = value;} },
            { "3100", (value, readerInstance, data) =>  { data.Patient.PreWord = value;} },
            { "3104", (value, readerInstance, data) =>  {data.Patient.Title = value;} },
            { "3101", (value, readerInstance, data) =>  {data.Patient.Lastname = value;} },
            { "3102", (value, readerInstance, data) => {data.Patient.Firstname = value;} },
            { "3103", (value, readerInstance, data) =>  { if (readerInstance.DateTimeFormatField3103 == GdtDateTimeFormatOfField.YearMonthDay) { Log.Debug("Feld 3103 wird im Format Jahr, Monat, Tag varbeitet."); data.Patient.DateOfBirth = TransformStringToDateZero(value, StringDateFormat.YearMonthDay); } else if (readerInstance.DateTimeFormatField3103 == GdtDateTimeFormatOfField.DayMonthYear) { Log.Debug("Feld 3103 wird im Format Tag, Monat, Jahr varbeitet."); data.Patient.DateOfBirth = TransformStringToDateZero(value, StringDateFormat.DayMonthYear); } else { Log.Info("Feld 3103 wird ignoriert."); } } },
            { "3105", (value, readerInstance, data) => { if (!string.IsNullOrEmpty(value) && value.Any(x => char.IsLetter(x))) { data.Order.Insurance.InsurantId = value; } else {data.Order.Insurance.InsurantNumber = value; } } },
            { "3119", (value, readerInstance, data) => { if (!string.IsNullOrEmpty(value) && value.Any(x => char.IsLetter(x))) { data.Order.Insurance.InsurantId = value; } else { data.Order.Insurance.InsurantNumber = value; } } },
            { "3106", (value, readerInstance, data) => 
                {
                    // Blank values leave the address alone. The text is split by
                    // AddressHelper.GetLocationInfo, and each part is written only where that
                    // address part is still empty. So whichever of 3106 or 3112 comes first fills
                    // country, zip and city, while 3113 and 3114 overwrite city and country
                    // whenever they occur.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        var additionalAddressInfo = Connect.Core.Utilities.AddressHelper.GetLocationInfo(value);
                        Log.DebugFormat(
                            "[GDT #3106] Splitted address '{0}' to following parts: Country-Code ({1}), Postal code ({2}), City ({3})", 
                            value, additionalAddressInfo.CountryCode,
                            additionalAddressInfo.PostalCode, additionalAddressInfo.City);
                        // Patient and Address are created on demand so the writes below have an
                        // object to land on, and values other fields already set are kept.
                        if (data.Patient == null)
                        {
                            data.Patient = new OrderPreparePatient();
                        }
                        if (data.Patient.Address == null)
                        {
                            data.Patient.Address = new OrderPreparePatientAddress();
                        }
                        if (string.IsNullOrWhiteSpace(data.Patient.Address.CountryCode))
                        {
                            data.Patient.Address.CountryCode = additionalAddressInfo.CountryCode;
                        }
                        if (string.IsNullOrWhiteSpace(data.Patient.Address.Zip))
                        {
                            data.Patient.Address.Zip = additionalAddressInfo.PostalCode;
                        }
                        if (string.IsNullOrWhiteSpace(data.Patient.Address.City))
                        {
                            data.Patient.Address.City = additionalAddressInfo.City;
                        }
                    }
                }
            },
            { "3107",  (value, readerInstance, data) => {
                // The street is stored as given, with any house number still in it;
                // PostProcessOrderPrepare later splits it or trims it against the number from
                // 3109.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // The ?? operators create Patient and Address only when missing, so fields
                    // read earlier survive.
                    data.Patient = data.Patient ?? new OrderPreparePatient();
                    data.Patient.Address = data.Patient.Address ?? new OrderPreparePatientAddress();
                    data.Patient.Address.Street = value;
                }
            } },
            { "3108", (value,readerInstance, data) => { data.Order.Insurance.InsuranceType = InsuranceTypes.ContainsKey(value) ? InsuranceTypes[value] : OrderPrepareInsuranceType.Unknown; } },
            { "3109",  (value, readerInstance, data) => {
                // A number set here is what PostProcessOrderPrepare cuts from the end of the
                // street when both are present.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    data.Patient = data.Patient ?? new OrderPreparePatient();
                    data.Patient.Address = data.Patient.Address ?? new OrderPreparePatientAddress();
                    data.Patient.Address.Number = value;
                }
            } },
            { "3110", (value, readerInstance, data) => { data.Patient.Gender = GenderTypes.ContainsKey(value) ? GenderTypes[value] : Gender.Undefined; } },
            { "3112",     (value, readerInstance, data) =>{
                // Same handling as 3106: only empty country, zip and city are filled, so the
                // earlier of the two fields wins.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    var additionalAddressInfo = Connect.Core.Utilities.AddressHelper.GetLocationInfo(value);
                    Log.DebugFormat(
                        "[GDT #3112] Splitted address '{0}' to following parts: Country-Code ({1}), Postal code ({2}), City ({3})", 
                        value, additionalAddressInfo.CountryCode,
                        additionalAddressInfo.PostalCode, additionalAddressInfo.City);
                    if (data.Patient == null)
                    {
                        data.Patient = new OrderPreparePatient();
                    }
                    if (data.Patient.Address == null)
                    {
                        data.Patient.Address = new OrderPreparePatientAddress();
                    }
                    if (string.IsNullOrWhiteSpace(data.Patient.Address.CountryCode))
                    {
                        data.Patient.Address.CountryCode = additionalAddressInfo.CountryCode;
                    }
                    if (string.IsNullOrWhiteSpace(data.Patient.Address.Zip))
                    {
                        data.Patient.Address.Zip = additionalAddressInfo.PostalCode;
                    }
                    if (string.IsNullOrWhiteSpace(data.Patient.Address.City))
                    {
                        data.Patient.Address.City = additionalAddressInfo.City;
                    }
                }
            } },
            { "3113",     (value, readerInstance, data) => { data.Patient.Address.City = value; } },
            { "3623", (value,readerInstance, data) => {data.Order.PatientWeight = value;} },
            { "3622", (value,readerInstance, data) => { data.Order.PatientHeight = string.IsNullOrWhiteSpace(value) ? data.Order.PatientHeight : value.Trim(); } },
            { "8609", (value,readerInstance, data) => {data.Order.Insurance.AccountType = AccountTypes.ContainsKey(value) ? AccountTypes[value] : default(OrderPrepareAccountType); } },
            { "4104", (value, readerInstance, data) => {data.Order.Insurance.BillingVKNR = value;} },
            { "4110", (value, readerInstance, data) => 
                {
                    // DateTimeFormatField4110, which defaults to YearMonthDay, picks the parse
                    // order; IgnoreField or any other value leaves the coverage end unset.
                    // Unreadable text raises a FormatException, which neither parse loop catches,
                    // so it ends the whole parse.
                    if (readerInstance.DateTimeFormatField4110 == GdtDateTimeFormatOfField.YearMonthDay)
                    {
                        Log.Debug("Feld 4110 wird im Format Jahr, Monat, Tag varbeitet.");
                        data.Order.Insurance.InsuranceCoverageEnding = TransformStringToDateZero(value, StringDateFormat.YearMonthDay);
                    }
                    else if (readerInstance.DateTimeFormatField4110 == GdtDateTimeFormatOfField.DayMonthYear)
                    {
                        Log.Debug("Feld 4110 wird im Format Tag, Monat, Jahr varbeitet.");
                        data.Order.Insurance.InsuranceCoverageEnding = TransformStringToDateZero(value, StringDateFormat.DayMonthYear);
                    }
                    else
                    {
                        Log.Info("Feld 4110 wird ignoriert.");
                    }
                } },
            { "4111", (value, readerInstance, data) => {if (value?.Length == 7) {value = $"10{value}";} data.Order.Insurance.HealthInsuranceNumber = value; } },
            { "4112", (value, readerInstance, data) => {data.Order.Insurance.InsuranceType = value.Length > 0 && InsuranceTypes.ContainsKey(value.Substring(0,1)) ? InsuranceTypes[value.Substring(0,1)] : OrderPrepareInsuranceType.Unknown; } },
            { "4113",     (value, readerInstance, data) => {string key = value.TrimStart(new[] { '0' });if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4113Bdt) { data.Order.DmpIdentifier = BdtDmpIdentifierTypes.ContainsKey(key) ? BdtDmpIdentifierTypes[key] : DmpIdentifier.None; } if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4113Ldt) { data.Order.DmpIdentifier = DmpIdentifierTypes.ContainsKey(key) ? DmpIdentifierTypes[key] : DmpIdentifier.None; } } },
            { "4207", (value, readerInstance, data) => { if (!string.IsNullOrWhiteSpace(value)) { data.Order.Diagnosis.Add(value); } } },
            { "3673", (value, readerInstance, data) => { if (!string.IsNullOrWhiteSpace(value)) { data.Order.Diagnosis.Add(value); } } },
            { "2002", (value, readerInstance, data) => { data.Order.Insurance.HealthInsuranceName = value; } },
            { "9901", (value, readerInstance, data) => { if (value.ToUpper().StartsWith("KASSENNAME=")) { data.Order.Insurance.HealthInsuranceName = value.Remove(0, "KASSENNAME=".Length); } } },
            { "8504", (line, reader, result) => {if (!string.IsNullOrWhiteSpace(line) && !result.Order.MedicationIntakeAtTimeOfSampling.Contains(line)) result.Order.MedicationIntakeAtTimeOfSampling.Add(line);}},
            { "8510", (value, reader, result) => {
                // Only "0" and "1" change IsPregnant; blank or any other text leaves the previous
                // value untouched.
                if(!string.IsNullOrWhiteSpace(value))
                {
                    if(value.Equals("0", StringComparison.OrdinalIgnoreCase))
                        result.Order.Pregnancy.IsPregnant = false;
                    else if(value.Equals("1", StringComparison.OrdinalIgnoreCase))
                        result.Order.Pregnancy.IsPregnant = true;
                }
            }},
            { "8511", (value, readerInstance, data) => {
                // Exactly three characters are read as two digits of weeks and one of days, e.g.
                // "123" gives 12 weeks and 3 days. Other lengths are ignored, and each part is set
                // only if it parses, so "1x3" still sets 3 days.
                if(value.Length == 3)
                {
                    int temp;
                    if(int.TryParse(value.Substring(0, 2), out temp))
                        data.Order.Pregnancy.DurationInWeeks = temp;
                    if(int.TryParse(value.Substring(2, 1), out temp))
                        data.Order.Pregnancy.DurationInDays = temp;
                }
            }},
            { "8512", (value, readerInstance, data) => 
                {
                    // DateTimeFormatField8512 defaults to IgnoreField, so this field is dropped
                    // unless the setting is changed before parsing.
                    if (readerInstance.DateTimeFormatField8512 == GdtDateTimeFormatOfField.YearMonthDay)
                    {
                        Log.Debug("Feld 8512 wird im Format Jahr, Monat, Tag verarbeitet.");
                        data.Order.FirstDayOfLastCycle = TransformStringToDateZero(value, StringDateFormat.YearMonthDay);
                    }
                    else if (readerInstance.DateTimeFormatField8512 == GdtDateTimeFormatOfField.DayMonthYear)
                    {
                        Log.Debug("Feld 8512 wird im Format Tag, Monat, Jahr verarbeitet.");
                        data.Order.FirstDayOfLastCycle = TransformStringToDateZero(value, StringDateFormat.DayMonthYear);
                    }
                    else
                    {
                        Log.Info("Feld 8512 wird ignoriert.");
                    }
                } },
            { "4217", (value, readerInstance, data) => { data.Order.FirstInducer.Bsnr = value; } },
            { "4241", (value, readerInstance, data) => { data.Order.FirstInducer.Lanr = value; } },
            { "0212",       (value, readerInstance, data) => {data.Order.Lanr = value;} },
            { "4218", (value, readerInstance, data) => { data.Order.Bsnr = value; } },
            { "0201",      (value, readerInstance, data) => {data.Order.Bsnr = value;} },
            { "4221", (value, readerInstance, data) => { data.Order.TreatmentType = TreatmentTypes.ContainsKey(value) ? TreatmentTypes[value] : OrderPrepareTreatmentType.Undefined; } },
            { "6227", (value, readerInstance, data) => { data.Order.Comments.Add(value); } },
            { "8410", (value, readerInstance, data) => { data.Order.Orders.Add(value); } },
            { "6228", (value, readerInstance, data) => { var orders = value?.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList(); foreach (string order in orders) { if (order.StartsWith("Auftragsnummer: ")) data.Order.Comments.Add(order); else data.Order.Orders.Add(order); } } },
            { "4242",(value, readerInstance, data) => {data.Order.Lanr = value;} },
            { "6001", (value, readerInstance, data) => { if (!string.IsNullOrWhiteSpace(value)) { data.Order.Icd10Codes.Add(value); } } },
            { "4131",(value, readerInstance, data) => {string key = value.TrimStart(new[] { '0' });data.Order.SpecialPersonGroup = SpecialPersonGroupTypes.ContainsKey(key) ? SpecialPersonGroupTypes[key] : SpecialPersonGroup.None;} },
            { "4132",(value, readerInstance, data) => {string key = value.TrimStart(new[] { '0' });if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4132Bdt) { data.Order.DmpIdentifier = BdtDmpIdentifierTypes.ContainsKey(key) ? BdtDmpIdentifierTypes[key] : DmpIdentifier.None; } if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4132Ldt) { data.Order.DmpIdentifier = DmpIdentifierTypes.ContainsKey(key) ? DmpIdentifierTypes[key] : DmpIdentifier.None; } } },
            { "4106",(value, readerInstance, data) => {data.Order.Insurance.CostCarrierBillingSection = value;} },
            { "3114",(value, readerInstance, data) => {data.Patient.Address.CountryCode = value;} },
            { "3116", (value, readerInstance, data) => {data.Order.Insurance.Wop = value;}}
        };

        /// <summary>
        /// Used only by ParseGdtFile, in collection order, after decoding and before dispatch;
        /// ParseGdtLinesIgnoreEncoding bypasses it.
        /// </summary>
        public ICollection<IXdtFilter> Filters { get; } = new List<IXdtFilter>();

        /// <summary>
        /// Chooses both which field (4113 or 4132) sets DmpIdentifier and which table it looks in;
        /// the other field then does nothing. With a value matching none of the four choices,
        /// neither field sets it.
        /// </summary>
        public GdtImportDmpIdentifier ImportDmpIdentifier { get; set; }
        /// <summary>
        /// Read by the 4110 handler each time a line is dispatched, so change it before calling a
        /// parse method, not during.
        /// </summary>
        public GdtDateTimeFormatOfField DateTimeFormatField4110 { get; set; } = GdtDateTimeFormatOfField.YearMonthDay;

        /// <summary>
        /// Birth dates in 3103 default to DayMonthYear, e.g. "15031985" becomes day 15, month 3,
        /// year 1985; IgnoreField leaves DateOfBirth unset.
        /// </summary>
        public GdtDateTimeFormatOfField DateTimeFormatField3103 { get; set; } = GdtDateTimeFormatOfField.DayMonthYear;
        public GdtDateTimeFormatOfField DateTimeFormatField8512 { get; set; } = GdtDateTimeFormatOfField.IgnoreField;

        /// <summary>
        /// Lookup for 4113 or 4132 when ImportDmpIdentifier is an Ldt choice. Leading zeros are
        /// trimmed first, so "03" finds "3" and gives Diabetes; a miss gives DmpIdentifier.None.
        /// </summary>
        private static readonly Dictionary<string, DmpIdentifier> DmpIdentifierTypes = new Dictionary<string, DmpIdentifier>
        {
                {"1", DmpIdentifier.AsthmaOrCOPD},
                {"2", DmpIdentifier.BreastCancel},
                {"3", DmpIdentifier.Diabetes},
                {"4", DmpIdentifier.CoronaryHeartDesease},
                {"5", DmpIdentifier.ColorectalCancel},
                {"6", DmpIdentifier.Stroke}
        };

        /// <summary>
        /// Lookup for 4113 or 4132 when ImportDmpIdentifier is a Bdt choice. Several digits map to
        /// None, and some letters share a target, e.g. "E" and "N" both give Diabetes2Mellitus.
        /// Keys are case-sensitive, so "e" misses and also gives None.
        /// </summary>
        private static readonly Dictionary<string, DmpIdentifier> BdtDmpIdentifierTypes = new Dictionary<string, DmpIdentifier>
        {
                {"1", DmpIdentifier.None},
                {"4", DmpIdentifier.None},
                {"6", DmpIdentifier.None},
                {"7", DmpIdentifier.None},
                {"8", DmpIdentifier.None},
                {"9", DmpIdentifier.None},
                {"X", DmpIdentifier.Asthma},
                {"A", DmpIdentifier.Copdow},
                {"C", DmpIdentifier.Copdow},
                {"K", DmpIdentifier.Chd},
                {"L", DmpIdentifier.Chd},
                {"E", DmpIdentifier.Diabetes2Mellitus},
                {"N", DmpIdentifier.Diabetes2Mellitus},
                {"D", DmpIdentifier.Diabetes1Mellitus},
                {"F", DmpIdentifier.Diabetes1Mellitus},
                {"S", DmpIdentifier.Breast},
                {"P", DmpIdentifier.Breast}
        };

        /// <summary>
        /// Used by 4131 after leading zeros are trimmed, so "07" gives ExAreAsylumSeeker; a miss
        /// gives SpecialPersonGroup.None.
        /// </summary>
        private static readonly Dictionary<string, SpecialPersonGroup> SpecialPersonGroupTypes = new Dictionary<string, SpecialPersonGroup>
        {
                { "4", SpecialPersonGroup.ExAre},
                { "6", SpecialPersonGroup.AslylumSeekerEuEea},
                { "7", SpecialPersonGroup.ExAreAsylumSeeker},
                { "8", SpecialPersonGroup.ConventionRefugee},
                { "9", SpecialPersonGroup.NonConventionRefugee}
        };

        /// <summary>
        /// 3108 looks up the whole value while 4112 uses only its first character, so "30" in 4112
        /// gives PrivateHealthInsurance. Both write InsuranceType, so the later field wins; misses
        /// give Unknown.
        /// </summary>
        private static readonly Dictionary<string, OrderPrepareInsuranceType> InsuranceTypes = new Dictionary<string, OrderPrepareInsuranceType> {
            { "1", OrderPrepareInsuranceType.StatutoryHealthInsurance },//public insurance is a GKV in the new 3.0 standard
            { "3", OrderPrepareInsuranceType.PrivateHealthInsurance },
            { "5", OrderPrepareInsuranceType.Bg  } };

        /// <summary>
        /// Used by 3110, which accepts digit and letter codes alike; a miss gives Gender.Undefined,
        /// the same result as "U".
        /// </summary>
        private static readonly Dictionary<string, Gender> GenderTypes = new Dictionary<string, Gender> {
            { "1", Gender.Male  },
            { "2", Gender.Female },
            { "M", Gender.Male},
            { "W", Gender.Female},
            { "U", Gender.Undefined},
            { "X", Gender.Unknown},
            { "D", Gender.Diverse} };

        /// <summary>
        /// Used by 8609; a miss falls back to default(OrderPrepareAccountType), not to the "X"
        /// entry.
        /// </summary>
        private static readonly Dictionary<string, OrderPrepareAccountType> AccountTypes = new Dictionary<string, OrderPrepareAccountType>{
            { "K", OrderPrepareAccountType.Krankenkasse},
            { "P", OrderPrepareAccountType.Patient},
            { "X", OrderPrepareAccountType.Unknown},
            { "E", OrderPrepareAccountType.Einsender}
        };

        /// <summary>
        /// Used by 4221; a miss gives OrderPrepareTreatmentType.Undefined.
        /// </summary>
        private static readonly Dictionary<string, OrderPrepareTreatmentType> TreatmentTypes = new Dictionary<string, OrderPrepareTreatmentType>{
            { "1", OrderPrepareTreatmentType.VorsorgeHauseArzt },
            { "2", OrderPrepareTreatmentType.VorsorgeFacharzt },
            { "3", OrderPrepareTreatmentType.Unfall },
            { "4", OrderPrepareTreatmentType.FremdarztHauseArzt }
        };

        /// <summary>
        /// Dispatches already decoded lines with no encoding detection, no filters and no
        /// empty-value skip. A header-only line such as "0123000" still reaches its handler with an
        /// empty value. Field 9206 is recorded as unhandled here, like any other unknown code.
        /// </summary>
        public OrderPrepare ParseGdtLinesIgnoreEncoding(string[] lines)
        {
            OrderPrepare result = new OrderPrepare();
            // The raw-data attachment is rebuilt by joining the lines with Environment.NewLine and
            // encoding them as code page 437, not from the bytes the caller originally had.
            result.Attachments.AddRawData(Encoding.GetEncoding(437).GetBytes(string.Join(Environment.NewLine, lines)));
            for (int i = 0; i < lines.Length; i++)
            {
                try
                {
					// Lines too short to hold length and field code throw
					// InvalidLineFormatException, which is logged with a one-based line number and
					// skipped. Exceptions from handlers are not caught and end the parse.
					SplitGdtLine(lines[i], out var _, out var fieldDefinition, out var gdtLineContent);
					if (GdtFields.ContainsKey(fieldDefinition))
					{
						GdtFields[fieldDefinition](gdtLineContent, this, result);
					}
					else
					{
						// Codes without a handler are kept with the full original line as an
						// attachment.
						result.Attachments.AddUnhandledGdtField(fieldDefinition, lines[i]);
					}
				}
				catch (InvalidLineFormatException ex)
                {
                    Log.Info("GDT-Zeile #" + (i + 1) + " wird aufgrund eines Fehlers ignoriert.", ex);
                }

            }
            // Runs only after every line, because street and house number arrive in separate
            // fields and must both be known before they are reconciled.
            PostProcessOrderPrepare(result);
            return result;
        }

        /// <summary>
        /// Decodes the whole buffer at once; line splitting is left to FileBytesToLines.
        /// </summary>
        private static string FileBytesToText(byte[] data, Encoding encoding)
        {
            //for files it is save to assume that the line break is Environment.NewLine only
            System.Diagnostics.Debug.Assert(data is object);
            System.Diagnostics.Debug.Assert(encoding is object);
            string text = encoding.GetString(data);
            return text;
        }

        /// <summary>
        /// A lazy iterator: nothing is decoded until it is enumerated, and each enumeration decodes
        /// again. That is why DetectContentEncoding can hand it to the encoding service as a
        /// factory.
        /// </summary>
        private static IEnumerable<XdtLine> FileBytesToLines(byte[] data, Encoding encoding)
        {
            string text = FileBytesToText(data, encoding);
            // Only Environment.NewLine counts as a break. On Windows a lone "\n" stays inside a
            // line; elsewhere "\n" splits and a trailing "\r" is removed by the Trim below.
            string[] textAsLines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for (int index = 0; index < textAsLines.Length; index += 1)
            {
                string line = textAsLines[index];
                string length, field, value;
				try
				{
					// Trimmed first so leading spaces don't shift the fixed positions and trailing
					// "\r" or spaces don't end up in the value. XdtLine keeps the untrimmed text
					// for attachments.
					SplitGdtLine(line.Trim(), out length, out field, out value);
				}
				catch (InvalidLineFormatException exception)
                {
                    Log.Info("GDT-Zeile \"" + line + "\" wird aufgrund eines Fehlers ignoriert.", exception);
                    // Failed lines get empty parts, so the value check below drops them like any
                    // other line without content.
                    length = "";
                    field = "";
                    value = "";
                }
                // Lines with an empty value, such as "0123000", are never yielded, so neither
                // detection nor dispatch sees them.
                if (value.Length > 0)
                {
                    yield return new XdtLine(length, field, value, line);
                }
            }
        }

        /// <summary>
        /// All lines go into one list that each filter receives in turn, in the order of Filters.
        /// The same list is returned, so changes one filter makes to it reach the next filter and
        /// the dispatch.
        /// </summary>
        private IEnumerable<XdtLine> ApplyFilters(IEnumerable<XdtLine> lines)
        {
            var xlines = lines.ToList();
            foreach (var filter in Filters)
            {
                filter.ApplyFilter(xlines);
            }
            return xlines;
        }

        /// <summary>
        /// Forcing returns the given encoding untouched. Otherwise the service gets a factory for
        /// the lines decoded with the given encoding plus the GDT mapping. If TryGetEncoding
        /// returns false, the given encoding is kept.
        /// </summary>
        private Encoding DetectContentEncoding(byte[] rawData, Encoding defaultEncoding, bool forceGivenEncoding)
        {
            if (forceGivenEncoding)
            {
                return defaultEncoding;
            }
            IEncodingService encodingService = new EncodingService(Log);
            return encodingService.TryGetEncoding(() => FileBytesToLines(rawData, defaultEncoding), XdtEncodingMapping.Gdt, out Encoding detectedEncoding) ? detectedEncoding : defaultEncoding;
        }

        /// <summary>
        /// Defaults to code page 437 when no encoding is given. Reading is retried for about 15
        /// seconds with 125 ms pauses, so a file that fails to open, e.g. while another process
        /// still holds it, can be picked up later. After the deadline the last exception's text
        /// goes into the thrown Exception.
        /// </summary>
        public OrderPrepare ParseGdtFile(string filePath, Encoding encoding = null, bool forceGivenEncoding = false)
        {
            if (encoding == null)
                encoding = Encoding.GetEncoding(437);

            Log.DebugFormat("Parsing file '{0}' as GDT. Used Encoding: {1}", filePath, encoding?.BodyName?.ToUpper());

            OrderPrepare result = new OrderPrepare();
            byte[] rawData = null;
            // The deadline is checked after each attempt; a successful read ends the loop at once.
            var end = DateTime.Now.AddSeconds(15);
            Exception lastException;
            do
            {
                lastException = null;
                try
                {
                    rawData = File.ReadAllBytes(filePath);
                }
                catch (Exception e)
                {
                    lastException = e;
                    Thread.Sleep(125);
                }
            } while (rawData == null && end >= DateTime.Now);

            // rawData is null here only when every attempt failed, so lastException is set.
            if (rawData == null)
            {
                throw new Exception($"Could not open file after 15 seconds.\r\n\r\n" + lastException.ToString());
            }

            // Detection works on the raw bytes before splitting, so the lines below are decoded
            // once with the chosen encoding.
            encoding = DetectContentEncoding(rawData, encoding, forceGivenEncoding);

            XdtLine[] lines = FileBytesToLines(rawData, encoding).ToArray();
            // Filters see only lines that already have a non-empty value and were split without
            // error.
            lines = ApplyFilters(lines).ToArray();
            for (int index = 0; index < lines.Length; index += 1)
            {
                string field = lines[index].Field;
                string content = lines[index].Value;
                if (string.IsNullOrEmpty(content))
                { //alleged gdt standard: field (both: length and id) without content must be ignored - except for gdt-asynchrones...
                    continue;
                }
                if (GdtFields.ContainsKey(field))
                {
                    GdtFields[field](content, this, result);
                }
                  else
                {
                    // Field 9206 is neither handled nor recorded as unhandled.
                    if (field != "9206")
                    {
                        result.Attachments.AddUnhandledGdtField(field, lines[index].Line);
                    }
                }
            }
            // Unlike ParseGdtLinesIgnoreEncoding, the attachment holds the bytes exactly as read,
            // and the encoding actually chosen is recorded as well.
            result.Attachments.AddRawData(rawData);
            result.Attachments.AddUsedEncoding(encoding);
            PostProcessOrderPrepare(result);

            return result;
        }

        /// <summary>
        /// Public wrapper over TransformToDateZero. An ArgumentOutOfRangeException from the
        /// conversion becomes a FormatException whose German message asks the user to check the
        /// date-format setting. Non-numeric digits surface as Convert.ToInt32's own
        /// FormatException, and unsupported lengths return null.
        /// </summary>
        public static DateZero TransformStringToDateZero(string dateTimeString, StringDateFormat dateFormat)
        {
            try
            {
                return TransformToDateZero(dateTimeString, dateFormat);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new FormatException(
                    $"Die Einstellung des Datumsformates '{dateFormat}' für den Import von '{dateTimeString}' ist nicht korrekt.{Environment.NewLine}Überprüfen Sie diese oder wenden Sie sich an das Labor.");
            }
        }

        /// <summary>
        /// With no house number but a street, AddressHelper.GetAddressInfo splits the street into
        /// street and number. With a number already present, a street ending in that number has it
        /// cut off and is trimmed, e.g. street "Hauptstr. 5" with number "5" becomes "Hauptstr.".
        /// </summary>
        private void PostProcessOrderPrepare(OrderPrepare data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Strbße und Hausnummer splitten
            if (string.IsNullOrWhiteSpace(data.Patient?.Address?.Number))
            {
                if (!string.IsNullOrWhiteSpace(data.Patient?.Address?.Street))
                {
                    var splittedAddress = Connect.Core.Utilities.AddressHelper.GetAddressInfo(data.Patient.Address.Street);
                    Log.DebugFormat(
                        "[GDT] Splitted address '{0}' to following parts: Street ({1}), Housenumber ({2})",
                        data.Patient.Address.Street, splittedAddress.Street, splittedAddress.Housenumber);
                    data.Patient.Address.Street = splittedAddress.Street;
                    data.Patient.Address.Number = splittedAddress.Housenumber;
                }
            }
            else
            {
                // maybe combined, so remove housenumber from street if exists
                if (!string.IsNullOrWhiteSpace(data.Patient?.Address?.Street))
                {
                    // The comparison ignores case, so number "5a" matches a street ending in "5A".
                    // A street that doesn't end with the number is left unchanged.
                    if (data.Patient.Address.Street.EndsWith(data.Patient.Address.Number,
                            StringComparison.OrdinalIgnoreCase))
                    {
                        data.Patient.Address.Street = data.Patient.Address.Street
                            .Substring(0, data.Patient.Address.Street.Length - data.Patient.Address.Number.Length).Trim();
                    }
                }
            }
        }
        #region TransformStringToDate

        /// <summary>
        /// Order of day, month and year in a date string; the 3103, 4110 and 8512 handlers map the
        /// reader's settings onto it.
        /// </summary>
        public enum StringDateFormat
        {
            DayMonthYear,
            YearMonthDay

        }

        /// <summary>
        /// Picks a layout by length: 4 characters hold a two-digit year and month, 5 the same with
        /// a separator, 6 a two-digit year, month and day, and 8 a four-digit year. Any other
        /// length leaves year at 0 and returns null. Day is passed as 0 for 4 and 5 characters.
        /// </summary>
        private static DateZero TransformToDateZero(string dateTimeString, StringDateFormat dateFormat)
        {
            int day = 0;
            int month = 0;
            int year = 0;
            // For example "2403" as YearMonthDay gives year 2024 and month 3, and "0324" as
            // DayMonthYear gives the same.
            if (dateTimeString.Length == 4)
            {

                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    year = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    month = Convert.ToInt32(dateTimeString.Substring(2, 2));
                }
                else
                {
                    month = Convert.ToInt16(dateTimeString.Substring(0, 2));
                    year = Convert.ToInt16(dateTimeString.Substring(2, 2));
                }

                // A two-digit year of "00" stays 0, which makes the method return null instead of
                // the year 2000.
                if (year != 0)
                {
                    year += 2000;
                }
            }
            else if (dateTimeString.Length == 5)
            {
                // The character at index 2 is skipped unchecked, so "24.03" and "24/03" both read
                // as year 2024, month 3.
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    year = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    month = Convert.ToInt32(dateTimeString.Substring(3, 2));
                }
                else
                {
                    month = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    year = Convert.ToInt32(dateTimeString.Substring(3, 2));
                }

                if (year != 0)
                {
                    year += 2000;
                }
            }
            else if (dateTimeString.Length == 6)
            {
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    year = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    month = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    day = Convert.ToInt32(dateTimeString.Substring(4, 2));
                }
                else
                {
                    day = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    month = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    year = Convert.ToInt32(dateTimeString.Substring(4, 2));

                }
                if (year != 0)
                {
                    // Two-digit years above the current two-digit year are placed in the 1900s and
                    // the rest in the 2000s. For example, "150385" as DayMonthYear gives 15.03.1985,
                    // and "010115" gives 01.01.2015.
                    year += year > DateTime.Today.Year % 100 ? 1900 : 2000;
                }
            }
            else if (dateTimeString.Length == 8)
            {
                // The four-digit year is taken as is, with no century rule, e.g. "19850315" as
                // YearMonthDay gives 1985, 3, 15.
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    year = Convert.ToInt32(dateTimeString.Substring(0, 4));
                    month = Convert.ToInt32(dateTimeString.Substring(4, 2));
                    day = Convert.ToInt32(dateTimeString.Substring(6, 2));
                }
                else
                {
                    day = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    month = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    year = Convert.ToInt32(dateTimeString.Substring(4, 4));
                }
            }

            // A zero year means no usable date, so callers store null rather than a DateZero.
            return year == 0 ? null : new DateZero(year, month, day);
        }
        #endregion

        #region SplitGdtLine
        /// <summary>
        /// Fixed layout: three characters of length, four of field code, the rest as value, e.g.
        /// "0143101Sample" gives "014", "3101" and "Sample". The length part is not compared with
        /// the line. A 7-character line passes with an empty value, and a line ending in "\r\n"
        /// keeps the break in its value.
        /// </summary>
        private static void SplitGdtLine(string line, out string length, out string field, out string value)
        {
            //all fields with no length cause an invalid gdt-line -even the simple satzart-field. ignore those lines!
            if (line == null || (line.EndsWith("\r\n") ? line.Length <= 7 : line.Length <= 6))
            {
                // Null or too-short lines throw instead of returning, so each caller catches
                // InvalidLineFormatException and skips that line.
                throw new InvalidLineFormatException(line);
            }
            length = line.Substring(0, 3);
            field = line.Substring(3, 4);
            value = line.Substring(7, line.Length - (3 + 4));
        }
        #endregion
    }
}
