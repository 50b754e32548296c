/*
 * Fills an OrderPrepare from decoded barcode fields: each field code is a dictionary key whose
 * action writes the field's value onto the order or patient. The static constructor builds two
 * lookup tables, ActionKBV and ActionBfB, which map different code sets onto largely the same
 * target properties. A caller picks a table, looks up a field code and invokes the action with the
 * order and the raw value. Each action casts the value to string, so a non-string, non-null value
 * throws InvalidCastException. The two taking-date actions in each table share TakingDateTime and
 * merge into it, so either one can run first.
 */
using fenlaNex.Core.Api.V2.Common.Address;
using fenlaNex.Core.Api.V2.Common.Barcode;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Connect.Core.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using ZXing;


namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    public static partial class Pattern
    {        
        /// <summary>
        /// Lookup of KBV-keyed field actions. The setter is private, so the dictionary reference is
        /// only assigned inside Pattern. Keys use the default ordinal, case-sensitive string
        /// comparison, so a code such as "0103" must match exactly, including leading zeros.
        /// </summary>
        public static Dictionary<string, Action<OrderPrepare, object>> ActionKBV { get; private set; }
        /// <summary>
        /// Lookup of BfB-keyed field actions. It reaches the same target properties as ActionKBV
        /// through different codes, and some codes mean different things in the two tables: "3626"
        /// sets Wop here but InsuranceCoverageEnding in ActionKBV, and "3120" sets gender here but
        /// AdditionalName in ActionKBV.
        /// </summary>
        public static Dictionary<string, Action<OrderPrepare, object>> ActionBfB { get; private set; }

        /// <summary>
        /// Runs once, before the first access to any static member of Pattern, so both tables are
        /// complete before any lookup. If building them throws, for example on a duplicate key,
        /// every later use of Pattern fails with TypeInitializationException.
        /// </summary>
        static Pattern()
        {
            // The collection initializer calls Add for each entry, so adding a second entry with
            // an existing key throws ArgumentException while the type is being initialised instead
            // of replacing the first entry.
            ActionKBV = new Dictionary<string, Action<OrderPrepare, object>>()
            {
                { "0103", (order, value) => order.Order.Insurance.HealthInsuranceName = (string)value },
                { "0127", (order, value) => order.Order.Insurance.Wop = (string)value },
                {
                    "0137",
                    (order, value) =>
                    {
                        // The external classifier decides which insurance property gets the
                        // string, so the same value never lands in both InsurantId and
                        // InsurantNumber.
                        InsurantNumberType insurantNumberType = Core.Utilities.InsurantNumber
                            .GetInsurantNumberType((string)value);

                        switch (insurantNumberType)
                        {
                            case InsurantNumberType.InsurantId:
                            {
                                order.Order.Insurance.InsurantId = (string)value;
                                break;
                            }
                            case InsurantNumberType.InsurantNumber:
                            {
                                order.Order.Insurance.InsurantNumber = (string)value;
                                break;
                            }
                            // A value classified as Invalid is dropped silently, and any
                            // InsurantId or InsurantNumber set earlier stays as it was.
                            case InsurantNumberType.Invalid:
                            {
                                break;
                            }
                            // Reached only if the classifier returns an enum member not handled
                            // above. That throws InvalidOperationException out of the action to
                            // the caller.
                            default:
                            {
                                throw new InvalidOperationException();
                            }
                        }
                    }
                },
                {
                    "3310",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // Only "1", "3" and "5" are mapped. Any other string, or null, matches no
                        // case and leaves InsuranceType unchanged. For example, "2" changes
                        // nothing.
                        switch (sValue)
                        {
                            case "1":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PrivateInsurance;
                                break;
                            case "3":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.CompensationInsurance;
                                break;
                            case "5":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.StatutoryHealthInsurance;
                                break;
                        }
                    }
                },
                {
                    "3614",
                    (order, value) =>
                    {
                        // Leading zeros are stripped before the lookup, so "04" and "4" find the
                        // same entry. A code not in Utils.SpecialPersonGroups overwrites any
                        // earlier group with Invalid instead of leaving it unchanged. A null value
                        // throws NullReferenceException at TrimStart.
                        order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] : SpecialPersonGroup.Invalid;
                    }
                },
                {
                    "6310",
                    (order, value) =>
                    {
                        // Same zero-stripping lookup as the special person group. A found entry is
                        // cast through int to DmpIdentifier, and an unknown code yields the enum
                        // value 0, which replaces any earlier identifier.
                        order.Order.DmpIdentifier = (DmpIdentifier) (Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0')) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart('0')] : 0);
                    }
                },
                {
                    "8310",
                    (order, value) =>
                    {
                        // These two codes write to the FirstInducer sub-object, while 8410 and
                        // 8411 write the order's own Bsnr and Lanr. FirstInducer must already be
                        // non-null or the assignment throws NullReferenceException.
                        order.Order.FirstInducer.Bsnr = (string)value;
                    }
                },
                {
                    "8311",
                    (order, value) =>
                    {
                        order.Order.FirstInducer.Lanr= (string)value;
                    }
                },
                {
                    "8410",
                    (order, value) =>
                    {
                        order.Order.Bsnr = (string)value;
                    }
                },
                {
                    "8411",
                    (order, value) =>
                    {
                        order.Order.Lanr = (string)value;
                    }
                },
                {
                    "3110",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // Gender letters are matched case-sensitively. Both "X" and "D" map to
                        // Divers. Lowercase letters, other values and null leave Gender unchanged.
                        switch (sValue)
                        {
                            case "M":
                                order.Patient.Gender = Api.V2.Common.Gender.Male;
                                break;
                            case "W":
                                order.Patient.Gender = Api.V2.Common.Gender.Female;
                                break;
                            case "X":
                                order.Patient.Gender = Api.V2.Common.Gender.Divers;
                                break;
                            case "D":
                                order.Patient.Gender = Api.V2.Common.Gender.Divers;
                                break;
                        }
                    }
                },
                        {
                    "3112",
                    (order, value) =>
                    {
                        // Plain string fields like this one overwrite the property every time the
                        // code occurs, so the last occurrence in a scan wins.
                        order.Patient.Title = (string)value;
                    }
                },
                {
                    "3120",
                    (order, value) =>
                    {
                        order.Patient.AdditionalName= (string)value;
                    }
                },
                {
                    "3121",
                    (order, value) =>
                    {
                        order.Patient.PreWord = (string)value;
                    }
                },
                {
                    "3230",
                    (order, value) =>
                    {
                        // Address must already exist on the patient, because this action assigns
                        // into it and never creates it. The same holds for the other Address codes
                        // up to 3234.
                        order.Patient.Address.Zip = (string)value;
                    }
                },
                {
                    "3231",
                    (order, value) =>
                    {
                        order.Patient.Address.City = (string)value;
                    }
                },
                {
                    "3232",
                    (order, value) =>
                    {
                        order.Patient.Address.Street = (string)value;
                    }
                },
                {
                    "3233",
                    (order, value) =>
                    {
                        order.Patient.Address.Number = (string)value;
                    }
                },
                {
                    "3234",
                    (order, value) =>
                    {
                        order.Patient.Address.CountryCode = (string)value;
                    }
                },
                {
                    "3240",
                    (order, value) =>
                    {
                        // The PostBox codes write into a separate PostBox object from the street
                        // Address. That object must also be pre-created, otherwise each of these
                        // actions throws NullReferenceException.
                        order.Patient.PostBox.Zip = (string)value;
                    }
                },
                {
                    "3241",
                    (order, value) =>
                    {
                        order.Patient.PostBox.City = (string)value;
                    }
                },
                {
                    "3242",
                    (order, value) =>
                    {
                        order.Patient.PostBox.PostBox = (string)value;
                    }
                },
                {
                    "3243",
                    (order, value) =>
                    {
                        order.Patient.PostBox.CountryCode = (string)value;
                    }
                },
                {
                    "4104",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // Maps "1" to "4" onto the four treatment types. Any other value leaves
                        // TreatmentType untouched, so an unknown code keeps a previously set type.
                        switch (sValue)
                        {
                            case "1":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutPatient;
                                break;
                            case "2":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.InPatient;
                                break;
                            case "3":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.BVG;
                                break;
                            case "4":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Monitoring;
                                break;
                        }
                    }
                },
                {
                    "4105",
                    (order, value) =>
                    {
                        // Only the exact string "1" gives true. "0", "01", " 1", an empty value or
                        // null all set false, and so can reset a true set by an earlier field.
                        order.Order.Accident = ((string)value) == "1";
                    }
                },
                {
                    "4108",
                    (order, value) =>
                    {
                        order.Order.Infection = ((string)value) == "1";
                    }
                },
                {
                    "4109",
                    (order, value) =>
                    {
                        // The exclusion number is stored as the raw string, without trimming or
                        // validation.
                        order.Order.ExclusionNumber = (string)value;
                    }
                },
                {
                    "4110",
                    (order, value) =>
                    {
                        // Die TakingTime ist der erste Teil des DateTime/Timestamp
                        DateTime? dateTimeValue = Utils.ConvertStringToDate((string)value);

                        // An unparseable date leaves TakingDateTime completely unchanged instead
                        // of clearing it.
                        if (dateTimeValue != null)
                        {
                            // If no taking time exists yet, the current local time is used as the
                            // base, so a date read without a matching time field ends up with the
                            // moment of the scan as its time of day.
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            // Keeps the hour, minute and second already stored and replaces only
                            // year, month and day. For example, if the stored value is at 14:30:05
                            // and the parsed date is day D, the result is day D at 14:30:05.
                            // Milliseconds are dropped and the new DateTime has Kind Unspecified.
                            order.Order.TakingDateTime = new DateTime(dateTimeValue.Value.Year, dateTimeValue.Value.Month, dateTimeValue.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                        }
                    }
                },
                {
                    "4111",
                    (order, value) =>
                    {
                        // Die TakingTime ist der zweite Teil des DateTime/Timestamp
                        DateTime? dateTimeValue = Utils.ConvertStringToTime((string)value);

                        // A time that fails to parse leaves any existing TakingDateTime as it was.
                        if (dateTimeValue != null)
                        {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            // Counterpart of 4110: keeps the stored date and takes only hour,
                            // minute and second from the parsed time. If 4111 runs first on an
                            // empty order, the date is today until 4110 replaces it, so either
                            // order gives the same final value when both codes parse.
                            order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, dateTimeValue.Value.Hour, dateTimeValue.Value.Minute, dateTimeValue.Value.Second);
                        }
                    }
                },
                {
                    "4112",
                    (order, value) =>
                    {
                        // Only the exact string "1" sets ReducedEntitlement to true, and every
                        // other value sets it false.
                        order.Order.ReducedEntitlement = (string)value == "1";
                    }
                },
                {
                    "4113",
                    (order, value) =>
                    {
                        // Unlike the other flags, Hurried is true only for the exact string "2". A
                        // "1" here sets it false.
                        order.Order.Hurried = (string)value == "2";
                    }
                },
                {
                    "5020",
                    (order, value) =>
                    {
                        order.Order.PhoneNumber= (string)value;
                    }
                },
                 {
                    "5025",
                    (order, value) =>
                    {
                        order.Order.FaxNumber = (string)value;
                    }
                },
                {
                    "6010",
                    (order, value) =>
                    {
                        // Diagnosis is appended to instead of overwritten, so each occurrence of
                        // the code adds one entry in scan order and duplicates are kept. The list
                        // must already be non-null.
                        order.Order.Diagnosis.Add((string)value);
                    }
                },
                {
                    "8510",
                    (order, value) =>
                    {
                        // Appends like Diagnosis, so repeated codes build up the
                        // ResultAndMedication list in the order they are read.
                        order.Order.ResultAndMedication.Add((string)value);
                    }
                },               
                {
                    "8621",
                    (order, value) =>
                    {
                        // Each occurrence adds one requested item to Orders. Nothing here removes
                        // or de-duplicates entries.
                        order.Order.Orders.Add((string)value);
                    }
                },
                {
                    "3101",
                    (order, value) =>
                    {
                        order.Patient.Lastname= (string)value;    
                    }
                },
                {
                    "3102",
                    (order, value) =>
                    {
                        order.Patient.Firstname= (string)value;    
                    }
                },
                {
                    "3103",
                    (order, value) =>
                    {
                        // Assigns the parse result directly, so an unparseable birth date
                        // overwrites any earlier DateOfBirth with null. The taking-date actions
                        // instead skip a failed parse.
                        order.Patient.DateOfBirth = (DateTime?)Utils.ConvertStringToDate((string)value);
                    }
                },
                {
                    "3626",
                    (order, value) =>
                    {
                        // Uses the same date parser as DateOfBirth and likewise overwrites with
                        // null when parsing fails.
                        order.Order.Insurance.InsuranceCoverageEnding =  (DateTime?)Utils.ConvertStringToDate((string)value);
                    }
                },

            };

            // Built after ActionKBV within the same constructor. The two tables are independent,
            // so an identical key in both, such as "3626", maps to unrelated actions without
            // conflict.
            ActionBfB = new Dictionary<string, Action<OrderPrepare, object>>()
            {
                {
                    "3625",
                    (order, value) =>
                    {
                        // Checks for null before measuring length, so a null value skips the
                        // prefix and is then assigned as null. Only a value of exactly seven
                        // characters is extended: "1234567" becomes "101234567". Values of any
                        // other length, such as nine characters, are stored unchanged.
                        if (value != null && ((string)value).Length == 7)
                        {
                            // Elektronische Gesundheitskarte (EGK)
                            // ACHTUNG: 10 muss vor den Wert kopiert werden.
                            value = "10" + value.ToString();
                        }

                        // At this point value holds either the original string or the prefixed
                        // copy built above. The cast therefore always sees a string or null.
                        order.Order.Insurance.HealthInsuranceNumber = (string)value;
                    }
                },
                {
                    "3624",
                    (order, value) =>
                    {
                        order.Order.Insurance.HealthInsuranceName = (string)value;
                    }
                },
                {
                    "3626",
                    (order, value) =>
                    {
                        order.Order.Insurance.Wop = (string)value;
                    }
                },
                {
                     "3627",
                           (order, value) =>
                           {
                               // Same classification as ActionKBV's "0137": the external
                               // classifier routes the value to InsurantId or InsurantNumber and
                               // drops values classified as Invalid.
                               InsurantNumberType insurantNumberType = Core.Utilities.InsurantNumber
                                   .GetInsurantNumberType((string)value);

                               switch (insurantNumberType)
                               {
                                   case InsurantNumberType.InsurantId:
                                   {
                                       order.Order.Insurance.InsurantId = (string)value;
                                       break;
                                   }
                                   case InsurantNumberType.InsurantNumber:
                                   {
                                       order.Order.Insurance.InsurantNumber = (string)value;
                                       break;
                                   }
                                   case InsurantNumberType.Invalid:
                                   {
                                       break;
                                   }
                                   default:
                                   {
                                       // Thrown only for a classifier result outside the three
                                       // handled members. The exception escapes to whoever invoked
                                       // the action.
                                       throw new InvalidOperationException();
                                   }
                               }
                           }
                },
                {
                    "3630",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // Same three-value mapping as ActionKBV's "3310". Unknown values leave
                        // InsuranceType as it was.
                        switch (sValue)
                        {
                            case "1":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PrivateInsurance;
                                break;
                            case "3":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.CompensationInsurance;
                                break;
                            case "5":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.StatutoryHealthInsurance;
                                break;
                        }
                    }
                },
                {
                    "01",
                    (order, value) =>
                    {
                        // Strips leading zeros before looking up the group, and falls back to
                        // Invalid for an unknown code, exactly as ActionKBV's "3614" does.
                        order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] : SpecialPersonGroup.Invalid;
                    }
                },
                {
                    "02",
                    (order, value) =>
                    {
                        // Unknown identifiers become enum value 0 after the int cast, matching
                        // ActionKBV's "6310".
                        order.Order.DmpIdentifier = (DmpIdentifier) (Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0')) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart('0')] : 0);
                    }
                },
                {
                    "8335",
                    (order, value) =>
                    {
                        // FirstInducer codes here mirror 8310 and 8311 in ActionKBV, while 8345
                        // and 8346 set the order's own Bsnr and Lanr.
                        order.Order.FirstInducer.Bsnr = (string)value;
                    }
                },
                {
                    "8336",
                    (order, value) =>
                    {
                        order.Order.FirstInducer.Lanr= (string)value;
                    }
                },
                {
                    "8345",
                    (order, value) =>
                    {
                        order.Order.Bsnr = (string)value;
                    }
                },
                {
                    "8346",
                    (order, value) =>
                    {
                        order.Order.Lanr = (string)value;
                    }
                },
                {
                    "3120",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // This table maps only "M", "W" and "X". A "D" matches no case here and
                        // leaves Gender unchanged, whereas ActionKBV maps it to Divers.
                        switch (sValue)
                        {
                            case "M":
                                order.Patient.Gender = Api.V2.Common.Gender.Male;
                                break;
                            case "W":
                                order.Patient.Gender = Api.V2.Common.Gender.Female;
                                break;
                            case "X":
                                order.Patient.Gender = Api.V2.Common.Gender.Divers;
                                break;
                        }
                    }
                },
                        {
                    "20",
                    (order, value) =>
                    {
                        order.Patient.Title = (string)value;
                    }
                },
                {
                    "21",
                    (order, value) =>
                    {
                        order.Patient.AdditionalName= (string)value;
                    }
                },
                {
                    "32",
                    (order, value) =>
                    {
                        order.Patient.PreWord = (string)value;
                    }
                },
                {
                    "35",
                    (order, value) =>
                    {
                        // Writes into the existing patient Address object, as in ActionKBV. That
                        // object must be non-null before any of codes 35, 36, 37, 3710 or 3711 is
                        // applied.
                        order.Patient.Address.Zip = (string)value;
                    }
                },
                {
                    "36",
                    (order, value) =>
                    {
                        order.Patient.Address.City = (string)value;
                    }
                },
                {
                    "37",
                    (order, value) =>
                    {
                        order.Patient.Address.Street = (string)value;
                    }
                },
                {
                    "3710",
                    (order, value) =>
                    {
                        order.Patient.Address.Number = (string)value;
                    }
                },
                {
                    "3711",
                    (order, value) =>
                    {
                        order.Patient.Address.CountryCode = (string)value;
                    }
                },
                {
                    "40",
                    (order, value) =>
                    {
                        // Codes 40, 41, 42 and 4310 fill the separate PostBox object, which
                        // likewise has to be created beforehand.
                        order.Patient.PostBox.Zip = (string)value;
                    }
                },
                {
                    "41",
                    (order, value) =>
                    {
                        order.Patient.PostBox.City = (string)value;
                    }
                },
                {
                    "42",
                    (order, value) =>
                    {
                        order.Patient.PostBox.PostBox = (string)value;
                    }
                },
                {
                    "4310",
                    (order, value) =>
                    {
                        order.Patient.PostBox.CountryCode = (string)value;
                    }
                },
                {
                    "66",
                    (order, value) =>
                    {
                        string sValue = (string)value;

                        // Treatment types "1" to "4" map as in ActionKBV's "4104". Any other
                        // string leaves the current value.
                        switch (sValue)
                        {
                            case "1":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutPatient;
                                break;
                            case "2":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.InPatient;
                                break;
                            case "3":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.BVG;
                                break;
                            case "4":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Monitoring;
                                break;
                        }
                    }
                },
                {
                    "67",
                    (order, value) =>
                    {
                        // Exact match on "1". Any other value, including null, stores false.
                        order.Order.Accident = ((string)value) == "1";
                    }
                },
                {
                    "6810",
                    (order, value) =>
                    {
                        order.Order.Infection = ((string)value) == "1";
                    }
                },
                {
                    "6910",
                    (order, value) =>
                    {
                        order.Order.ExclusionNumber = (string)value;
                    }
                },
                {
                    "6410",
                    (order, value) =>
                    {
                        // Die TakingTime ist der erste Teil des DateTime/Timestamp
                        DateTime? dateTimeValue = Utils.ConvertStringToDate((string)value);

                        // A failed date parse leaves TakingDateTime untouched.
                        if (dateTimeValue != null)
                        {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            // Replaces only the date part and keeps the stored time of day,
                            // seeding with the current time when nothing is stored yet, so 6410
                            // and 6420 can arrive in either order.
                            order.Order.TakingDateTime = new DateTime(dateTimeValue.Value.Year, dateTimeValue.Value.Month, dateTimeValue.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                        }
                    }
                },
                {
                    "6420",
                    (order, value) =>
                    {
                        // Die TakingTime ist der zweite Teil des DateTime/Timestamp
                        DateTime? dateTimeValue = Utils.ConvertStringToTime((string)value);

                        // A failed time parse leaves TakingDateTime untouched.
                        if (dateTimeValue != null)
                        {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            // Replaces only hour, minute and second and keeps the stored date.
                            // Sub-second precision from the seed or the parsed time is discarded.
                            order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, dateTimeValue.Value.Hour, dateTimeValue.Value.Minute, dateTimeValue.Value.Second);
                        }
                    }
                },
                {
                    "6830",
                    (order, value) =>
                    {
                        // True only for exactly "1". Any other value resets the flag to false.
                        order.Order.ReducedEntitlement = (string)value == "1";
                    }
                },
                {
                    "6831",
                    (order, value) =>
                    {
                        // True only for exactly "2", as in ActionKBV's "4113".
                        order.Order.Hurried = (string)value == "2";
                    }
                },
                {
                    "5420",
                    (order, value) =>
                    {
                        order.Order.PhoneNumber= (string)value;
                    }
                },
                 {
                    "5620",
                    (order, value) =>
                    {
                        order.Order.FaxNumber = (string)value;
                    }
                },
                {
                    "72",
                    (order, value) =>
                    {
                        // Codes 72, 73 and 7510 append to their lists, so a barcode carrying
                        // several of them yields several entries in read order.
                        order.Order.Diagnosis.Add((string)value);
                    }
                },
                {
                    "73",
                    (order, value) =>
                    {
                        order.Order.ResultAndMedication.Add((string)value);
                    }
                },               
                {
                    "7510",
                    (order, value) =>
                    {
                        order.Order.Orders.Add((string)value);
                    }
                },
                {
                    "22",
                    (order, value) =>
                    {
                        order.Patient.Lastname= (string)value;    
                    }
                },
                {
                    "23",
                    (order, value) =>
                    {
                        order.Patient.Firstname= (string)value;    
                    }
                },
                {
                    "24",
                    (order, value) =>
                    {
                        // An unparseable birth date stores null here too, overwriting whatever was
                        // set before.
                        order.Patient.DateOfBirth = (DateTime?)Utils.ConvertStringToDate((string)value);
                    }
                },
                {
                    "3613",
                    (order, value) =>
                    {
                        // In this table the coverage end date comes from "3613", while "3626" sets
                        // Wop. A failed parse stores null.
                        order.Order.Insurance.InsuranceCoverageEnding =  (DateTime?)Utils.ConvertStringToDate((string)value);
                    }
                },

            };
        }
    }
}
