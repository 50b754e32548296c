/*
 * Turns one '@'-separated barcode text into a new OrderPrepare, choosing the field layout from the
 * code in the first field. Layouts "0005", "5002" and "5009" read patient, address, insurance,
 * treatment and sampling data from fixed positions. Layouts "5013" and "5097" read a
 * caret-separated name block and a dotted date, and can mark the order as Private.
 * ScanOrderPrepareWithBouderon reads the same three lab layouts but, when a flag field holds "F",
 * takes most patient and insurance values from a second '@'-separated string instead. Both methods
 * raise the project's validation exceptions for a birth date or sampling time that is not in the
 * past, and for an unknown layout code. The three static setter tables assign a single string
 * value to one OrderPrepare property, chosen by list position.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.Barcode.Exceptions;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.GDT.BL.Exceptions;
using fenlaNex.Core;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using log4net;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    public static partial class Pattern
    {

        /// <summary>
        /// Shared by both scan methods; each field of the split barcode content is written at Debug
        /// level, with its index, after NUL characters have been replaced.
        /// </summary>
        static ILog _log = LogManager.GetLogger(typeof(Pattern));

        /// <summary>
        /// Position-indexed setters: entry i writes one string value into an OrderPrepare. Each
        /// value is cast with (string), so a boxed non-string throws InvalidCastException. The
        /// second and third entries strip leading '0' characters before the dictionary lookup, so
        /// "07" is looked up as "7"; a missing key gives SpecialPersonGroup.None or a DmpIdentifier
        /// cast from 0. A null value makes those two entries throw NullReferenceException at
        /// TrimStart. This list has 33 entries, and entry 24 ignores its value, so Lastname sits at
        /// index 25 here.
        /// </summary>
        private static readonly List<Action<OrderPrepare, object>> FirstFieldSetters = new List<Action<OrderPrepare, object>>
        {
            (order, value) =>
            {
                // Only "1", "3" and "5" are mapped. Any other code leaves the current
                // InsuranceType as it was, whereas the scan methods below fall back to Gkv.
                switch ((string)value)
                {
                    case "1":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardPrivatePatient;
                        break;
                    case "3":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardInsurancePatient;
                        break;
                    case "5":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Bg;
                        break;
                }
            },
            (order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                Utils.SpecialPersonGroups[((string)value).TrimStart(new char[] { '0' })] : SpecialPersonGroup.None,
            (order, value) => order.Order.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[] { '0' })] : 0),
            (order, value) => order.Order.Bsnr = (string)value,
            (order, value) => order.Order.Lanr = (string)value,
            (order, value) =>
            {
                // Maps the letters "M", "W", "X" and "D". Any other letter, including lower case,
                // leaves Patient.Gender unchanged.
                switch ((string)value)
                {
                    case "M":
                        order.Patient.Gender = Gender.Male;
                        break;
                    case "W":
                        order.Patient.Gender = Gender.Female;
                        break;
                    case "X":
                        order.Patient.Gender = Gender.Diverse;
                        break;
                    case "D":
                        order.Patient.Gender = Gender.Unknown;
                        break;
                }
            },
            (order, value) => order.Patient.Title = (string)value,
            (order, value) => order.Patient.AdditionalName = (string)value,
            (order, value) => order.Patient.PreWord = (string)value,
            (order, value) => order.Patient.Address.Zip = (string)value,
            (order, value) => order.Patient.Address.City = (string)value,
            (order, value) => order.Patient.Address.Street = (string)value,
            (order, value) => order.Patient.Address.Number = (string)value,
            (order, value) => order.Patient.Address.CountryCode = (string)value,
            (order, value) => order.Patient.PostBox.Zip = (string)value,
            (order, value) => order.Patient.PostBox.City = (string)value,
            (order, value) => order.Patient.PostBox.PostBox = (string)value,
            (order, value) => order.Patient.PostBox.CountryCode = (string)value,
            (order, value) =>
            {
                // Codes "1" to "4" select a TreatmentType. Other values keep the existing one,
                // while the scan methods set None in that case.
                switch ((string)value)
                {
                    case "1":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.OutPatient;
                        break;
                    case "2":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.SpecializedArea;
                        break;
                    case "3":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.Zek;
                        break;
                    case "4":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.House;
                        break;
                }
            },
            (order, value) => order.Order.Accident = (string)value == "1",
            (order, value) => order.Order.ExclusionNumber = (string)value,
            (order, value) =>
            {
                // Sets only the calendar part of TakingDateTime and keeps the hour, minute and
                // second already stored. If the string does not convert, the order is left
                // untouched.
                DateTime? date = Utils.ConvertStringToDate((string)value);
                if (date.HasValue)
                {
                    // When no sampling time exists yet, the current moment supplies the time of
                    // day, so a date-only value is stamped with the clock time at which it was
                    // applied.
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    // Rebuilding through the constructor drops milliseconds. Example: a stored
                    // 14:30:05 combined with a parsed date keeps 14:30:05 on the new day.
                    order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
                        order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                }
            },
            (order, value) =>
            {
                // Mirror of the date setter: it keeps the stored day and replaces hour, minute and
                // second. Applied on its own, the day comes from DateTime.Now, so the time lands
                // on today.
                DateTime? time = Utils.ConvertStringToTime((string)value);
                if (time.HasValue)
                {
                    // Either setter may run first. Once both have run, the result holds the parsed
                    // date and the parsed time, because each one only overwrites its own half.
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    // Example: stored day with 00:00:00 and a parsed 08:15:00 give the same day at
                    // 08:15:00.
                    order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day,
                        time.Value.Hour, time.Value.Minute, time.Value.Second);
                }
            },
            (order, value) => order.Order.Diagnosis.Add((string)value),
            (order, value) => { },
            (order, value) => order.Patient.Lastname = (string)value,
            (order, value) => order.Patient.Firstname = (string)value,
            (order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value),
            (order, value) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value),
            (order, value) =>
            {
                // Only a value of exactly seven characters is changed. Null, shorter and longer
                // values are stored as they are.
                string number = (string)value;
                // Example: "1234567" becomes "101234567", nine characters. "123456789" stays
                // unchanged.
                if (number != null && number.Length == 7)
                {
                    number = "10" + number;
                }
                order.Order.Insurance.HealthInsuranceNumber = number;
            },
            (order, value) => order.Order.Insurance.HealthInsuranceName = (string)value,
            (order, value) => order.Order.Insurance.Wop = (string)value,
            (order, value) =>
            {
                // The value goes to InsurantId or InsurantNumber depending on how InsurantNumber
                // classifies it. An Error result leaves both properties empty instead of failing
                // the import.
                switch (InsurantNumber.GetInsurantNumberType((string)value))
                {
                    case InsurantNumberType.Iknr:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    case InsurantNumberType.Kvnr:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.Error:
                        break;
                    default:
                        // Reached only if GetInsurantNumberType returns an enum value other than
                        // the three handled above.
                        throw new InvalidOperationException();
                }
            }
        };

        /// <summary>
        /// Same setters in the same order as FirstFieldSetters, but with no entry that ignores its
        /// value. From Lastname onward each setter is therefore one index lower: Lastname is 24 and
        /// the insurant-number setter is 31, giving 32 entries.
        /// </summary>
        private static readonly List<Action<OrderPrepare, object>> SecondFieldSetters = new List<Action<OrderPrepare, object>>
        {
            (order, value) =>
            {
                // Codes other than "1", "3" and "5" leave InsuranceType as set before.
                switch ((string)value)
                {
                    case "1":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardPrivatePatient;
                        break;
                    case "3":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardInsurancePatient;
                        break;
                    case "5":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Bg;
                        break;
                }
            },
            (order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                Utils.SpecialPersonGroups[((string)value).TrimStart(new char[] { '0' })] : SpecialPersonGroup.None,
            (order, value) => order.Order.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[] { '0' })] : 0),
            (order, value) => order.Order.Bsnr = (string)value,
            (order, value) => order.Order.Lanr = (string)value,
            (order, value) =>
            {
                // Unlisted letters keep the gender that was already on the patient.
                switch ((string)value)
                {
                    case "M":
                        order.Patient.Gender = Gender.Male;
                        break;
                    case "W":
                        order.Patient.Gender = Gender.Female;
                        break;
                    case "X":
                        order.Patient.Gender = Gender.Diverse;
                        break;
                    case "D":
                        order.Patient.Gender = Gender.Unknown;
                        break;
                }
            },
            (order, value) => order.Patient.Title = (string)value,
            (order, value) => order.Patient.AdditionalName = (string)value,
            (order, value) => order.Patient.PreWord = (string)value,
            (order, value) => order.Patient.Address.Zip = (string)value,
            (order, value) => order.Patient.Address.City = (string)value,
            (order, value) => order.Patient.Address.Street = (string)value,
            (order, value) => order.Patient.Address.Number = (string)value,
            (order, value) => order.Patient.Address.CountryCode = (string)value,
            (order, value) => order.Patient.PostBox.Zip = (string)value,
            (order, value) => order.Patient.PostBox.City = (string)value,
            (order, value) => order.Patient.PostBox.PostBox = (string)value,
            (order, value) => order.Patient.PostBox.CountryCode = (string)value,
            (order, value) =>
            {
                // Non-matching codes do not reset TreatmentType.
                switch ((string)value)
                {
                    case "1":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.OutPatient;
                        break;
                    case "2":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.SpecializedArea;
                        break;
                    case "3":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.Zek;
                        break;
                    case "4":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.House;
                        break;
                }
            },
            (order, value) => order.Order.Accident = (string)value == "1",
            (order, value) => order.Order.ExclusionNumber = (string)value,
            (order, value) =>
            {
                // Date half of TakingDateTime: it keeps the existing time of day or takes the
                // current one.
                DateTime? date = Utils.ConvertStringToDate((string)value);
                if (date.HasValue)
                {
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
                        order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                }
            },
            (order, value) =>
            {
                // Time half of TakingDateTime: it keeps the existing day or takes today.
                DateTime? time = Utils.ConvertStringToTime((string)value);
                if (time.HasValue)
                {
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day,
                        time.Value.Hour, time.Value.Minute, time.Value.Second);
                }
            },
            (order, value) => order.Order.Diagnosis.Add((string)value),
            (order, value) => order.Patient.Lastname = (string)value,
            (order, value) => order.Patient.Firstname = (string)value,
            (order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value),
            (order, value) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value),
            (order, value) =>
            {
                // A seven-character number gets "10" in front, for example "7654321" becomes
                // "107654321".
                string number = (string)value;
                if (number != null && number.Length == 7)
                {
                    number = "10" + number;
                }
                order.Order.Insurance.HealthInsuranceNumber = number;
            },
            (order, value) => order.Order.Insurance.HealthInsuranceName = (string)value,
            (order, value) => order.Order.Insurance.Wop = (string)value,
            (order, value) =>
            {
                // Sorts the number into InsurantId or InsurantNumber. An Error classification
                // stores nothing.
                switch (InsurantNumber.GetInsurantNumberType((string)value))
                {
                    case InsurantNumberType.Iknr:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    case InsurantNumberType.Kvnr:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.Error:
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        };

        /// <summary>
        /// Same order and length as SecondFieldSetters. The only difference is the gender entry,
        /// which knows "M", "W" and "X" but not "D".
        /// </summary>
        private static readonly List<Action<OrderPrepare, object>> ThirdFieldSetters = new List<Action<OrderPrepare, object>>
        {
            (order, value) =>
            {
                switch ((string)value)
                {
                    case "1":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardPrivatePatient;
                        break;
                    case "3":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.GkvStandardInsurancePatient;
                        break;
                    case "5":
                        order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Bg;
                        break;
                }
            },
            (order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                Utils.SpecialPersonGroups[((string)value).TrimStart(new char[] { '0' })] : SpecialPersonGroup.None,
            (order, value) => order.Order.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[] { '0' })) ?
                (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[] { '0' })] : 0),
            (order, value) => order.Order.Bsnr = (string)value,
            (order, value) => order.Order.Lanr = (string)value,
            (order, value) =>
            {
                // Here "D" falls through like any other unlisted letter, so the patient's gender
                // stays as it was.
                switch ((string)value)
                {
                    case "M":
                        order.Patient.Gender = Gender.Male;
                        break;
                    case "W":
                        order.Patient.Gender = Gender.Female;
                        break;
                    case "X":
                        order.Patient.Gender = Gender.Diverse;
                        break;
                }
            },
            (order, value) => order.Patient.Title = (string)value,
            (order, value) => order.Patient.AdditionalName = (string)value,
            (order, value) => order.Patient.PreWord = (string)value,
            (order, value) => order.Patient.Address.Zip = (string)value,
            (order, value) => order.Patient.Address.City = (string)value,
            (order, value) => order.Patient.Address.Street = (string)value,
            (order, value) => order.Patient.Address.Number = (string)value,
            (order, value) => order.Patient.Address.CountryCode = (string)value,
            (order, value) => order.Patient.PostBox.Zip = (string)value,
            (order, value) => order.Patient.PostBox.City = (string)value,
            (order, value) => order.Patient.PostBox.PostBox = (string)value,
            (order, value) => order.Patient.PostBox.CountryCode = (string)value,
            (order, value) =>
            {
                // Codes "1" to "4" only. Anything else keeps the previous TreatmentType.
                switch ((string)value)
                {
                    case "1":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.OutPatient;
                        break;
                    case "2":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.SpecializedArea;
                        break;
                    case "3":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.Zek;
                        break;
                    case "4":
                        order.Order.TreatmentType = OrderPrepareTreatmentType.House;
                        break;
                }
            },
            (order, value) => order.Order.Accident = (string)value == "1",
            (order, value) => order.Order.ExclusionNumber = (string)value,
            (order, value) =>
            {
                // Merges the parsed day with the time already stored, or with the current time
                // when none is stored.
                DateTime? date = Utils.ConvertStringToDate((string)value);
                if (date.HasValue)
                {
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
                        order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                }
            },
            (order, value) =>
            {
                // Merges the parsed time with the day already stored, or with today when none is
                // stored.
                DateTime? time = Utils.ConvertStringToTime((string)value);
                if (time.HasValue)
                {
                    order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                    order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day,
                        time.Value.Hour, time.Value.Minute, time.Value.Second);
                }
            },
            (order, value) => order.Order.Diagnosis.Add((string)value),
            (order, value) => order.Patient.Lastname = (string)value,
            (order, value) => order.Patient.Firstname = (string)value,
            (order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value),
            (order, value) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value),
            (order, value) =>
            {
                // Same seven-character rule: "10" is prefixed so the value has nine characters.
                string number = (string)value;
                if (number != null && number.Length == 7)
                {
                    number = "10" + number;
                }
                order.Order.Insurance.HealthInsuranceNumber = number;
            },
            (order, value) => order.Order.Insurance.HealthInsuranceName = (string)value,
            (order, value) => order.Order.Insurance.Wop = (string)value,
            (order, value) =>
            {
                // An unclassifiable number is ignored and any other unexpected classification
                // throws.
                switch (InsurantNumber.GetInsurantNumberType((string)value))
                {
                    case InsurantNumberType.Iknr:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    case InsurantNumberType.Kvnr:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.Error:
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        };

        /// <summary>
        /// Builds a fresh OrderPrepare from one barcode string. Every field index is read without a
        /// bounds check, so content with too few '@' fields throws IndexOutOfRangeException. For
        /// example, a "0005" barcode needs at least 94 fields because Diagnosis comes from index
        /// 93.
        /// </summary>
        public static OrderPrepare ScanOrderPrepare(string content)
        {
            // Split keeps empty fields, so "A@@B" yields three entries and the fixed positions
            // still line up when a field is blank. A null content throws NullReferenceException
            // here.
            string[] arr = content.Split('@');
            for (int i = 0; i < arr.Length; i++)
            {
                // NUL padding turns into spaces, so a fixed-width field filled with NULs compares
                // equal to a run of spaces in the CostNetHep checks below.
                arr[i] = arr[i].Replace('\0', ' ');
                // Logs the cleaned value of every field, including patient data, at Debug level.
                _log.Debug("Erkanntes Muster " + i + ":" + arr[i]);
            }

            // Assigned only in the "5013" and "5097" branches; the lab layouts never read it.
            bool isprivate;
            // The first field selects the layout. Any code not listed reaches the default branch
            // and raises ImportNotValidBarcodeException.
            switch (arr[0])
            {
                // In this layout the names are at 4 and 5, the birth date at 6, the practice
                // fields at 7 and 8, the address block at 13 to 25, treatment data at 31 to 34,
                // insurance at 35 to 44, the sampling time at 45 and the diagnosis at 93.
                case ("0005"): //Ärztlicher Auftrag für Laboranalysen
                    var order1 = new OrderPrepare();
                    // Taken verbatim, unlike the "5013"/"5097" branches, which pass it through
                    // ConvertStringToBarcodeId.
                    order1.Order.BarcodeNumber = arr[1];
                    // The name fields must be at least 30 and 25 characters long, or Substring
                    // throws ArgumentOutOfRangeException. TrimEnd then removes the padding, so
                    // "Abc" followed by 27 spaces becomes "Abc".
                    order1.Patient.Lastname = arr[4].Substring(0, 30).TrimEnd();
                    order1.Patient.Firstname = arr[5].Substring(0, 25).TrimEnd();
                    // Whatever ConvertStringToDate returns is stored as is, including null.
                    order1.Patient.DateOfBirth = Utils.ConvertStringToDate(arr[6]);
                    // A lifted comparison with a null birth date is false, so an unreadable date
                    // passes. A birth date equal to the current moment is rejected like a later
                    // one.
                    if (order1.Patient.DateOfBirth >= DateTime.Now){
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }
                    // Unlike the setter tables, every unmatched code, blank included, ends as Gkv.
                    order1.Order.Insurance.InsuranceType = arr[35] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[35] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[35] == "5" ? OrderPrepareInsuranceType.Bg :
                        OrderPrepareInsuranceType.Gkv;
                    order1.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(arr[36]);

                    // The padding is written back into arr, so the next read of index 37 sees the
                    // nine-character value. For example "1234567" becomes "101234567".
                    if (arr[37] != null && arr[37].Length == 7)
                    {
                        arr[37] = "10" + arr[37];
                    }

                    order1.Order.Insurance.HealthInsuranceNumber = arr[37];
                    order1.Order.Insurance.HealthInsuranceName = arr[38];
                    order1.Order.Insurance.Wop = arr[39];
                    // Routes index 40 to InsurantId or InsurantNumber by its classified type. An
                    // Error type leaves both unset.
                    switch (InsurantNumber.GetInsurantNumberType(arr[40]))
                    {
                        case InsurantNumberType.Iknr:
                            order1.Order.Insurance.InsurantId = arr[40];
                            break;
                        case InsurantNumberType.Kvnr:
                            order1.Order.Insurance.InsurantNumber = arr[40];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            // Only an enum value outside the three listed cases gets here, and
                            // that aborts the whole scan.
                            throw new InvalidOperationException();
                    }

                    // Leading zeros are stripped before the lookup, so "07" and "7" find the same
                    // entry. An unknown code becomes SpecialPersonGroup.None.
                    order1.Order.Insurance.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(arr[41].TrimStart(new char[] { '0' })) ?
                        Utils.SpecialPersonGroups[arr[41].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;
                    // The dictionary value is cast back to DmpIdentifier. An unknown code gives
                    // the enum value numbered 0.
                    order1.Order.Insurance.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                        Utils.DmpIdentifiers[arr[42].TrimStart(new char[] { '0' })] : 0);
                    // Copied without conversion or trimming.
                    order1.Order.Insurance.InsuranceIdentifier = arr[43];
                    // Exactly eight spaces, which also covers eight NULs after the earlier
                    // replacement, means no date. Any other text, including an empty field, goes
                    // to ConvertStringToDate.
                    order1.Order.Insurance.CostNetHep = arr[44] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[44]);

                    // Practice fields are stored raw, with no trimming or validation.
                    order1.Order.Bsnr = arr[7];
                    order1.Order.Lanr = arr[8];
                    // "D" and every unlisted or blank letter map to Unknown, so this field always
                    // receives a value.
                    order1.Patient.Gender = arr[13] == "M" ? Gender.Male :
                        arr[13] == "W" ? Gender.Female :
                        arr[13] == "X" ? Gender.Diverse :
                        arr[13] == "D" ? Gender.Unknown : Gender.Unknown;
                    // Indices 14 to 25 are copied straight into title, name parts, street address
                    // and post box, with their padding intact.
                    order1.Patient.Title = arr[14];
                    order1.Patient.AdditionalName = arr[15];
                    order1.Patient.PreWord = arr[16];
                    order1.Patient.Address.Zip = arr[17];
                    order1.Patient.Address.City = arr[18];
                    order1.Patient.Address.Street = arr[19];
                    order1.Patient.Address.Number = arr[20];
                    order1.Patient.Address.CountryCode = arr[21];
                    order1.Patient.PostBox.Zip = arr[22];
                    order1.Patient.PostBox.City = arr[23];
                    order1.Patient.PostBox.PostBox = arr[24];
                    order1.Patient.PostBox.CountryCode = arr[25];

                    // Codes "1" to "4" select a type; anything else sets None instead of leaving
                    // the default.
                    order1.Order.TreatmentType = arr[31] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[31] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[31] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[31] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;
                    // True only for exactly "1". "01", " 1" and blank all give false.
                    order1.Order.Accident = arr[32] == "1";
                    // Stored without trimming.
                    order1.Order.ExclusionNumber = arr[33];
                    // The date comes first. The time at index 45 is merged into it only when both
                    // convert.
                    order1.Order.TakingDateTime = Utils.ConvertStringToDate(arr[34]);
                    // Parsed even when the date failed; in that case it is simply discarded.
                    DateTime? time1 = Utils.ConvertStringToTime(arr[45]);
                    // With a date but no readable time, TakingDateTime keeps whatever time of day
                    // ConvertStringToDate produced.
                    if (order1.Order.TakingDateTime != null && time1 != null)
                    {

                        // Example: a parsed day plus a time of 09:05:30 gives that day at
                        // 09:05:30, with no milliseconds.
                        order1.Order.TakingDateTime = new DateTime(order1.Order.TakingDateTime.Value.Year, order1.Order.TakingDateTime.Value.Month, order1.Order.TakingDateTime.Value.Day,
                            time1.Value.Hour, time1.Value.Minute, time1.Value.Second);
                    }
                    // The future check runs after the merge, so a sample dated today but timed
                    // later than now is rejected.
                    if(order1.Order.TakingDateTime != null)
                    {
                        // Equal to now counts as invalid, the same rule as for the birth date.
                        if(order1.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message = "Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // Only one diagnosis is read, from index 93. It is added even when that field
                    // is blank.
                    order1.Order.Diagnosis.Add(arr[93]);

                    // The order is complete at this point; no setter tables are applied
                    // afterwards.
                    return order1;
                // This layout has one extra field before the names, so most positions are one
                // higher than in "0005": names at 5 and 6, birth date at 7, insurance at 36 to 45,
                // sampling time at 46 and diagnosis at 95.
                case ("5002"): //Ärztlicher Auftrag für Laboranalysen
                    var order2 = new OrderPrepare();

                    order2.Order.BarcodeNumber = arr[1];
                    // There is no fixed-length cut here, only trailing padding is removed, so
                    // names of any length are accepted.
                    order2.Patient.Lastname = arr[5].TrimEnd();
                    order2.Patient.Firstname = arr[6].TrimEnd();
                    order2.Patient.DateOfBirth = Utils.ConvertStringToDate(arr[7]);
                    // A null birth date passes because the lifted comparison returns false.
                    if (order2.Patient.DateOfBirth >= DateTime.Now)
                    {
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }
                    // Codes "1", "3" and "5" are recognised; everything else, blank included,
                    // becomes Gkv.
                    order2.Order.Insurance.InsuranceType = arr[36] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[36] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[36] == "5" ? OrderPrepareInsuranceType.Bg :
                        OrderPrepareInsuranceType.Gkv;
                    order2.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(arr[37]);
                    // This branch applies no seven-character "10" prefix, so the value from index
                    // 38 is stored exactly as read.
                    order2.Order.Insurance.HealthInsuranceNumber = arr[38];
                    order2.Order.Insurance.HealthInsuranceName = arr[39];
                    order2.Order.Insurance.Wop = arr[40];
                    // The number at index 41 is classified; Error leaves both insurant fields
                    // empty.
                    switch (InsurantNumber.GetInsurantNumberType(arr[41]))
                    {
                        case InsurantNumberType.Iknr:
                            order2.Order.Insurance.InsurantId = arr[41];
                            break;
                        case InsurantNumberType.Kvnr:
                            order2.Order.Insurance.InsurantNumber = arr[41];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }

                    // Zeros are stripped before the lookup, as in "0005", but from index 42.
                    order2.Order.Insurance.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                        Utils.SpecialPersonGroups[arr[42].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;
                    // Index 43, with leading zeros removed; a miss becomes the zero DmpIdentifier.
                    order2.Order.Insurance.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[43].TrimStart(new char[] { '0' })) ?
                        Utils.DmpIdentifiers[arr[43].TrimStart(new char[] { '0' })] : 0);
                    order2.Order.Insurance.InsuranceIdentifier = arr[44];
                    // Eight spaces at index 45 mean no date; every other value is converted.
                    order2.Order.Insurance.CostNetHep = arr[45] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[45]);
                    order2.Order.Bsnr = arr[8];
                    order2.Order.Lanr = arr[9];
                    // Index 14; "D" and all unmatched letters give Unknown.
                    order2.Patient.Gender = arr[14] == "M" ? Gender.Male :
                        arr[14] == "W" ? Gender.Female :
                        arr[14] == "X" ? Gender.Diverse :
                        arr[14] == "D" ? Gender.Unknown : Gender.Unknown;
                    // Indices 15 to 26 copy title, name parts, address and post box unchanged.
                    order2.Patient.Title = arr[15];
                    order2.Patient.AdditionalName = arr[16];
                    order2.Patient.PreWord = arr[17];
                    order2.Patient.Address.Zip = arr[18];
                    order2.Patient.Address.City = arr[19];
                    order2.Patient.Address.Street = arr[20];
                    order2.Patient.Address.Number = arr[21];
                    order2.Patient.Address.CountryCode = arr[22];
                    order2.Patient.PostBox.Zip = arr[23];
                    order2.Patient.PostBox.City = arr[24];
                    order2.Patient.PostBox.PostBox = arr[25];
                    order2.Patient.PostBox.CountryCode = arr[26];
                    // Treatment code at index 32; unmatched gives None.
                    order2.Order.TreatmentType = arr[32] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[32] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[32] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[32] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;
                    // Only exactly "1" marks an accident.
                    order2.Order.Accident = arr[33] == "1";
                    order2.Order.ExclusionNumber = arr[34];

                    // Date from 35 and time from 46. The time is merged only when both parse.
                    order2.Order.TakingDateTime = Utils.ConvertStringToDate(arr[35]);
                    DateTime? time2 = Utils.ConvertStringToTime(arr[46]);
                    if (time2 != null && order2.Order.TakingDateTime != null)
                    {

                        order2.Order.TakingDateTime = new DateTime(order2.Order.TakingDateTime.Value.Year, order2.Order.TakingDateTime.Value.Month, order2.Order.TakingDateTime.Value.Day,
                            time2.Value.Hour, time2.Value.Minute, time2.Value.Second);
                    }
                    // Rejects a sampling moment at or after now, checked after the time has been
                    // merged in.
                    if (order2.Order.TakingDateTime != null)
                    {
                        if (order2.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message = "Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // The single diagnosis comes from index 95.
                    order2.Order.Diagnosis.Add(arr[95]);

                    return order2;
                // Same positions as "5002", except that the health insurance number is prefixed
                // and the diagnosis sits at 96.
                case ("5009"): //Ärztlicher Auftrag für Laboranalysen
                    var order3 = new OrderPrepare();

                    order3.Order.BarcodeNumber = arr[1];
                    order3.Patient.Lastname = arr[5].TrimEnd();
                    order3.Patient.Firstname = arr[6].TrimEnd();
                    // A null birth date passes the check, since the lifted comparison is false.
                    order3.Patient.DateOfBirth = Utils.ConvertStringToDate(arr[7]);
                    if (order3.Patient.DateOfBirth >= DateTime.Now)
                    {
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }

                    // Unmatched codes at index 36 become Gkv.
                    order3.Order.Insurance.InsuranceType = arr[36] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[36] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[36] == "5" ? OrderPrepareInsuranceType.Bg :
                        OrderPrepareInsuranceType.Gkv;
                    order3.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(arr[37]);

                    // Writes back into arr, so "1234567" at index 38 is stored as "101234567".
                    if (arr[38] != null && arr[38].Length == 7)
                    {
                        arr[38] = "10" + arr[38];
                    }

                    order3.Order.Insurance.HealthInsuranceNumber = arr[38];
                    order3.Order.Insurance.HealthInsuranceName = arr[39];
                    order3.Order.Insurance.Wop = arr[40];
                    // Classifies index 41 into InsurantId or InsurantNumber, ignoring Error.
                    switch (InsurantNumber.GetInsurantNumberType(arr[41]))
                    {
                        case InsurantNumberType.Iknr:
                            order3.Order.Insurance.InsurantId = arr[41];
                            break;
                        case InsurantNumberType.Kvnr:
                            order3.Order.Insurance.InsurantNumber = arr[41];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }

                    // The special-group code at 42 is looked up with leading zeros removed.
                    order3.Order.Insurance.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                        Utils.SpecialPersonGroups[arr[42].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;
                    // The DMP code at 43 is zero-stripped; a miss casts 0 to DmpIdentifier.
                    order3.Order.Insurance.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[43].TrimStart(new char[] { '0' })) ?
                        Utils.DmpIdentifiers[arr[43].TrimStart(new char[] { '0' })] : 0);
                    order3.Order.Insurance.InsuranceIdentifier = arr[44];
                    // The eight-space blank at index 45 yields a null CostNetHep.
                    order3.Order.Insurance.CostNetHep = arr[45] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[45]);
                    order3.Order.Bsnr = arr[8];
                    order3.Order.Lanr = arr[9];
                    // Index 14; anything other than "M", "W" and "X" becomes Unknown.
                    order3.Patient.Gender = arr[14] == "M" ? Gender.Male :
                        arr[14] == "W" ? Gender.Female :
                        arr[14] == "X" ? Gender.Diverse :
                        arr[14] == "D" ? Gender.Unknown : Gender.Unknown;
                    order3.Patient.Title = arr[15];
                    order3.Patient.AdditionalName = arr[16];
                    order3.Patient.PreWord = arr[17];
                    order3.Patient.Address.Zip = arr[18];
                    order3.Patient.Address.City = arr[19];
                    order3.Patient.Address.Street = arr[20];
                    order3.Patient.Address.Number = arr[21];
                    order3.Patient.Address.CountryCode = arr[22];
                    order3.Patient.PostBox.Zip = arr[23];
                    order3.Patient.PostBox.City = arr[24];
                    order3.Patient.PostBox.PostBox = arr[25];
                    order3.Patient.PostBox.CountryCode = arr[26];
                    // Treatment code at 32; unmatched gives None.
                    order3.Order.TreatmentType = arr[32] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[32] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[32] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[32] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;

                    order3.Order.Accident = arr[33] == "1";
                    order3.Order.ExclusionNumber = arr[34];
                    // Sampling date from 35 and time from 46, merged only when both are present.
                    order3.Order.TakingDateTime = Utils.ConvertStringToDate(arr[35]);
                    DateTime? time3 = Utils.ConvertStringToTime(arr[46]);
                    if (time3 != null && order3.Order.TakingDateTime != null)
                    {

                        order3.Order.TakingDateTime = new DateTime(order3.Order.TakingDateTime.Value.Year, order3.Order.TakingDateTime.Value.Month, order3.Order.TakingDateTime.Value.Day,
                            time3.Value.Hour, time3.Value.Minute, time3.Value.Second);
                    }
                    // A merged or date-only moment at or after now aborts the scan.
                    if (order3.Order.TakingDateTime != null)
                    {
                        if (order3.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message ="Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // The diagnosis is taken from index 96, one position later than in "5002".
                    order3.Order.Diagnosis.Add(arr[96]);
                    return order3;
                // Differs completely from the lab layouts: identity data comes from a
                // '^'-separated block at index 9 and a dotted date at index 10. Insurance type and
                // gender are set only when the three flags mark the sender as private.
                case ("5013"): //Postidentfeld
                    var order4 = new OrderPrepare();

                    // Unlike the lab layouts, the raw field passes through
                    // ConvertStringToBarcodeId.
                    order4.Order.BarcodeNumber = Utils.ConvertStringToBarcodeId(arr[1]);
                    // All three comparisons must hold exactly; a single differing field, even with
                    // padding, makes isprivate false.
                    if (arr[2] == "1" && arr[3] == "1" && arr[4] == "0") //Absender unbek, Absenderpostleitzahl 0
                    {
                        isprivate = true; //Privatkunde wenn die 3 obigen Bedingungen eintreten
                    }
                    else
                    {
                        isprivate = false;
                    }
                    // Substring needs at least four characters in field 9, or it throws
                    // ArgumentOutOfRangeException. A block beginning with "dbzv" is rejected
                    // before any name is read.
                    if (arr[9].Substring(0, 4).Equals("dbzv"))
                    {
                        throw new PatientNotValidException { Message = "Privatkunde" };
                    }
                    // Later reads go up to index 12, so the block must contain at least 13
                    // caret-separated parts.
                    string[] namesplit = arr[9].Split('^');
                    // Expects day, month and year separated by dots. Fewer than three parts throws
                    // IndexOutOfRangeException.
                    string[] datesplit = arr[10].Split('.');
                    // Reorders "dd.MM.yyyy" into "yyyy-MM-dd" before DateTime.Parse. Text that
                    // still does not parse throws FormatException; unlike the lab layouts, no
                    // future-date check follows.
                    DateTime datefinish = DateTime.Parse(datesplit[2] + "-" + datesplit[1] + "-" + datesplit[0]);

                    // Part 0 is the last name and part 1 the first name, both stored untrimmed.
                    order4.Patient.Lastname = namesplit[0];
                    order4.Patient.Firstname = namesplit[1];
                    order4.Patient.DateOfBirth = datefinish;
                    // Fixed caret positions 5, 7, 10 and 12 fill the insurance fields. Part 10
                    // goes to InsurantNumber without the classification the lab layouts use.
                    order4.Order.Insurance.InsurantId = namesplit[5];
                    order4.Order.Insurance.HealthInsuranceName = namesplit[7];
                    order4.Order.Insurance.InsurantNumber = namesplit[10];
                    order4.Order.Insurance.InsuranceIdentifier = namesplit[12];
                    // Only the private case sets InsuranceType to Private and Gender to Male.
                    // Otherwise both keep whatever a new OrderPrepare starts with.
                    if (isprivate == true)
                    {
                        order4.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Private;
                        order4.Patient.Gender = Gender.Male;
                    }
                    // This branch reads no address, treatment, sampling or diagnosis fields.
                    return order4;
                // Same parsing as "5013", step for step, with its own local variables.
                case ("5097"): //Postidentfeld
                    var order5 = new OrderPrepare();

                    order5.Order.BarcodeNumber = Utils.ConvertStringToBarcodeId(arr[1]);
                    // Exactly "1", "1" and "0" in fields 2 to 4 are required for the private case.
                    if (arr[2] == "1" && arr[3] == "1" && arr[4] == "0") //Absender unbek, Absenderpostleitzahl 0
                    {
                        isprivate = true; //Privatkunde wenn die 3 obigen Bedingungen eintreten
                    }
                    else
                    {
                        isprivate = false;
                    }
                    // Field 9 must have at least four characters; the "dbzv" prefix stops the
                    // import with PatientNotValidException.
                    if (arr[9].Substring(0, 4).Equals("dbzv"))
                    {
                        throw new PatientNotValidException { Message = "Privatkunde" };
                    }
                    // At least 13 caret parts are needed, since index 12 is read below.
                    string[] namesplit2 = arr[9].Split('^');
                    string[] datesplit2 = arr[10].Split('.');
                    // The dotted day-month-year text is rebuilt as year-month-day for
                    // DateTime.Parse, which throws on malformed input.
                    DateTime datefinish2 = DateTime.Parse(datesplit2[2] + "-" + datesplit2[1] + "-" + datesplit2[0]);

                    // Names, birth date and the four insurance values come from fixed caret
                    // positions.
                    order5.Patient.Lastname = namesplit2[0];
                    order5.Patient.Firstname = namesplit2[1];
                    order5.Patient.DateOfBirth = datefinish2;
                    order5.Order.Insurance.InsurantId = namesplit2[5];
                    order5.Order.Insurance.HealthInsuranceName = namesplit2[7];
                    order5.Order.Insurance.InsurantNumber = namesplit2[10];
                    order5.Order.Insurance.InsuranceIdentifier = namesplit2[12];
                    // Private sets insurance type and gender; non-private leaves both at their
                    // defaults.
                    if (isprivate == true)
                    {
                        order5.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Private;
                        order5.Patient.Gender = Gender.Male;
                    }
                    return order5;
                default:
                    // Every layout code other than the five above ends here, so a caller can tell
                    // an unsupported barcode from a malformed one.
                    throw new ImportNotValidBarcodeException { Message = "BPO-Muster" };
            }
        }


        /// <summary>
        /// Same three lab layouts as ScanOrderPrepare, merged with the second '@' string. When the
        /// flag field equals "F" (index 2 for "0005", index 3 for the others), most patient and
        /// insurance values come from the second string. Treatment, accident, sampling and
        /// diagnosis always come from the barcode. The second string is neither NUL-cleaned nor
        /// logged, and it must have at least 21 fields whenever index 20 is read.
        /// </summary>
        public static OrderPrepare ScanOrderPrepareWithBouderon(string content, string bouderie)
        {
            // Positions in the barcode match ScanOrderPrepare for each layout.
            string[] arr = content.Split('@');
            // A null second string throws here before any parsing begins, even if the flag is not
            // "F".
            string[] arrBoud = bouderie.Split('@');

            // Only the barcode fields get NUL replacement and Debug logging; arrBoud is used
            // exactly as split.
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = arr[i].Replace('\0', ' ');
                _log.Debug("Erkanntes Muster " + i + ":" + arr[i]);
            }


            // The layout code picks the branch. "5013" and "5097" are not handled here and fall to
            // the default exception.
            switch (arr[0])
            {
                // In this layout the "F" flag is at index 2.
                case ("0005"): //Ärztlicher Auftrag für Laboranalysen
                    var order1 = new OrderPrepare();
                    order1.Order.BarcodeNumber = arr[1];
                    // Without "F" the names come from 4 and 5 untrimmed and uncut, unlike the
                    // 30/25-character Substring in ScanOrderPrepare.
                    order1.Patient.Lastname = arr[2] == "F" ? arrBoud[0] : arr[4];
                    order1.Patient.Firstname = arr[2] == "F" ? arrBoud[1] : arr[5];
                    // The birth date ignores the flag: any non-empty arrBoud[2] wins over the
                    // barcode's index 6.
                    order1.Patient.DateOfBirth = arrBoud[2] != "" ? Utils.ConvertStringToDate(arrBoud[2])
                        : Utils.ConvertStringToDate(arr[6]);
                    // A null birth date passes; one at or after the current moment aborts the
                    // scan.
                    if (order1.Patient.DateOfBirth >= DateTime.Now)
                    {
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }

                    // Practice fields always come from the barcode, never from the second string.
                    order1.Order.Bsnr = arr[7];
                    order1.Order.Lanr = arr[8];
                    // With "F" the letter is interpreted by GdtUtils.ConvertStringToGender.
                    // Otherwise the same "M"/"W"/"X" mapping applies, with Unknown as the
                    // fallback.
                    order1.Patient.Gender = arr[2] == "F" ? fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToGender(arrBoud[3]) :
                        arr[13] == "M" ? Gender.Male :
                        arr[13] == "W" ? Gender.Female :
                        arr[13] == "X" ? Gender.Diverse :
                        arr[13] == "D" ? Gender.Unknown : Gender.Unknown;
                    // With "F" the title and prefix are trimmed of trailing spaces; barcode values
                    // are kept padded.
                    order1.Patient.Title = arr[2] == "F" ? arrBoud[4].TrimEnd() : arr[14];
                    // AdditionalName and the country codes have no counterpart in the second
                    // string.
                    order1.Patient.AdditionalName = arr[15];
                    order1.Patient.PreWord = arr[2] == "F" ? arrBoud[5].TrimEnd() : arr[16];
                    order1.Patient.Address.Zip = arr[2] == "F" ? arrBoud[6] : arr[17];
                    order1.Patient.Address.City = arr[2] == "F" ? arrBoud[7] : arr[18];
                    order1.Patient.Address.Street = arr[2] == "F" ? arrBoud[8] : arr[19];
                    // Like the birth date, a non-empty house number in arrBoud[9] replaces the
                    // barcode value regardless of the flag.
                    order1.Patient.Address.Number = arrBoud[9] != "" ? arrBoud[9] : arr[20];
                    order1.Patient.Address.CountryCode = arr[21];
                    // With "F" the post box comes from arrBoud[10] to [12].
                    order1.Patient.PostBox.Zip = arr[2] == "F" ? arrBoud[10] : arr[22];
                    order1.Patient.PostBox.City = arr[2] == "F" ? arrBoud[11] : arr[23];
                    order1.Patient.PostBox.PostBox = arr[2] == "F" ? arrBoud[12] : arr[24];
                    order1.Patient.PostBox.CountryCode = arr[25];

                    // With "F", arrBoud[10] is stripped of leading zeros and passed to
                    // GdtUtils.ConvertStringToInsuranceType. Without it, the barcode code at 35
                    // maps "1", "3" and "5" and defaults to Gkv.
                    order1.Order.Insurance.InsuranceType = arr[2] == "F" ?
                        fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToInsuranceType(arrBoud[10].TrimStart(new char[] { '0' })) :
                        arr[35] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[35] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[35] == "5" ? OrderPrepareInsuranceType.Bg : OrderPrepareInsuranceType.Gkv;
                    // With "F" the coverage end is read from arrBoud[16].
                    order1.Order.Insurance.InsuranceCoverageEnding = arr[2] == "F" ? Utils.ConvertStringToDate(arrBoud[16]) :
                        Utils.ConvertStringToDate(arr[36]);

                    // The prefix changes arr[37], but with "F" the next statement reads
                    // arrBoud[12], so only the barcode path sees the padded value.
                    if (arr[37] != null && arr[37].Length == 7)
                    {
                        arr[37] = "10" + arr[37];
                    }

                    // With "F", arrBoud[12] to [14] supply the number, name and Wop.
                    order1.Order.Insurance.HealthInsuranceNumber = arr[2] == "F" ? arrBoud[12] : arr[37];
                    order1.Order.Insurance.HealthInsuranceName = arr[2] == "F" ? arrBoud[13] : arr[38];
                    order1.Order.Insurance.Wop = arr[2] == "F" ? arrBoud[14] : arr[39];

                    // The value that is classified is the same one that gets stored, arrBoud[15]
                    // or arr[40], so type and value always match.
                    switch (arr[2] == "F" ? InsurantNumber.GetInsurantNumberType(arrBoud[15]) : InsurantNumber.GetInsurantNumberType(arr[40]))
                    {
                        case InsurantNumberType.Iknr:
                            order1.Order.Insurance.InsurantId = arr[2] == "F" ? arrBoud[15] : arr[40];
                            break;
                        case InsurantNumberType.Kvnr:
                            order1.Order.Insurance.InsurantNumber = arr[2] == "F" ? arrBoud[15] : arr[40];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            // Any classification besides Iknr, Kvnr and Error stops the scan.
                            throw new InvalidOperationException();
                    }

                    // With "F", arrBoud[19] is looked up as is, without stripping zeros; only the
                    // barcode code at 41 is zero-stripped.
                    order1.Order.Insurance.SpecialPersonGroup = arr[2] == "F" ?
                        Utils.SpecialPersonGroups.ContainsKey(arrBoud[19]) ? Utils.SpecialPersonGroups[arrBoud[19]] : SpecialPersonGroup.None :
                        Utils.SpecialPersonGroups.ContainsKey(arr[41].TrimStart(new char[] { '0' })) ? Utils.SpecialPersonGroups[arr[41].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;

                    // With "F", arrBoud[18] is looked up without stripping zeros; a miss in either
                    // path casts 0 to DmpIdentifier.
                    order1.Order.Insurance.DmpIdentifier = arr[2] == "F" ? (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arrBoud[18]) ?
                       Utils.DmpIdentifiers[arrBoud[18]] : 0) :
                        (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                       Utils.DmpIdentifiers[arr[42].TrimStart(new char[] { '0' })] : 0);

                    // With "F" the insurance identifier comes from arrBoud[17].
                    order1.Order.Insurance.InsuranceIdentifier = arr[2] == "F" ? arrBoud[17] : arr[43];
                    // Both sources treat exactly eight spaces as no date. Because arrBoud was not
                    // NUL-cleaned, eight NULs there are passed to ConvertStringToDate instead.
                    order1.Order.Insurance.CostNetHep = arr[2] == "F" ? (arrBoud[20] == "        " ? (DateTime?)null :
                        Utils.ConvertStringToDate(arrBoud[20])) : (arr[44] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[44]));

                    // Treatment type, accident and exclusion number always come from the barcode,
                    // whatever the flag.
                    order1.Order.TreatmentType = arr[31] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[31] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[31] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[31] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;
                    order1.Order.Accident = arr[32] == "1";
                    order1.Order.ExclusionNumber = arr[33];

                    // Date from 34 and time from 45, merged only when both convert, as in
                    // ScanOrderPrepare.
                    order1.Order.TakingDateTime = Utils.ConvertStringToDate(arr[34]);
                    DateTime? time1 = Utils.ConvertStringToTime(arr[45]);
                    if (order1.Order.TakingDateTime != null && time1 != null)
                    {

                        order1.Order.TakingDateTime = new DateTime(order1.Order.TakingDateTime.Value.Year, order1.Order.TakingDateTime.Value.Month, order1.Order.TakingDateTime.Value.Day,
                            time1.Value.Hour, time1.Value.Minute, time1.Value.Second);
                    }
                    // Rejects a sampling moment at or after now once the time is merged in.
                    if (order1.Order.TakingDateTime != null)
                    {
                        if (order1.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message = "Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // The diagnosis is always barcode field 93.
                    order1.Order.Diagnosis.Add(arr[93]);

                    return order1;
                // For this layout the "F" flag is read from index 3, and barcode positions match
                // ScanOrderPrepare's "5002" branch.
                case ("5002"): //Ärztlicher Auftrag für Laboranalysen
                    var order2 = new OrderPrepare();

                    order2.Order.BarcodeNumber = arr[1];
                    // Both sources are trimmed of trailing spaces here.
                    order2.Patient.Lastname = arr[3] == "F" ? arrBoud[0].TrimEnd() : arr[5].TrimEnd();
                    order2.Patient.Firstname = arr[3] == "F" ? arrBoud[1].TrimEnd() : arr[6].TrimEnd();
                    // A non-empty arrBoud[2] supplies the birth date even without "F".
                    order2.Patient.DateOfBirth = arrBoud[2] != "" ? Utils.ConvertStringToDate(arrBoud[2])
                        : Utils.ConvertStringToDate(arr[7]);
                    if (order2.Patient.DateOfBirth >= DateTime.Now)
                    {
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }

                    // BSNR and LANR come from barcode indices 8 and 9.
                    order2.Order.Bsnr = arr[8];
                    order2.Order.Lanr = arr[9];
                    // Without "F" the gender letter is at 14, and unmatched letters give Unknown.
                    order2.Patient.Gender = arr[3] == "F" ? fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToGender(arrBoud[3]) :
                        arr[14] == "M" ? Gender.Male :
                        arr[14] == "W" ? Gender.Female :
                        arr[14] == "X" ? Gender.Diverse :
                        arr[14] == "D" ? Gender.Unknown : Gender.Unknown;
                    // Title and prefix from arrBoud[4] and [5] are trimmed; barcode values at 15
                    // and 17 are not.
                    order2.Patient.Title = arr[3] == "F" ? arrBoud[4].TrimEnd() : arr[15];
                    order2.Patient.AdditionalName = arr[16];
                    order2.Patient.PreWord = arr[3] == "F" ? arrBoud[5].TrimEnd() : arr[17];
                    order2.Patient.Address.Zip = arr[3] == "F" ? arrBoud[6] : arr[18];
                    order2.Patient.Address.City = arr[3] == "F" ? arrBoud[7] : arr[19];
                    order2.Patient.Address.Street = arr[3] == "F" ? arrBoud[8] : arr[20];
                    // A non-empty arrBoud[9] replaces the barcode house number at 21 regardless of
                    // the flag.
                    order2.Patient.Address.Number = arrBoud[9] != "" ? arrBoud[9] : arr[21];
                    order2.Patient.Address.CountryCode = arr[22];
                    // Post box fields come from arrBoud[10] to [12] with "F", or from barcode 23
                    // to 25 without it.
                    order2.Patient.PostBox.Zip = arr[3] == "F" ? arrBoud[10] : arr[23];
                    order2.Patient.PostBox.City = arr[3] == "F" ? arrBoud[11] : arr[24];
                    order2.Patient.PostBox.PostBox = arr[3] == "F" ? arrBoud[12] : arr[25];
                    order2.Patient.PostBox.CountryCode = arr[26];

                    // With "F" GdtUtils interprets the zero-stripped arrBoud[10]; otherwise the
                    // barcode code at 36 defaults to Gkv.
                    order2.Order.Insurance.InsuranceType = arr[3] == "F" ?
                        fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToInsuranceType(arrBoud[10].TrimStart(new char[] { '0' })) :
                        arr[36] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[36] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[36] == "5" ? OrderPrepareInsuranceType.Bg : OrderPrepareInsuranceType.Gkv;
                    // With "F" the coverage end comes from arrBoud[16], otherwise from barcode 37.
                    order2.Order.Insurance.InsuranceCoverageEnding = arr[3] == "F" ? Utils.ConvertStringToDate(arrBoud[16]) :
                        Utils.ConvertStringToDate(arr[37]);
                    // This branch prefixes neither source with "10".
                    order2.Order.Insurance.HealthInsuranceNumber = arr[3] == "F" ? arrBoud[12] : arr[38];
                    order2.Order.Insurance.HealthInsuranceName = arr[3] == "F" ? arrBoud[13] : arr[39];
                    order2.Order.Insurance.Wop = arr[3] == "F" ? arrBoud[14] : arr[40];

                    // The source chosen by the flag is both classified and stored.
                    switch (arr[3] == "F" ? InsurantNumber.GetInsurantNumberType(arrBoud[15]) : InsurantNumber.GetInsurantNumberType(arr[41]))
                    {
                        case InsurantNumberType.Iknr:
                            order2.Order.Insurance.InsurantId = arr[3] == "F" ? arrBoud[15] : arr[41];
                            break;
                        case InsurantNumberType.Kvnr:
                            order2.Order.Insurance.InsurantNumber = arr[3] == "F" ? arrBoud[15] : arr[41];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }

                    // With "F" the special-group code is taken as is; the barcode code at 42 is
                    // zero-stripped.
                    order2.Order.Insurance.SpecialPersonGroup = arr[3] == "F" ?
                        Utils.SpecialPersonGroups.ContainsKey(arrBoud[19]) ? Utils.SpecialPersonGroups[arrBoud[19]] : SpecialPersonGroup.None :
                        Utils.SpecialPersonGroups.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                        Utils.SpecialPersonGroups[arr[42].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;

                    // With "F", arrBoud[18] is looked up unmodified, and the barcode code at 43 is
                    // zero-stripped.
                    order2.Order.Insurance.DmpIdentifier = arr[3] == "F" ? (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arrBoud[18]) ?
                       Utils.DmpIdentifiers[arrBoud[18]] : 0) :
                        (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[43].TrimStart(new char[] { '0' })) ?
                       Utils.DmpIdentifiers[arr[43].TrimStart(new char[] { '0' })] : 0);

                    order2.Order.Insurance.InsuranceIdentifier = arr[3] == "F" ? arrBoud[17] : arr[44];
                    // Eight spaces mean no date in either source; the barcode side also covers NUL
                    // padding.
                    order2.Order.Insurance.CostNetHep = arr[3] == "F" ? (arrBoud[20] == "        " ? (DateTime?)null :
                        Utils.ConvertStringToDate(arrBoud[20])) : (arr[45] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[45]));

                    // Treatment data always comes from barcode indices 32 to 34.
                    order2.Order.TreatmentType = arr[32] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[32] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[32] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[32] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;
                    order2.Order.Accident = arr[33] == "1";
                    order2.Order.ExclusionNumber = arr[34];

                    // Date from 35 and time from 46; the time is applied only if both parse.
                    order2.Order.TakingDateTime = Utils.ConvertStringToDate(arr[35]);
                    DateTime? time2 = Utils.ConvertStringToTime(arr[46]);
                    if (time2 != null && order2.Order.TakingDateTime != null)
                    {

                        order2.Order.TakingDateTime = new DateTime(order2.Order.TakingDateTime.Value.Year, order2.Order.TakingDateTime.Value.Month, order2.Order.TakingDateTime.Value.Day,
                            time2.Value.Hour, time2.Value.Minute, time2.Value.Second);
                    }
                    // A merged moment at or after now raises DateTimeNotValidException.
                    if (order2.Order.TakingDateTime != null)
                    {
                        if (order2.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message = "Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // The diagnosis comes from barcode field 95.
                    order2.Order.Diagnosis.Add(arr[95]);

                    return order2;
                // Flag at index 3 with the same positions as "5002", plus the seven-character
                // prefix on barcode index 38 and the diagnosis at 96.
                case ("5009"): //Ärztlicher Auftrag für Laboranalysen
                    var order3 = new OrderPrepare();

                    order3.Order.BarcodeNumber = arr[1];
                    // Names are trimmed from whichever source the flag selects.
                    order3.Patient.Lastname = arr[3] == "F" ? arrBoud[0].TrimEnd() : arr[5].TrimEnd();
                    order3.Patient.Firstname = arr[3] == "F" ? arrBoud[1].TrimEnd() : arr[6].TrimEnd();
                    // A non-empty arrBoud[2] overrides barcode field 7 whatever the flag says.
                    order3.Patient.DateOfBirth = arrBoud[2] != "" ? Utils.ConvertStringToDate(arrBoud[2])
                        : Utils.ConvertStringToDate(arr[7]);
                    if (order3.Patient.DateOfBirth >= DateTime.Now)
                    {
                        throw new PatientNotValidException { Message = "Geburtsdatum liegt in der Zukunft" };
                    }

                    order3.Order.Bsnr = arr[8];
                    order3.Order.Lanr = arr[9];
                    // With "F", GdtUtils converts the gender; without it, "M", "W" and "X" are
                    // mapped and the rest become Unknown.
                    order3.Patient.Gender = arr[3] == "F" ? fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToGender(arrBoud[3]) :
                        arr[14] == "M" ? Gender.Male :
                        arr[14] == "W" ? Gender.Female :
                        arr[14] == "X" ? Gender.Diverse :
                        arr[14] == "D" ? Gender.Unknown : Gender.Unknown;
                    order3.Patient.Title = arr[3] == "F" ? arrBoud[4].TrimEnd() : arr[15];
                    order3.Patient.AdditionalName = arr[16];
                    order3.Patient.PreWord = arr[3] == "F" ? arrBoud[5].TrimEnd() : arr[17];
                    order3.Patient.Address.Zip = arr[3] == "F" ? arrBoud[6] : arr[18];
                    order3.Patient.Address.City = arr[3] == "F" ? arrBoud[7] : arr[19];
                    order3.Patient.Address.Street = arr[3] == "F" ? arrBoud[8] : arr[20];
                    // A non-empty house number in arrBoud[9] always replaces barcode field 21.
                    order3.Patient.Address.Number = arrBoud[9] != "" ? arrBoud[9] : arr[21];
                    order3.Patient.Address.CountryCode = arr[22];
                    order3.Patient.PostBox.Zip = arr[3] == "F" ? arrBoud[10] : arr[23];
                    order3.Patient.PostBox.City = arr[3] == "F" ? arrBoud[11] : arr[24];
                    order3.Patient.PostBox.PostBox = arr[3] == "F" ? arrBoud[12] : arr[25];
                    order3.Patient.PostBox.CountryCode = arr[26];

                    // Insurance type comes from the zero-stripped arrBoud[10] via GdtUtils with
                    // "F", or from barcode 36 with the Gkv fallback.
                    order3.Order.Insurance.InsuranceType = arr[3] == "F" ?
                        fenlaNex.Connect.GDT.BL.GdtUtils.ConvertStringToInsuranceType(arrBoud[10].TrimStart(new char[] { '0' })) :
                        arr[36] == "1" ? OrderPrepareInsuranceType.GkvStandardPrivatePatient :
                        arr[36] == "3" ? OrderPrepareInsuranceType.GkvStandardInsurancePatient :
                        arr[36] == "5" ? OrderPrepareInsuranceType.Bg : OrderPrepareInsuranceType.Gkv;
                    order3.Order.Insurance.InsuranceCoverageEnding = arr[3] == "F" ? Utils.ConvertStringToDate(arrBoud[16]) :
                        Utils.ConvertStringToDate(arr[37]);

                    // Padding is written into arr[38], which is read only when the flag is not
                    // "F".
                    if (arr[38] != null && arr[38].Length == 7)
                    {
                        arr[38] = "10" + arr[38];
                    }

                    // With "F", arrBoud[12] is used unpadded.
                    order3.Order.Insurance.HealthInsuranceNumber = arr[3] == "F" ? arrBoud[12] : arr[38];
                    order3.Order.Insurance.HealthInsuranceName = arr[3] == "F" ? arrBoud[13] : arr[39];
                    order3.Order.Insurance.Wop = arr[3] == "F" ? arrBoud[14] : arr[40];

                    // Classifies arrBoud[15] or arr[41], matching the value stored below.
                    switch (arr[3] == "F" ? InsurantNumber.GetInsurantNumberType(arrBoud[15]) : InsurantNumber.GetInsurantNumberType(arr[41]))
                    {
                        case InsurantNumberType.Iknr:
                            order3.Order.Insurance.InsurantId = arr[3] == "F" ? arrBoud[15] : arr[41];
                            break;
                        case InsurantNumberType.Kvnr:
                            order3.Order.Insurance.InsurantNumber = arr[3] == "F" ? arrBoud[15] : arr[41];
                            break;
                        case InsurantNumberType.Error:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }

                    // With "F", arrBoud[19] is looked up as is; the barcode code at 42 loses its
                    // leading zeros first.
                    order3.Order.Insurance.SpecialPersonGroup = arr[3] == "F" ?
                        Utils.SpecialPersonGroups.ContainsKey(arrBoud[19]) ? Utils.SpecialPersonGroups[arrBoud[19]] : SpecialPersonGroup.None :
                        Utils.SpecialPersonGroups.ContainsKey(arr[42].TrimStart(new char[] { '0' })) ?
                        Utils.SpecialPersonGroups[arr[42].TrimStart(new char[] { '0' })] : SpecialPersonGroup.None;

                    // With "F", arrBoud[18] is looked up as is; the barcode code at 43 is
                    // zero-stripped.
                    order3.Order.Insurance.DmpIdentifier = arr[3] == "F" ? (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arrBoud[18]) ?
                       Utils.DmpIdentifiers[arrBoud[18]] : 0) :
                        (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(arr[43].TrimStart(new char[] { '0' })) ?
                       Utils.DmpIdentifiers[arr[43].TrimStart(new char[] { '0' })] : 0);

                    order3.Order.Insurance.InsuranceIdentifier = arr[3] == "F" ? arrBoud[17] : arr[44];
                    // Either source yields null for exactly eight spaces and a converted date
                    // otherwise.
                    order3.Order.Insurance.CostNetHep = arr[3] == "F" ? (arrBoud[20] == "        " ? (DateTime?)null :
                        Utils.ConvertStringToDate(arrBoud[20])) : (arr[45] == "        " ?
                        (DateTime?)null : Utils.ConvertStringToDate(arr[45]));

                    // The treatment code is read from barcode index 32 regardless of the flag.
                    order3.Order.TreatmentType = arr[32] == "1" ? OrderPrepareTreatmentType.OutPatient :
                       arr[32] == "2" ? OrderPrepareTreatmentType.SpecializedArea :
                       arr[32] == "3" ? OrderPrepareTreatmentType.Zek :
                       arr[32] == "4" ? OrderPrepareTreatmentType.House : OrderPrepareTreatmentType.None;
                    order3.Order.Accident = arr[33] == "1";
                    order3.Order.ExclusionNumber = arr[34];

                    // The sampling time is merged into the date only when both fields convert.
                    order3.Order.TakingDateTime = Utils.ConvertStringToDate(arr[35]);
                    DateTime? time3 = Utils.ConvertStringToTime(arr[46]);
                    if (time3 != null && order3.Order.TakingDateTime != null)
                    {
                        order3.Order.TakingDateTime = new DateTime(order3.Order.TakingDateTime.Value.Year, order3.Order.TakingDateTime.Value.Month, order3.Order.TakingDateTime.Value.Day,
                            time3.Value.Hour, time3.Value.Minute, time3.Value.Second);
                    }
                    // A sampling moment at or after now is rejected.
                    if (order3.Order.TakingDateTime != null)
                    {
                        if (order3.Order.TakingDateTime >= DateTime.Now)
                        {
                            throw new DateTimeNotValidException { Message = "Blutabnahmedatum liegt in der Zukunft" };
                        }
                    }

                    // The diagnosis is barcode field 96, matching the "5009" branch of
                    // ScanOrderPrepare.
                    order3.Order.Diagnosis.Add(arr[96]);
                    return order3;
                // Unknown layout codes, including "5013" and "5097", raise
                // ImportNotValidBarcodeException here.
                default:
                    throw new ImportNotValidBarcodeException { Message = "BPO-Muster" };
            }
        }
    }
}
