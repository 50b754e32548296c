/*
 * Turns LDT text into OrderPrepare objects. GetRecords cuts the text into records that each begin
 * at a field 8000 line. It splits each record into XdtLine entries with GetLines and runs them
 * through the configured Filters. LinesToOrderPrepare or ProcessLine then send each line by its
 * four-digit field id to a handler in LdtFieldsV2, which writes into the patient, order and
 * insurance parts of the result; coded values are looked up in the static tables at the end of the
 * class with an Unknown fallback, and dates go through TransformStringToDateZero.
 * TryDetectEncoding reuses GetLines on raw bytes, and the two public date settings must be set
 * before lines are processed because handlers read them at call time.
 */
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.LDT.BL.Common;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Services;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class LdtReader
    {
        private readonly ILog _logger;
        private readonly IEncodingService _encodingService;

        /// <summary>
        /// Date order for field 8512 only; the default reads eight digits as year, month, day,
        /// while MonthYear reads six or eight digits day first.
        /// </summary>
        public StringDateFormat DateFormatFk8512 { get; set; } = StringDateFormat.YearMonthDay;

        /// <summary>
        /// When true, fields 4110 and 4133 are read as month-year values such as "0324" and given
        /// the last or first day of that month; when false they are read year first like other
        /// dates.
        /// </summary>
        public bool UseShortDateFormatForInsuranceStartEnd { get; set; } = false;

        /// <summary>
        /// Used only by GetRecords, which applies the filters in the order they were added;
        /// LinesToOrderPrepare, ProcessLine and TryDetectEncoding do not run them.
        /// </summary>
        public ICollection<IXdtFilter> Filters { get; } = new List<IXdtFilter>();

        /// <summary>
        /// Maps a four-digit field id to its handler. As an instance field initializer it may not
        /// use this, so each handler gets the reader as a parameter to read the instance settings
        /// and reaches the static tables and TransformStringToDateZero directly. The entries for
        /// 8000, 8100 and 9212 do nothing but count as known fields, so LinesToOrderPrepare does
        /// not record them as unhandled.
        /// </summary>
        private Dictionary<string, LdtFieldProcessor> LdtFieldsV2 = new Dictionary<string, LdtFieldProcessor>
        {
            { "8000", (line, reader, result) => { } },
            { "8100", (line, reader, result) => { } },
            { "9212", (line, reader, result) => { } },

            { "0201", (line, reader, result) => result.Order.Bsnr = line.Value },
            { "0212", (line, reader, result) => result.Order.Lanr = line.Value },
            { "3100", (line, reader, result) => result.Patient.PreWord = line.Value },
            { "3101", (line, reader, result) => result.Patient.Lastname = line.Value },
            { "3102", (line, reader, result) => result.Patient.Firstname = line.Value },
            { "3103", (line, reader, result) => result.Patient.DateOfBirth = TransformStringToDateZero(line.Value, StringDateFormat.YearMonthDay) },
            { "3104", (line, reader, result) => result.Patient.Title = line.Value },
            { "3105", (line, reader, result) => result.Order.Insurance.InsurantNumber = line.Value },
            { "3119", (line, reader, result) => result.Order.Insurance.InsurantId = line.Value },
            { "8609", (line, reader, result) => result.Order.Insurance.AccountType = AccountTypes.ContainsKey(line.Value) ? AccountTypes[line.Value] : OrderPrepareAccountType.Unknown },

            {
                "3107", (line, reader, result) =>
                {
                    // A blank value leaves any street already set in place.
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        result.Patient.Address.Street = line.Value;
                    }
                }
            },

            { "3108", (line, reader, result) => result.Order.Insurance.InsuranceType = InsuranceTypes.ContainsKey(line.Value) ? InsuranceTypes[line.Value] : OrderPrepareInsuranceType.Unknown },

            {
                "3109", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        result.Patient.Address.Number = line.Value;
                    }
                }
            },

            { "3110", (line, reader, result) => result.Patient.Gender = GenderTypes.ContainsKey(line.Value) ? GenderTypes[line.Value] : Gender.Unknown },

            {
                "3112", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        // The text is handed to AddressHelper.GetLocationInfo, and country code,
                        // zip and city from its result are each used only where the address has no
                        // value yet, so a 3113 or 3114 line read earlier wins while one read later
                        // overwrites what this line filled in. Zip is set only here.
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
                }
            },

            { "3113", (line, reader, result) => result.Patient.Address.City = line.Value },
            { "3114", (line, reader, result) => result.Patient.Address.CountryCode = line.Value },

            { "3116", (line, reader, result) => result.Order.Insurance.Wop = line.Value },

            { "8405", (line, reader, result) => result.Patient.ExternalPatientId = line.Value },
            { "2002", (line, reader, result) => result.Order.Insurance.HealthInsuranceName = line.Value },
            { "4104", (line, reader, result) => result.Order.Insurance.BillingVKNR = line.Value },
            { "4106", (line, reader, result) => result.Order.Insurance.CostCarrierBillingSection = line.Value },

            {
                "4109", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        DateZero dateZero = TransformStringToDateZero(line.Value, StringDateFormat.YearMonthDay);
                        // Only a date whose DayZero and MonthZero flags are false and whose year
                        // is not 0 is stored; "20240315" sets 2024-03-15.
                        if (dateZero != null && dateZero.DayZero == false && dateZero.MonthZero == false && dateZero.Year != 0)
                        {
                            DateTime insuranceCardLastReadTime = new DateTime(dateZero.Year, dateZero.Month, dateZero.Day);
                            result.Order.Insurance.LastReadTimeOfInsuranceCard = insuranceCardLastReadTime;
                        }
                    }
                }
            },

            {
                "4110", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        var strFormat = reader.UseShortDateFormatForInsuranceStartEnd ? StringDateFormat.MonthYear : StringDateFormat.YearMonthDay;
                        DateZero dateZero = TransformStringToDateZero(line.Value, strFormat);
                        // In short format "0224" is read month first as February 2024 with day 0;
                        // the day is then set to that month's last day, giving 2024-02-29, so the
                        // coverage runs to the end of the month.
                        if (reader.UseShortDateFormatForInsuranceStartEnd && dateZero != null && dateZero.Month >= 1 && dateZero.Month <= 12)
                        {
                            // A month of 0 or greater than 12 skips this block, and the DayZero
                            // and MonthZero check below then rejects the value.
                            var d = new DateTime(dateZero.Year, dateZero.Month, 01);
                            var lastDayOfMonth = d.AddMonths(1).AddDays(-1);
                            dateZero.Day = lastDayOfMonth.Day;
                        }
                        if (dateZero != null && dateZero.DayZero == false && dateZero.MonthZero == false && dateZero.Year != 0)
                        {
                            DateTime coverage = new DateTime(dateZero.Year, dateZero.Month, dateZero.Day);
                            result.Order.Insurance.InsuranceCoverageEnding = coverage;
                        }
                    }
                }
            },

            {
                "4111", (line, reader, result) =>
                {
                    // A seven-character number gets "10" put in front, so "1234567" becomes
                    // "101234567"; any other length, null included, is kept as it is.
                    result.Order.Insurance.HealthInsuranceNumber = line.Value?.Length == 7 ? "10" + line.Value: line.Value;
                }
            },

            {
                "4131", (line, readerInstance, data) =>
                {
                    // Leading zeros are removed to match the table keys, so "04" finds
                    // SpecialAgreement, while "00" becomes an empty key that falls back to
                    // Unknown.
                    var key = line.Value.TrimStart('0');
                    data.Order.SpecialPersonGroup = SpecialPersonGroupTypes.ContainsKey(key)
                        ? SpecialPersonGroupTypes[key]
                        : SpecialPersonGroup.Unknown;
                }
            },

            {
                "4132", (line, readerInstance, data) =>
                {
                    // Same zero trimming as 4131, so "02" maps to DiabetesType2.
                    var key = line.Value.TrimStart('0');
                    data.Order.DmpIdentifier = DmpIdentifierTypes.ContainsKey(key) ? DmpIdentifierTypes[key] : DmpIdentifier.Unknown;
                }
            },


            {
                "4133", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        var strFormat = reader.UseShortDateFormatForInsuranceStartEnd ? StringDateFormat.MonthYear : StringDateFormat.YearMonthDay;
                        DateZero dateZero = TransformStringToDateZero(
                            line.Value,
                            strFormat);
                        // Unlike 4110, the short format sets day 1 with no month range check, so
                        // "0324" becomes 2024-03-01.
                        if (reader.UseShortDateFormatForInsuranceStartEnd && dateZero != null)
                        {
                            dateZero.Day = 1;
                        }
                        if (dateZero != null && dateZero.DayZero == false && dateZero.MonthZero == false && dateZero.Year != 0)
                        {
                            DateTime coverage = new DateTime(dateZero.Year, dateZero.Month, dateZero.Day);
                            result.Order.Insurance.InsuranceCoverageBeginning = coverage;
                        }
                    }
                }
            },

            {
                "8403", (line, reader, result) =>
                {
                    // Codes 3 and 5 both give Eal, and code 0 gives the same value as an unlisted
                    // code.
                    result.Order.FeeRegulations = FeeRegulationsV2.TryGetValue(line.Value, out var fee) ? fee : FeeRegulationsCompatibility.UnknownFeeRegulations;
                }
            },

            { "8614", (line, reader, result) => result.Order.BillingBy = BillingBy.ContainsKey(line.Value) ? BillingBy[line.Value] : fenlaNex.Core.Api.V2.Common.BillingBy.Unknown },
            { "4205", (line, reader, result) => result.Order.Orders.Add(line.Value) },
            { "4207", (line, reader, result) => result.Order.Diagnosis.Add(line.Value) },

            {
                "6001", (line, reader, result) =>
                {
                    // Blank and repeated ICD-10 codes are skipped, so each code is kept once in
                    // order of first appearance, whereas 4205, 4207 and 4208 add every value,
                    // repeats included.
                    if (string.IsNullOrWhiteSpace(line.Value))
                    {
                        return;
                    }

                    if (result.Order.Icd10Codes.Contains(line.Value))
                    {
                        return;
                    }

                    result.Order.Icd10Codes.Add(line.Value);
                }
            },

            { "4208", (line, reader, result) => result.Order.ResultAndMedication.Add(line.Value) },
            { "4217", (line, reader, result) => result.Order.FirstInducer.Bsnr = line.Value },
            { "4221", (line, reader, result) => result.Order.TreatmentType = TreatmentTypes.ContainsKey(line.Value) ? TreatmentTypes[line.Value] : OrderPrepareTreatmentType.Unknown },
            { "4229", (line, reader, result) => result.Order.ExclusionNumber = line.Value },
            { "4241", (line, reader, result) => result.Order.FirstInducer.Lanr = line.Value },

            { "3623", (line, reader, result) => result.Order.PatientWeight = string.IsNullOrWhiteSpace(line.Value) ? result.Order.PatientWeight : line.Value },
            { "3622", (line, reader, result) => result.Order.PatientHeight = string.IsNullOrWhiteSpace(line.Value) ? result.Order.PatientHeight : line.Value },

            {
                "8504", (line, reader, result) =>
                {
                    // Same rule as 6001: blanks and values already in the list are not added.
                    if (string.IsNullOrWhiteSpace(line.Value) || result.Order.MedicationIntakeAtTimeOfSampling.Contains(line.Value))
                    {
                        return;
                    }

                    result.Order.MedicationIntakeAtTimeOfSampling.Add(line.Value);
                }
            },


            {
                "8510", (line, reader, result) =>
                {
                    // Only "0" and "1" change IsPregnant; any other value leaves it as it was.
                    if (string.IsNullOrWhiteSpace(line.Value))
                    {
                        return;
                    }

                    if (line.Value.Equals("0", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Order.Pregnancy.IsPregnant = false;
                    }
                    else if (line.Value.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        result.Order.Pregnancy.IsPregnant = true;
                    }
                }
            },

            {
                "8511", (line, reader, result) =>
                {
                    // Exactly three characters are read, two for weeks and one for days, so "123"
                    // gives 12 weeks and 3 days. Each part is parsed on its own, so "12x" still
                    // sets the weeks.
                    if (line.Value?.Length != 3)
                    {
                        return;
                    }

                    if (int.TryParse(line.Value.Substring(0, 2), out int weeks))
                    {
                        result.Order.Pregnancy.DurationInWeeks = weeks;
                    }

                    if (int.TryParse(line.Value.Substring(2, 1), out int days))
                    {
                        result.Order.Pregnancy.DurationInDays = days;
                    }
                }
            },

            {
                "8512", (line, reader, result) =>
                {
                    if (!string.IsNullOrWhiteSpace(line.Value))
                    {
                        // Unlike the other dates, the order comes from DateFormatFk8512, so with
                        // MonthYear "15032024" is read day first as 2024-03-15.
                        DateZero dateZero = TransformStringToDateZero(
                            line.Value,
                            reader.DateFormatFk8512);
                        if (dateZero != null && dateZero.DayZero == false && dateZero.MonthZero == false && dateZero.Year != 0)
                        {
                            DateTime lmsLastCycle = new DateTime(dateZero.Year, dateZero.Month, dateZero.Day);
                            result.Order.FirstDayOfLastCycle = lmsLastCycle;
                        }
                    }
                }
            }
        };

        public LdtReader()
        { 
            // The same logger is handed to EncodingService and used by TryDetectEncoding.
            _logger = LogManager.GetLogger(nameof(LdtReader));
            _encodingService = new EncodingService(_logger);
        }

        public OrderPrepare LinesToOrderPrepare(XdtLine[] lines)
        {
            if (lines == null)
            {
                throw new ArgumentNullException(nameof(lines));
            }

            var result = new OrderPrepare();

            // The whole input is kept as an attachment: the raw text of every line, joined with
            // the platform newline and encoded as code page 437.
            result.Attachments.AddRawData(Encoding.GetEncoding(437).GetBytes(string.Join(Environment.NewLine, lines.Select(l => l.Line))));

            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // Lines that are empty or only whitespace are neither handled nor recorded as
                // unhandled.
                if (string.IsNullOrEmpty(line.Line.Trim()))
                {
                    continue;
                }

                // Lines are handled in input order, so when a field appears twice a handler that
                // simply assigns keeps the last value, while list handlers add each one.
                if (LdtFieldsV2.TryGetValue(line.Field, out var processor))
                {
                    processor(line, this, result);
                    continue;
                }

                // Fields without a handler are kept with their full text, including lines that did
                // not match the length-field-value shape and so carry an empty field.
                result.Attachments.AddUnhandledLdtField(line.Field, line.Line);
            }

            return result;
        }

        public IEnumerable<XdtRecord> GetRecords(string allLines)
        {
            // Singleline lets the lazy match run across line breaks until the next three digits
            // followed by 8000 at a word boundary, or the end of the text, so each record spans
            // one 8000 line up to the next; text before the first such line belongs to no record.
            string recordRegex = @"\b\d{3,3}8000.+?(?=\b\d{3,3}8000|\r?$)";
            var records = Regex.Matches(allLines, recordRegex, RegexOptions.Singleline);

            // Records are produced lazily, one per match, as the caller enumerates.
            foreach (Match record in records)
            {
                // Filters act on the lines of one record at a time, while the record still carries
                // its unfiltered text.
                IEnumerable<XdtLine> lines = GetLines(record.Value);
                lines = ApplyFilters(lines).ToArray();

                yield return new XdtRecord(record.Value, lines.ToArray());
            }
        }

        public bool TryDetectEncoding(byte[] rawLdtData, out Encoding encoding)
        {
            if (rawLdtData == null)
            {
                _logger.Info($"{nameof(TryDetectEncoding)} failed, {nameof(rawLdtData)} is null");
                throw new ArgumentNullException(nameof(rawLdtData));
            }
            // ISO-8859-15 is single-byte, so each byte becomes one character and the line breaks
            // stay where they are whatever the real encoding is.
            string ldtContent = Encoding.GetEncoding("ISO-8859-15").GetString(rawLdtData);

            // The lines are passed as a callback, so GetLines runs only when the service calls it;
            // the filters are not applied here.
            return _encodingService.TryGetEncoding(() => GetLines(ldtContent), XdtEncodingMapping.Ldt, out encoding);
        }

        private IEnumerable<XdtLine> ApplyFilters(IEnumerable<XdtLine> lines)
        {
            // The input is copied into one list that every filter receives in turn, in the order
            // they were added, so any change a filter makes to it is what the next filter and the
            // record get.
            List<XdtLine> afterFiltered = lines.ToList();

            foreach (IXdtFilter filter in Filters)
            {
                filter.ApplyFilter(afterFiltered);
            }

            return afterFiltered;
        }

        private IEnumerable<XdtLine> GetLines(string recordContent)
        {
            // Multiline makes ^ match at each line start. A line that begins with three digits and
            // then four digits is split into Length, Field and Value, the value stopping before an
            // optional carriage return, so "0153101Muster" gives "015", "3101" and "Muster"; any
            // other line falls to the second branch and fills only Line.
            string lineRegex = @"^(?<Line>(((?<Length>\d{3,3})(?<Field>\d{4,4})(?<Value>.*?(?=\r?$))))|.+?(?=\r?$))";
            var fields = Regex.Matches(recordContent, lineRegex, RegexOptions.Multiline);

            foreach (Match field in fields)
            {
                // A group that took no part in the match has an empty Value, so lines of the
                // second kind come out with empty length, field and value.
                var line = field.Groups["Line"]?.Value ?? "";
                var length = field.Groups["Length"]?.Value ?? "";
                var lineField = field.Groups["Field"]?.Value ?? "";
                var value = field.Groups["Value"]?.Value ?? "";

                // The length prefix is passed on as read and is not checked against the value.
                yield return new XdtLine(length, lineField, value, line);
            }
        }

        #region API v2

        /// <summary>
        /// Handles one line the way LinesToOrderPrepare does, but unknown fields are ignored, blank
        /// lines are not skipped and no raw data is attached.
        /// </summary>
        public void ProcessLine(XdtLine line, OrderPrepare orderPrepare)
        {
            if (LdtFieldsV2.TryGetValue(line.Field, out var processor))
            {
                processor(line, this, orderPrepare);
            }
        }

        /// <summary>
        /// Reads a date by its length: 4 is year and month, 5 the same with a middle character
        /// skipped, 6 a two-digit year with day, 8 a four-digit year with day. Any format other
        /// than YearMonthDay selects the month-first or day-first order. Other lengths, empty text
        /// included, leave the year at 0 and give null, as does a zero year such as "0000".
        /// Non-digits in the read positions make Convert throw.
        /// </summary>
        private static DateZero TransformStringToDateZero(string dateTimeString, StringDateFormat dateFormat)
        {
            int tagDay = 0,
                tagMonth = 0,
                tagYear = 0;
            if (dateTimeString.Length == 4)
            {
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    tagYear = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(2, 2));
                }
                else
                {
                    tagMonth = Convert.ToInt16(dateTimeString.Substring(0, 2));
                    tagYear = Convert.ToInt16(dateTimeString.Substring(2, 2));
                }
                // Four-character forms carry no day, so day stays 0, and a two-digit year lands in
                // 2000 to 2099; "0324" read month first gives March 2024.
                if (tagYear != 0) tagYear = tagYear + 2000;
            }
            else if (dateTimeString.Length == 5)
            {
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    tagYear = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    // Index 2 is skipped, so "24.03" gives year 2024 and month 3, and "03/24" read
                    // month first gives the same.
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(3, 2));
                }
                else
                {
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    tagYear = Convert.ToInt32(dateTimeString.Substring(3, 2));
                }
                if (tagYear != 0) tagYear = tagYear + 2000;
            }
            else
            if (dateTimeString.Length == 6)
            {
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    tagYear = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    tagDay = Convert.ToInt32(dateTimeString.Substring(4, 2));
                }
                else
                {
                    tagDay = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    tagYear = Convert.ToInt32(dateTimeString.Substring(4, 2));
                }
                // A six-digit date has a two-digit year with a pivot at the current two-digit
                // year. For example "850312" gives 1985-03-12, while "150312" gives 2015-03-12.
                if (tagYear != 0) tagYear = tagYear > DateTime.Today.Year % 100 ? tagYear + 1900 : tagYear + 2000;
            }
            else
            if (dateTimeString.Length == 8)
            {
                // Eight-character years are used as written, with no pivot.
                if (dateFormat == StringDateFormat.YearMonthDay)
                {
                    tagYear = Convert.ToInt32(dateTimeString.Substring(0, 4));
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(4, 2));
                    tagDay = Convert.ToInt32(dateTimeString.Substring(6, 2));
                }
                else
                {
                    tagDay = Convert.ToInt32(dateTimeString.Substring(0, 2));
                    tagMonth = Convert.ToInt32(dateTimeString.Substring(2, 2));
                    tagYear = Convert.ToInt32(dateTimeString.Substring(4, 4));
                }
            }
            return tagYear == 0 ? null : new DateZero(tagYear, tagMonth, tagDay);
        }


        /// <summary>
        /// Keys are matched exactly and case-sensitively; an unlisted code takes the Unknown
        /// fallback in its handler.
        /// </summary>
        private static readonly Dictionary<string, OrderPrepareAccountType> AccountTypes = new Dictionary<string, OrderPrepareAccountType>()
        {
            { "K", OrderPrepareAccountType.PublicHealthClientAccount },
            { "P", OrderPrepareAccountType.PublicHealthClientMedicalInsurance },
            { "X", OrderPrepareAccountType.Insurance },
            { "E", OrderPrepareAccountType.University }
        };

        private static readonly Dictionary<string, OrderPrepareInsuranceType> InsuranceTypes = new Dictionary<string, OrderPrepareInsuranceType>()
        {
            { "1", OrderPrepareInsuranceType.Public },
            { "3", OrderPrepareInsuranceType.Private },
            { "5", OrderPrepareInsuranceType.WorkmenCompensation },
        };

        /// <summary>
        /// Accepts both numeric and letter codes; "U" maps to Unknown, the same value an unlisted
        /// code gets.
        /// </summary>
        private static readonly Dictionary<string, Gender> GenderTypes = new Dictionary<string, Gender>()
        {
            { "1", Gender.Male },
            { "2", Gender.Female },
            { "M", Gender.Male },
            { "W", Gender.Female },
            { "U", Gender.Unknown },
            { "X", Gender.Divers },
            { "D", Gender.Absent }
        };

        private static readonly Dictionary<string, OrderPrepareTreatmentType> TreatmentTypes = new Dictionary<string, OrderPrepareTreatmentType>()
        {
            { "1", OrderPrepareTreatmentType.Regular},
            { "2", OrderPrepareTreatmentType.CaseOfEmergency},
            { "3", OrderPrepareTreatmentType.Night },
            { "4", OrderPrepareTreatmentType.Retreatment }
        };

        private static IReadOnlyDictionary<string, FeeRegulationsCompatibility> FeeRegulationsV2 { get; } = new Dictionary<string, FeeRegulationsCompatibility>()
        {
            { "0", FeeRegulationsCompatibility.UnknownFeeRegulations },
            { "1", FeeRegulationsCompatibility.Tarmed },
            { "2", FeeRegulationsCompatibility.Gebara },
            { "3", FeeRegulationsCompatibility.Eal },
            { "4", FeeRegulationsCompatibility.PublicHealth },
            { "5", FeeRegulationsCompatibility.Eal },
            { "6", FeeRegulationsCompatibility.Private }
        };

        /// <summary>
        /// This property is named BillingBy and so hides the enum type of the same name inside the
        /// class, which is why the enum is written with its full namespace here and in the 8614
        /// handler. Codes 1 and 2 give the same value.
        /// </summary>
        private static IReadOnlyDictionary<string, fenlaNex.Core.Api.V2.Common.BillingBy> BillingBy { get; } = new Dictionary<string, fenlaNex.Core.Api.V2.Common.BillingBy>()
        {
            { "1", fenlaNex.Core.Api.V2.Common.BillingBy.ServiceProvider },
            { "2", fenlaNex.Core.Api.V2.Common.BillingBy.ServiceProvider },
        };

        /// <summary>
        /// Keys have no leading zeros because the 4131 and 4132 handlers trim them before lookup.
        /// </summary>
        private static IReadOnlyDictionary<string, DmpIdentifier> DmpIdentifierTypes { get; } = new Dictionary<string, DmpIdentifier>
        {
            { "1", DmpIdentifier.DiabetesType1 },
            { "2", DmpIdentifier.DiabetesType2 },
            { "3", DmpIdentifier.Asthma },
            { "4", DmpIdentifier.CoronaryHeartDiseaseAngina },
            { "5", DmpIdentifier.CoronaryHeartDiseaseHeartFailure },
            { "6", DmpIdentifier.Adiposity }
        };

        private static IReadOnlyDictionary<string, SpecialPersonGroup> SpecialPersonGroupTypes { get; } = new Dictionary<string, SpecialPersonGroup>
        {
            { "4", SpecialPersonGroup.SpecialAgreement },
            { "6", SpecialPersonGroup.A },
            { "7", SpecialPersonGroup.U },
            { "8", SpecialPersonGroup.S },
            { "9", SpecialPersonGroup.G }
        };

        #endregion
    }

    /// <summary>
    /// The member names only fit four- and five-character values; for six and eight characters
    /// MonthYear means day, month, year. MonthYear is 0 and so is the value of an unset field of
    /// this type.
    /// </summary>
    public enum StringDateFormat
    {
        YearMonthDay = 1,
        MonthYear = 0
    }
}
