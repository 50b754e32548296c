/*
 * Turns LDT text into an OrderPrepare. GetRecords splits the whole text into records that each
 * begin at a field 8000 line, GetLines breaks a record into length, field and value parts, and the
 * registered Filters then adjust those lines. LinesToOrderPrepare stores the joined raw lines as a
 * fallback attachment and passes each line to the handler registered for its field code in
 * LdtFieldsV2. That handler writes into the patient, insurance, order or pregnancy parts of the
 * result, and lines with no handler become unmapped-field attachments. Handlers read the instance
 * settings through their reader argument, because instance field initializers cannot use this.
 * Dates go through TransformStringToDateZero, which picks the layout from the value's length.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using fenlaNex.Connect.Core.Structures;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Services;
using log4net;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using fenlaNex.Connect.LDT.BL.Common;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    /// <summary>
    /// Converts LDT into internal information
    /// </summary>
    public class LdtReader
    {
        private readonly ILog _logger;
        private readonly IEncodingService _encodingService;

        public LdtReader()
        {
            _logger = LogManager.GetLogger("LdtReader");
            // The encoding service is given this reader's logger, so both write under the
            // "LdtReader" logger name.
            _encodingService = new EncodingService(_logger);
        }

        /// <summary>
        /// Date format used to parse field 8512 (first day of the last cycle)
        /// </summary>
        public StringDateFormat DateFormatFk8512 { get; set; } = StringDateFormat.YearMonthDay;

        /// <summary>
        /// Configures whether or not LDT fields :
        /// * 4110: insurance coverage ending
        /// * 4133: insurance coverage beginning
        ///   will be parsed as YYMM instead of YYMMDD
        /// </summary>
        public bool UseShortDateFormatForInsuranceStartEnd { get; set; } = false;

        /// <summary>
        /// Configures whether or not the fields 4217 and 4241 will be parsed as the first inducer.
        /// In Anforderung.ldt they are used to identify the Referrer, but in Befund.ldt they are used to identify the inducer
        /// for the tests that are resulted in the given Befund request.
        /// </summary>
        public bool UseFirstInducer { get; set; } = false;

        /// <summary>
        /// Registers a filter processor
        /// </summary>
        public ICollection<IXdtFilter> Filters { get; } = new List<IXdtFilter>();

        /// <summary>
        /// The lookups in these tables are case-sensitive. A code not listed, for example "m" for
        /// gender, maps to the Unknown value.
        /// </summary>
        private static Dictionary<string, OrderPrepareAccountType> AccountTypes = new Dictionary<string, OrderPrepareAccountType>
        {
            { "K", OrderPrepareAccountType.PanelPatient },
            { "P", OrderPrepareAccountType.PrivatePatient },
            { "X", OrderPrepareAccountType.OtherInvoiceRecipient },
            { "E", OrderPrepareAccountType.Sender }
        };

        /// <summary>
        /// Used by the 3108 handler; any unlisted code gives OrderPrepareInsuranceType.Unknown.
        /// </summary>
        private static Dictionary<string, OrderPrepareInsuranceType> InsuranceTypes = new Dictionary<string, OrderPrepareInsuranceType>
        {
            { "1", OrderPrepareInsuranceType.Member },
            { "3", OrderPrepareInsuranceType.FamilyInsurance },
            { "5", OrderPrepareInsuranceType.Pensioneer }
        };

        /// <summary>
        /// Digit and letter codes are both accepted, so "1" and "M" each give Male.
        /// </summary>
        private static Dictionary<string, Gender> GenderTypes = new Dictionary<string, Gender>
        {
            { "1", Gender.Male },
            { "2", Gender.Female },
            { "M", Gender.Male },
            { "W", Gender.Female },
            { "U", Gender.Unknown },
            { "X", Gender.Undefined },
            { "D", Gender.Diverse }
        };

        /// <summary>
        /// Used by the 4221 handler; any other value gives OrderPrepareTreatmentType.Unknown.
        /// </summary>
        private static Dictionary<string, OrderPrepareTreatmentType> TreatmentTypes = new Dictionary<string, OrderPrepareTreatmentType>
        {
            { "1", OrderPrepareTreatmentType.Curative },
            { "2",  OrderPrepareTreatmentType.Preventive },
            { "3",  OrderPrepareTreatmentType.Abortion },
            { "4", OrderPrepareTreatmentType.EvidenceMedicalTreatment }
        };

        /// <summary>
        /// Several codes share a target: "3" and "5" both give GOAE, while "0", "6" and any
        /// unlisted code give Unknown.
        /// </summary>
        private static IReadOnlyDictionary<string, FeeRegulationsCompatibility> FeeRegulationsV2 { get; } = new Dictionary<string, FeeRegulationsCompatibility>
        {
            {"0", FeeRegulationsCompatibility.Unknown},
            {"1", FeeRegulationsCompatibility.BMAE},
            {"2", FeeRegulationsCompatibility.EGO},
            {"3",  FeeRegulationsCompatibility.GOAE},
            {"4",  FeeRegulationsCompatibility.BG},
            {"5",  FeeRegulationsCompatibility.GOAE},
            {"6",  FeeRegulationsCompatibility.Unknown}
        };

        /// <summary>
        /// Used by the 8614 handler; an unlisted value gives the BillingBy member Unkown.
        /// </summary>
        private static IReadOnlyDictionary<string, BillingBy> BillingBy { get; } = new Dictionary<string, BillingBy>
        {
            {"1", fenlaNex.Core.Api.V2.Common.BillingBy.Laboratory},
            {"2", fenlaNex.Core.Api.V2.Common.BillingBy.Sender}
        };

        /// <summary>
        /// Keys have no leading zeros because the 4131 handler strips them before the lookup, so
        /// "04" and "4" both give SozialhilfeEmpfaenger.
        /// </summary>
        private static IReadOnlyDictionary<string, SpecialPersonGroup> SpecialPersonGroupTypes { get;} = 
            new Dictionary<string, SpecialPersonGroup>
            {
                { "4", SpecialPersonGroup.SozialhilfeEmpfaenger },
                { "6", SpecialPersonGroup.Bvg },
                { "7", SpecialPersonGroup.Sva },
                { "8", SpecialPersonGroup.SvaPauschal },
                { "9", SpecialPersonGroup.Asylbewerber }
            };

        /// <summary>
        /// Maps the LDT field identifier to the field processor that implements a converter handler.
        /// </summary>
        private Dictionary <string, LdtFieldProcessor> LdtFieldsV2 = new Dictionary<string, LdtFieldProcessor>
        {
            { "8000", (line, reader, result) => { } },
            { "8100", (line, reader, result) => { } },
            { "9212", (line, reader, result) => { } },

            // Login
            { "0201", (line, reader, result) => result.Order.Bsnr = line.Value },
            { "0212", (line, reader, result) => result.Order.Lanr= line.Value },

            // Patient
            { "3100", (line, reader, result) => result.Patient.PreWord = line.Value },
            { "3101", (line, reader, result) => result.Patient.Lastname = line.Value },
            { "3102", (line, reader, result) => result.Patient.Firstname = line.Value },
            { "3103", (line, reader, result) => result.Patient.DateOfBirth = TransformStringToDateZero(line.Value, StringDateFormat.YearMonthDay) },
            { "3104", (line, reader, result) => result.Patient.Title = line.Value},
            { "3105", (line, reader, result) => result.Order.Insurance.InsurantNumber = line.Value },
            { "3119", (line, reader, result) => result.Order.Insurance.InsurantId = line.Value },
            { "8609", (line, reader, result) => result.Order.Insurance.AccountType = AccountTypes.ContainsKey(line.Value) ? AccountTypes[line.Value] : OrderPrepareAccountType.Unknown },
            { "3107", (line, reader, result) => { if (!string.IsNullOrWhiteSpace(line.Value)) result.Patient.Address.Street = line.Value; } },
            { "3108", (line, reader, result) => result.Order.Insurance.InsuranceType =(InsuranceTypes.ContainsKey(line.Value) ? InsuranceTypes[line.Value] : OrderPrepareInsuranceType.Unknown) },
            { "3109", (line, reader, result) => { if (!string.IsNullOrWhiteSpace(line.Value)) result.Patient.Address.Number = line.Value; } },
            { "3110", (line, reader, result) => result.Patient.Gender = GenderTypes.ContainsKey(line.Value) ? GenderTypes[line.Value] : Gender.Unknown },
            { "3112", (line, reader, result) =>
            {
                // Blank values are ignored so they cannot clear address parts that were set
                // earlier.
                if (!string.IsNullOrWhiteSpace(line.Value))
                {
                    // The parsed parts only fill address fields that are still empty. A 3113 or
                    // 3114 value read before this line therefore wins, while one read after it
                    // overwrites what this line filled in.
                    var locationInfo = AddressHelper.GetLocationInfo(line.Value);
                    if (string.IsNullOrWhiteSpace(result.Patient.Address.CountryCode))
                    {
                        result.Patient.Address.CountryCode = locationInfo.CountryCode;
                    }
                    if (string.IsNullOrWhiteSpace(result.Patient.Address.Zip))
                    {
                        result.Patient.Address.Zip = locationInfo.PostalCode;
                    }
                    if (string.IsNullOrWhiteSpace(result.Patient.Address.City))
                    {
                        result.Patient.Address.City = locationInfo.City;
                    }
                }
            } },
            { "3113", (line, reader, result) => result.Patient.Address.City = line.Value },
            { "3114", (line, reader, result) => result.Patient.Address.CountryCode = line.Value },
            { "3116", (line, reader, result) => result.Order.Insurance.Wop = line.Value },
            { "8405", (line, reader, result) => result.Patient.ExternalPatientId = line.Value },
            { "2002", (line, reader, result) => result.Order.Insurance.HealthInsuranceName = line.Value },
            { "4104", (line, reader, result) => result.Order.Insurance.BillingVKNR = line.Value },
            { "4106", (line, reader, result) => result.Order.Insurance.CostCarrierBillingSection = line.Value },
            { "4109", (line, reader, result) =>
            {
                if (!string.IsNullOrWhiteSpace(line.Value))
                {
                    // Only a date with a nonzero day, month and year is stored. A four-character
                    // value leaves the day at 0 in TransformStringToDateZero, so that form is
                    // never stored here.
                    DateZero insuranceCardReadDate = TransformStringToDateZero(line.Value, StringDateFormat.YearMonthDay);
                    if ((!insuranceCardReadDate.DayZero) && (!insuranceCardReadDate.MonthZero) && (insuranceCardReadDate.Year != 0))
                    {
                        result.Order.Insurance.LastReadTimeOfInsuranceCard = new DateTime(insuranceCardReadDate.Year, insuranceCardReadDate.Month, insuranceCardReadDate.Day);
                    }
                }
            } },
            { "4110", (line, reader, result) =>
            {
                if (!string.IsNullOrWhiteSpace(line.Value))
                {
                    // Any setting other than YearMonthDay takes the other branches of
                    // TransformStringToDateZero, so a four-character value is read month first:
                    // "0224" gives month 2 and year 2024.
                    var dateFormat = reader.UseShortDateFormatForInsuranceStartEnd ? StringDateFormat.YearMonth : StringDateFormat.YearMonthDay;
                    var insuranceCoverageEnding = TransformStringToDateZero(line.Value, dateFormat);
                    // The short form carries no day, so the coverage end is moved to the last day
                    // of the month. Without this, the zero day would fail the check below and
                    // nothing would be stored.
                    if (reader.UseShortDateFormatForInsuranceStartEnd && !insuranceCoverageEnding.MonthZero)
                    {
                        var startOfMonth = new DateTime(insuranceCoverageEnding.Year, insuranceCoverageEnding.Month, 1);
                        // Example: for month 2 of 2024, the first of the following month minus one
                        // day is the 29th, so Day becomes 29.
                        var endOfMonth = startOfMonth.AddMonths(1).AddDays(-1);
                        insuranceCoverageEnding.Day = endOfMonth.Day;
                    }

                    if ((!insuranceCoverageEnding.DayZero) && (!insuranceCoverageEnding.MonthZero) && (insuranceCoverageEnding.Year != 0))
                    {
                        result.Order.Insurance.InsuranceCoverageEnding = new DateTime(insuranceCoverageEnding.Year, insuranceCoverageEnding.Month, insuranceCoverageEnding.Day);
                    }
                }
            } },
            { "4111", (line, reader, result) => result.Order.Insurance.HealthInsuranceNumber = line.Value?.Length == 7 ? "10" + line.Value : line.Value },
            { "4131", (line, readerInstance, data) =>
                {
                    // some labs are sending specialPersonGroup with 0 in front
                    string trimmedLineValue = line.Value.TrimStart('0');
                    // After stripping, "04" is looked up as "4"; a value made only of zeros
                    // becomes empty and maps to Unknown.
                    data.Order.SpecialPersonGroup = SpecialPersonGroupTypes.ContainsKey(trimmedLineValue) ? SpecialPersonGroupTypes[trimmedLineValue] : SpecialPersonGroup.Unknown;
                }
            },
            { "4132", (line, readerInstance, data) =>
                {
                    // some labs are sending dmpIdentifier with 0 in front
                    string trimmedLineValue = line.Value.TrimStart('0');
                    // An unmapped code is cast from 0, so DmpIdentifier receives whichever member
                    // has the numeric value 0.
                    data.Order.DmpIdentifier = (DmpIdentifier) (InternalDmpIdentifiers.Map.ContainsKey(trimmedLineValue) ? (int) InternalDmpIdentifiers.Map[trimmedLineValue] : 0);
                }
            },
            { "4133", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        var dateFormat = reader.UseShortDateFormatForInsuranceStartEnd ? StringDateFormat.YearMonth : StringDateFormat.YearMonthDay;
                        var insuranceCoverageStart = TransformStringToDateZero(line.Value, dateFormat);
                        // The short form has no day, so coverage starts on the 1st: "0324" becomes
                        // the 1st of March 2024. Day is set even when the month is zero, and the
                        // check below still rejects that case.
                        if (reader.UseShortDateFormatForInsuranceStartEnd)
                        {
                            insuranceCoverageStart.Day = 1;
                        }
                        if ((!insuranceCoverageStart.DayZero) && (!insuranceCoverageStart.MonthZero) && (insuranceCoverageStart.Year != 0))
                        {
                            result.Order.Insurance.InsuranceCoverageBeginning = new DateTime(insuranceCoverageStart.Year, insuranceCoverageStart.Month, insuranceCoverageStart.Day);
                        }
                    }
                } },
            { "8403", (line, reader, result) => result.Order.FeeRegulations = FeeRegulationsV2.TryGetValue(line.Value, out var feeRegulation) ? feeRegulation : FeeRegulationsCompatibility.Unknown },
            { "8614", (line, reader, result) => result.Order.BillingBy = BillingBy.ContainsKey(line.Value) ?  BillingBy[line.Value] : fenlaNex.Core.Api.V2.Common.BillingBy.Unkown },

            // Order
            { "4205", (line, reader, result) => result.Order.Orders.Add(line.Value) },
            { "4207", (line, reader, result) => {
                    // Blank diagnoses are skipped, but a repeated diagnosis is added again.
                    if(false == string.IsNullOrWhiteSpace(line.Value))
                        result.Order.Diagnosis.Add(line.Value);
                }

            },

            // ICD-10 Codes
            { "6001", (line, reader, result) => {
                    // Each ICD-10 code is kept once: blank values and codes already in the list
                    // are skipped.
                    if(false == string.IsNullOrWhiteSpace(line.Value) && result.Order.Icd10Codes.Contains(line.Value) == false)
                        result.Order.Icd10Codes.Add(line.Value);
                }

            },

            // Result or Medication
            { "4208", (line, reader, result) => result.Order.ResultAndMedication.Add(line.Value) },

            // First inducer
            { "4217", (line, reader, result) =>
                {
                    // With UseFirstInducer off, the field is still consumed by this handler. It is
                    // dropped rather than stored as an unmapped attachment.
                    if (reader.UseFirstInducer)
                    {
                        result.Order.FirstInducer.Bsnr = line.Value;
                    }
                }
            },
            { "4241", (line, reader, result) =>
                {
                    if (reader.UseFirstInducer)
                    {
                        result.Order.FirstInducer.Lanr = line.Value;
                    }
                }
            },

            // Order Preparation Data
            { "4221", (line, reader, result) => result.Order.TreatmentType = TreatmentTypes.ContainsKey(line.Value) ? TreatmentTypes[line.Value] : OrderPrepareTreatmentType.Unknown },
            { "4229", (line, reader, result) => result.Order.ExclusionNumber = line.Value },
            { "3623", (line, reader, result) => result.Order.PatientWeight = string.IsNullOrWhiteSpace(line.Value) ? result.Order.PatientWeight : line.Value },
            { "3622", (line, reader, result) => result.Order.PatientHeight = string.IsNullOrWhiteSpace(line.Value) ? result.Order.PatientHeight : line.Value },
            { "8504", (line, reader, result) => {
                    // Same rule as the ICD-10 codes: blank entries and entries already listed are
                    // skipped.
                    if(false == string.IsNullOrWhiteSpace(line.Value) && result.Order.MedicationIntakeAtTimeOfSampling.Contains(line.Value) == false)
                        result.Order.MedicationIntakeAtTimeOfSampling.Add(line.Value);
                }
            },

            // Pregnancy
            { "8510", (line, reader, result) => { if (!string.IsNullOrWhiteSpace(line.Value)) {
                // Only "0" and "1" change the flag; any other value leaves IsPregnant as it was.
                if (line.Value.Equals("0", StringComparison.OrdinalIgnoreCase))
                {
                    result.Order.Pregnancy.IsPregnant = false;
                }
                else if (line.Value.Equals("1", StringComparison.OrdinalIgnoreCase))
                {
                    result.Order.Pregnancy.IsPregnant= true;
                }
            } } },
            { "8511", (line, reader, result) => { if (line.Value?.Length == 3)
            {
                // A three-character value holds two digits of weeks and then one digit of days, so
                // "125" gives 12 weeks and 5 days. Each part is parsed separately, so a non-digit
                // day still keeps the weeks, and values of any other length are ignored.
                if (Int32.TryParse(line.Value.Substring(0, 2), out var weekResult))
                {
                    result.Order.Pregnancy.DurationInWeeks = weekResult;
                }
                if (Int32.TryParse(line.Value.Substring(2, 1), out var dayResult))
                {
                    result.Order.Pregnancy.DurationInDays = dayResult;
                }
            } } },
            { "8512", (line, reader, result) => { if (!string.IsNullOrWhiteSpace(line.Value)) {
                // The layout comes from DateFormatFk8512, and only a result with a nonzero day,
                // month and year is stored.
                DateZero dateZero = TransformStringToDateZero(line.Value, reader.DateFormatFk8512);
                if ((!dateZero.DayZero) && (!dateZero.MonthZero) && (dateZero.Year != 0))
                {
                    result.Order.FirstDayOfLastCycle = new DateTime(dateZero.Year, dateZero.Month, dateZero.Day);
                }
            }} },
        };

        /// <summary>
        /// Converts lines of ldt data to OrderPrepare.
        /// </summary>
        /// <param name="lines">Line array to convert to internal information</param>
        /// <returns>Information as an OrderPrepare</returns>
        public OrderPrepare LinesToOrderPrepare(XdtLine[] lines)
        {
            // A null array throws before anything is created. An empty array gives an OrderPrepare
            // whose only added attachment is the raw-data entry.
            if (lines == null)
            {
                throw new ArgumentNullException("lines");
            }

            var result = new OrderPrepare();

            // Create raw data for fallback
            var rawLines = string.Join(Environment.NewLine, lines.Select(l => l.Line));
            // The raw text is joined with the platform newline and encoded with code page 437. It
            // is added before the loop, so it comes ahead of every unmapped-field attachment.
            var rawData = Encoding.GetEncoding(437).GetBytes(rawLines);
            result.Attachments.AddRawData(rawData);
            foreach (var line in lines)
            {
                // Whitespace-only lines are skipped. This includes a lone carriage return, which
                // the fallback pattern in GetLines can capture as a line.
                if (string.IsNullOrEmpty(line.Line.Trim()))
                {
                    continue;
                }
                // A field with a handler never becomes an unmapped attachment, even when its
                // handler does nothing, as the empty handlers for 8000, 8100 and 9212 do. Handlers
                // run in line order, so for single-value fields a later line overwrites an earlier
                // one.
                if (LdtFieldsV2.TryGetValue(line.Field, out var processor))
                {
                    processor(line, this, result);
                    continue;
                }
                // The unmapped attachment keeps the whole original line, length and field prefix
                // included. Lines that did not match the length-and-field layout have an empty
                // field code and also end up here.
                result.Attachments.AddUnhandledLdtField(line.Field, line.Line);
            }

            return result;
        }

        /// <summary>
        /// Splitting is lazy: each record is matched, split and filtered only when the caller
        /// enumerates it, and Filters is read again for every record.
        /// </summary>
        public IEnumerable<XdtRecord> GetRecords(string allLines)
        {
            // '8000' start of record and length of record
            string exp = @"\b\d{3,3}8000.+?(?=\b\d{3,3}8000|\r?$)";
            // Each match runs from a three-digit prefix followed by 8000 up to the next such
            // prefix or the end of the text, and Singleline lets it span line breaks. The word
            // boundary stops a digit run inside a value, such as "12348000", from starting a
            // record, and text before the first record is never returned.
            var matchResult = Regex.Matches(allLines, exp, RegexOptions.Singleline);

            foreach (Match match in matchResult)
            {
                var lines = GetLines(match.Value);

                // ToArray fixes the filtered lines, so the record no longer depends on the lazy
                // GetLines sequence.
                lines = ApplyFilters(lines).ToArray();

                // The record keeps the matched text as it was before filtering, together with the
                // filtered lines.
                yield return new XdtRecord(match.Value, lines.ToArray());
            }
        }

        /// <summary>
        /// Tries to detect the encoding used in the provided data. 
        /// </summary>
        /// <param name="rawLdtData">Content of a ldt file</param>
        /// <param name="encoding">The detected encoding</param>
        /// <returns>Returns true if encoding was correctly detected</returns>
        public bool TryDetectEncoding(byte[] rawLdtData, out System.Text.Encoding encoding)
        {
            if (rawLdtData == null)
            {
                // A null input is logged and then rejected with an exception rather than returning
                // false.
                _logger.Info("TryDetectEncoding failed, rawLdtData is null");
                throw new ArgumentNullException("rawLdtData");
            }
            // ISO-8859-15 is a single-byte encoding, so each byte becomes one character and the
            // lines can be split before the real encoding is known.
            var rawLdtFile = Encoding.GetEncoding("ISO-8859-15").GetString(rawLdtData);

            // The service gets a factory rather than finished lines, so the splitting happens only
            // when the service invokes it.
            return _encodingService.TryGetEncoding(() => GetLines(rawLdtFile), XdtEncodingMapping.Ldt, out encoding);
        }

        private IEnumerable<XdtLine> ApplyFilters(IEnumerable<XdtLine> lines)
        {
            // ToList copies the input, and ApplyFilter's return value is not used. A filter can
            // therefore only affect the result by changing this list, and the filters run in the
            // order they were added to Filters.
            var result = lines.ToList();
            foreach (var filter in Filters)
            {
                filter.ApplyFilter(result);
            }
            return result;
        }

        private IEnumerable<XdtLine> GetLines(string recordContent)
        {
            // A line is either seven leading digits followed by the value up to the line end, or,
            // as a fallback, any non-empty text up to the line end. The seven digits are read as a
            // three-digit length and a four-digit field code. Multiline makes ^ and $ apply per
            // line, and the \r? lookahead keeps a trailing carriage return out of the value.
            // Example: "0123101ABC" gives length "012", field "3101" and value "ABC"; the length
            // is not compared with the real line length.
            string exp = @"^(?<Line>(((?<Length>\d{3,3})(?<Field>\d{4,4})(?<Value>.*?(?=\r?$))))|.+?(?=\r?$))";

            var matchResult = Regex.Matches(recordContent, exp, RegexOptions.Multiline);

            foreach (Match item in matchResult)
            {
                // Groups from the branch that did not match have empty values. A fallback line
                // therefore yields an XdtLine with empty length, field and value and the full text
                // in Line.
                var line =  item.Groups["Line"]?.Value ?? "";
                var length = item.Groups["Length"]?.Value ?? "";
                var field = item.Groups["Field"]?.Value ?? "";
                var value = item.Groups["Value"]?.Value ?? "";

                yield return new XdtLine(length, field, value, line);
            }
        }


        public void ProcessLine(XdtLine line, OrderPrepare orderPrepare)
        {
            // Unlike LinesToOrderPrepare, a line without a handler is silently ignored here, and
            // no raw-data or unmapped attachments are added.
            if (LdtFieldsV2.TryGetValue(line.Field, out var processor))
            {
                processor(line, this, orderPrepare);
            }
        }

        /// <summary>
        /// Converts a string containing a date to a <see cref="fenlaNex.Core.Components.DateZero"/> object.
        /// The string can contain the date in one of the following formats:
        /// YYMM
        /// MMYY
        /// YY?MM
        /// MM?YY
        /// YYMMDD
        /// DDMMYY
        /// YYYYMMDD
        /// DDMMYYYY
        /// </summary>
        /// <param name="dateTimeString">The datetime string to convert</param>
        /// <param name="dateFormat">Specifies whether the year is at the start or at the end of dateTimeString</param>
        private static DateZero TransformStringToDateZero(string dateTimeString, StringDateFormat dateFormat)
        {
            // Only lengths 4, 5, 6 and 8 are parsed; any other length leaves year at 0 and the
            // result is null. Day or month can come out as 0, so short forms give partial DateZero
            // values. Non-digit characters make Convert throw a FormatException, which is not
            // caught here.
            int day = 0, month = 0, year = 0;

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

                // Four-character years always land in 2000 to 2099, while "00" stays 0 and makes
                // the whole result null.
                if (year != 0)
                {
                    year = year + 2000;
                }
            }
            else if (dateTimeString.Length == 5)
            {
                // The character at index 2 is skipped as a separator. With YearMonthDay, "24-03"
                // gives year 2024 and month 3; with any other setting, "03/24" gives month 3 and
                // year 2024.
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
                    year = year + 2000;
                }
            }
            else if (dateTimeString.Length == 6)
            {
                // With YearMonthDay, "240315" reads as year 24, month 3, day 15; with any other
                // setting, it reads as day 24, month 3, year 15.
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
                    // Two-digit years above the current two-digit year are read as 19xx and the
                    // rest as 20xx, so a date in the current year or earlier this century is 20xx.
                    year = year + (year > DateTime.Today.Year % 100 ? 1900 : 2000);
                }
            }
            else if (dateTimeString.Length == 8)
            {
                // Eight-character values carry a four-digit year, which is used without any
                // century adjustment.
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

            // A year of 0 is the only null case, coming from an unsupported length or an all-zero
            // year. Month and day are passed to DateZero exactly as parsed, with no range check.
            return year == 0 ? null : new DateZero(year, month, day);
        }
    }
}
