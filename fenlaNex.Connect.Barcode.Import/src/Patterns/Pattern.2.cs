/*
 * Builds barcode patterns that parse a fixed-width order record and fill an OrderPrepare with
 * patient, insurance and order data. Each factory returns a DynamicPattern made of one regular
 * expression and an ordered list of handlers. Each handler takes the order being filled and one
 * raw value, and writes it into a field, a list or a flag. Several handlers share state on the
 * order: the date and time handlers both rewrite TakingDateTime, and the phone and fax flag
 * handlers decide which field the next number handler fills, so handler order matters. Special
 * person group and DMP codes have their leading zeros stripped, are then looked up in Utils
 * dictionaries, and default to Unspecified or NotSpecified.
 */
namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    using System;

    using fenlaNex.Core.Api.V2.Common;
    using fenlaNex.Core.Api.V2.Request.Order.Prepare;
    using fenlaNex.Core.Common.Order;
    using fenlaNex.Connect.Core.Utilities;

    public static partial class Pattern
    {
        /// <summary>
        /// Builds the layout whose handler list starts with four extra slots: taking date, taking
        /// time, a diagnosis entry and an ignored value. These come before the patient name
        /// handlers that LaborfallUndGebuehrNrwV3 starts with. Flag values become booleans: "1"
        /// sets Accident, Infection, ReducedEntitlement and Sgb14, Hurried is true only for "2",
        /// and any other value stores false.
        /// </summary>
        public static IPattern LaborfallUndGebuehr ()
        {
            // The expression matches a literal "1" followed by 172 characters, cut into ten
            // fixed-width groups of 10, 22, 22, 8, 22, 22, 11, 22, 22 and 11 characters. It is not
            // anchored, and "." does not match a newline. The handlers are passed as one ordered
            // argument list, so adding or removing one shifts the position of every handler after
            // it.
            return new DynamicPattern(
                    "(1)(.{10})(.{22})(.{22})(.{8})(.{22})(.{22})(.{11})(.{22})(.{22})(.{11})",
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Replaces only the calendar day of TakingDateTime and keeps its time of
                        // day. If the value does not parse to a date, the order is left untouched.
                        var date = (DateTime?)Utils.ConvertStringToDate((string)value);
                        if (date != null) {
                            // A missing TakingDateTime is first set to DateTime.Now, so the next
                            // line can read Hour, Minute and Second from it. For example, with no
                            // prior value at 14:30:05, a parsed day D gives D at 14:30:05.
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Mirror of the date handler: keeps the current year, month and day and
                        // replaces only hour, minute and second. If no date was set before,
                        // today's date is used, so a parsed 09:15:00 gives today at 09:15:00.
                        var time = Utils.ConvertStringToTime((string)value);
                        if (time != null) {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, time.Value.Hour, time.Value.Minute, time.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Diagnosis.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => { }),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Lastname = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Firstname = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value)),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // A 7-character insurer number gets the prefix "10", so "1234567" is
                        // stored as "101234567". Null, and values of any other length, are stored
                        // as they are.
                        if (value != null && ((string)value).Length == 7)
                        {
                            value = "10" + value;
                        }
                        order.Order.Insurance.HealthInsuranceNumber = (string)value;
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.HealthInsuranceName = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.Wop = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Sorts the number by its detected type: LongLived goes to InsurantId and
                        // Permanent goes to InsurantNumber. Invalid is dropped silently, so
                        // neither field is set for it.
                        switch (InsurantNumber.GetInsurantNumberType((string)value))
                        {
                            case InsurantNumberType.LongLived:
                                order.Order.Insurance.InsurantId = (string)value;
                                break;
                            case InsurantNumberType.Permanent:
                                order.Order.Insurance.InsurantNumber = (string)value;
                                break;
                            case InsurantNumberType.Invalid:
                                break;
                            default:
                                // Reached only by an InsurantNumberType value that none of the
                                // cases above handles, which aborts the whole handler.
                                throw new InvalidOperationException();
                        }

                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Only the exact strings "1", "3" and "5" map to an insurance type. Any
                        // other value, including a padded one such as " 1", leaves InsuranceType
                        // as it was.
                        switch ((string)value)
                        {
                            case "1":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PublicLegacyOld;
                                break;
                            case "3":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Private;
                                break;
                            case "5":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Other;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] : SpecialPersonGroup.Unspecified),
                    new Action<OrderPrepare, object>((order, value) => order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0')) ? Utils.DmpIdentifiers[((string)value).TrimStart('0')] : DmpIdentifier.NotSpecified),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Bsnr = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Lanr = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Switches on the object itself with string constants, so only an exact,
                        // case-sensitive "M", "W", "X" or "D" sets Gender. Anything else leaves
                        // the gender unchanged.
                        switch (value)
                        {
                            case "M":
                                order.Patient.Gender = Gender.Male;
                                break;
                            case "W":
                                order.Patient.Gender = Gender.Female;
                                break;
                            case "X":
                                order.Patient.Gender = Gender.Other;
                                break;
                            case "D":
                                order.Patient.Gender = Gender.Unknown;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Title = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.AdditionalName = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PreWord = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Zip = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.City = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Street = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Number = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.CountryCode = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.Zip = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.City = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.PostBox = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.CountryCode = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Maps the codes "1" to "4" to the four treatment types. Any other value
                        // leaves TreatmentType unchanged.
                        switch ((string)value)
                        {
                            case "1":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientStatutory;
                                break;
                            case "2":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientPrivate;
                                break;
                            case "3":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Inpatient;
                                break;
                            case "4":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Individual;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Accident = (string) value == "1"),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Infection = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => { }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Second taking-date slot in this layout. It runs through the same merge
                        // as the first one, so when it parses it overrides the day set earlier and
                        // keeps the time of day.
                        var date = (DateTime?)Utils.ConvertStringToDate((string)value);
                        if (date != null) {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Second taking-time slot. When it parses it replaces the time of day set
                        // by the earlier time handler and keeps the date.
                        var time = Utils.ConvertStringToTime((string)value);
                        if (time != null) {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, time.Value.Hour, time.Value.Minute, time.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.ReducedEntitlement = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Hurried = "2".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.PhoneNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? "" : null),
                    new Action<OrderPrepare, object>((order, value) => order.Order.FaxNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? "" : null),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Relies on the phone and fax flag handlers having set each field to ""
                        // (flag "1") or null (any other flag). The number goes into every field
                        // that is not null: into both if both flags were "1", and into neither if
                        // neither was. A flag other than "1" also clears a number that was set
                        // before.
                        if (order.Order.PhoneNumber != null)
                        {
                           order.Order.PhoneNumber = (string)value;
                        }

                        if (order.Order.FaxNumber != null)
                        {
                            order.Order.FaxNumber = (string)value;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // int.TryParse accepts surrounding spaces and returns false for null or
                        // non-numeric text, so pregnancy data is set only for a numeric value. For
                        // example, "12" gives IsPregnant true and 12 weeks, and "0" still marks
                        // the order as pregnant, with 0 weeks.
                        int duration;
                        if (int.TryParse((string)value, out duration))
                        {
                            order.Order.Pregnancy.IsPregnant = true;
                            order.Order.Pregnancy.DurationInWeeks = duration;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Diagnosis.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.ResultAndMedication.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Orders.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => { }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Sgb14 = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Same expression as LaborfallUndGebuehr, but the handler list starts directly with the
        /// patient's last name, with no leading taking date, taking time, diagnosis or ignored
        /// slot. The Diagnosis, ResultAndMedication and Orders handlers append instead of
        /// assigning, so every call adds one entry, even when the entry is empty or repeated.
        /// </summary>
        public static IPattern LaborfallUndGebuehrNrwV3 ()
        {
            // The expression is identical to the other factory's, so the two patterns differ only
            // in how many handlers come before the shared sequence.
            return new DynamicPattern(
                    "(1)(.{10})(.{22})(.{22})(.{8})(.{22})(.{22})(.{11})(.{22})(.{22})(.{11})",
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Lastname = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Firstname = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value)),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Same padding rule as the other layout: exactly 7 characters get the
                        // prefix "10", and any other length or null is stored unchanged.
                        if (value != null && ((string)value).Length == 7)
                        {
                            value = "10" + value;
                        }
                        order.Order.Insurance.HealthInsuranceNumber = (string)value;
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.HealthInsuranceName = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Insurance.Wop = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Same classification as the other layout: LongLived fills InsurantId,
                        // Permanent fills InsurantNumber and Invalid is ignored.
                        switch (InsurantNumber.GetInsurantNumberType((string)value))
                        {
                            case InsurantNumberType.LongLived:
                                order.Order.Insurance.InsurantId = (string)value;
                                break;
                            case InsurantNumberType.Permanent:
                                order.Order.Insurance.InsurantNumber = (string)value;
                                break;
                            case InsurantNumberType.Invalid:
                                break;
                            default:
                                throw new InvalidOperationException();
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Exact matches only. "1", "3" and "5" set the insurance type, and every
                        // other value leaves it unchanged.
                        switch ((string)value)
                        {
                            case "1":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PublicLegacyOld;
                                break;
                            case "3":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Private;
                                break;
                            case "5":
                                order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Other;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] : SpecialPersonGroup.Unspecified),
                    new Action<OrderPrepare, object>((order, value) => order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0')) ? Utils.DmpIdentifiers[((string)value).TrimStart('0')] : DmpIdentifier.NotSpecified),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Bsnr = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Lanr = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Case-sensitive match on the boxed value. Lowercase letters or padded
                        // values leave Gender unchanged.
                        switch (value)
                        {
                            case "M":
                                order.Patient.Gender = Gender.Male;
                                break;
                            case "W":
                                order.Patient.Gender = Gender.Female;
                                break;
                            case "X":
                                order.Patient.Gender = Gender.Other;
                                break;
                            case "D":
                                order.Patient.Gender = Gender.Unknown;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Title = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.AdditionalName = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PreWord = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Zip = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.City = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Street = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.Number = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.Address.CountryCode = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.Zip = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.City = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.PostBox = (string)value),
                    new Action<OrderPrepare, object>((order, value) => order.Patient.PostBox.CountryCode = (string)value),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Only "1" to "4" set TreatmentType. Unknown codes keep the previous
                        // value.
                        switch ((string)value)
                        {
                            case "1":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientStatutory;
                                break;
                            case "2":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientPrivate;
                                break;
                            case "3":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Inpatient;
                                break;
                            case "4":
                                order.Order.TreatmentType = OrderPrepareTreatmentType.Individual;
                                break;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Accident = (string) value == "1"),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Infection = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => { }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // In this layout this is the only taking-date slot. It sets the day and
                        // keeps the existing time of day, or the current time if none was set.
                        var date = (DateTime?)Utils.ConvertStringToDate((string)value);
                        if (date != null) {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // The only taking-time slot in this layout. It replaces hour, minute and
                        // second and keeps the date, which is today's date when no date was set
                        // before.
                        var time = Utils.ConvertStringToTime((string)value);
                        if (time != null) {
                            order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                            order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, time.Value.Hour, time.Value.Minute, time.Value.Second);
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.ReducedEntitlement = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Hurried = "2".Equals((string)value, StringComparison.OrdinalIgnoreCase)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.PhoneNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? "" : null),
                    new Action<OrderPrepare, object>((order, value) => order.Order.FaxNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? "" : null),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Depends on the two flag handlers having already run on this order. A
                        // field that is "" receives the number and a field that is null stays
                        // null, so with neither flag set to "1" the number is discarded.
                        if (order.Order.PhoneNumber != null)
                        {
                            order.Order.PhoneNumber = (string)value;
                        }

                        if (order.Order.FaxNumber != null)
                        {
                            order.Order.FaxNumber = (string)value;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) =>
                    {
                        // Pregnancy is recorded only when the value parses as an integer. A parsed
                        // "0" still sets IsPregnant to true.
                        int duration;
                        if (int.TryParse((string)value, out duration))
                        {
                            order.Order.Pregnancy.IsPregnant = true;
                            order.Order.Pregnancy.DurationInWeeks = duration;
                        }
                    }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Diagnosis.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.ResultAndMedication.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Orders.Add((string)value)),
                    new Action<OrderPrepare, object>((order, value) => { }),
                    new Action<OrderPrepare, object>((order, value) => order.Order.Sgb14 = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
