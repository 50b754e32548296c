/*
 * Builds a table of setters that copy decoded barcode values into an OrderPrepare. Each array
 * element is an Action that takes the target order and one raw value, casts the value to string
 * and writes it to one field of the order, the patient, the insurance or the referrer data.
 * Entries are told apart only by their position, so the array order alone decides which field each
 * index writes. The table first lists order, patient and insurance setters. It then repeats most
 * of them with slightly different value handling. Last come entries that only write into the extra
 * field map of an OrderPrepareIbsExtended. All entries work on the one OrderPrepare passed in, so
 * the separate date and time entries combine into a single taking timestamp.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Core;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    public static partial class Pattern
    {
        //Pattern1 = Chipkartenformat
        public static Action<OrderPrepare, object> [] FillPattern1()
        {
            // Every entry casts value with (string), so a non-string argument throws
            // InvalidCastException, while null passes the cast. Entries that call a method on the
            // string, such as the TrimStart lookups, then fail on null. Adding, removing or
            // reordering an entry shifts the index of every entry after it.
            var faults = new Action<OrderPrepare, object>[]
            {
                (order, value) => {
                    // Takes only the year, month and day from the parsed value and keeps the hour,
                    // minute and second already on TakingDateTime. This entry and the time entry
                    // after it can therefore run in either order and together build one timestamp.
                    var result = (DateTime?)Utils.ConvertStringToDate((string)value);
                    if (result != null)
                    {
                        // When no taking time is set yet, the current local time supplies the
                        // missing part. For example, a date value read while the clock shows
                        // 14:30:05 yields that date at 14:30:05 until the time entry overwrites
                        // the time.
                        order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                        // Rebuilding through the six-part constructor drops any milliseconds and
                        // leaves Kind as Unspecified.
                        order.Order.TakingDateTime = new DateTime(result.Value.Year, result.Value.Month, result.Value.Day,
                            order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute,
                            order.Order.TakingDateTime.Value.Second);
                    }
                },
                (order, value) => {
                    // Mirror of the date entry: the parsed value supplies the hour, minute and
                    // second, while the year, month and day come from the existing TakingDateTime,
                    // or from today when it is still null. A null result leaves TakingDateTime
                    // untouched.
                    var result = Utils.ConvertStringToTime((string)value);
                    if (result != null)
                    {
                        order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                        order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year,
                            order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day,
                            result.Value.Hour, result.Value.Minute, result.Value.Second);
                    }
                },
                (order, value) => {
                    // Only the exact string "1" sets the flag; null, empty or any other code
                    // stores false, so each call overwrites whatever an earlier call set.
                    order.Order.ReducedEntitlement = (string)value == "1";
                },
                (order, value) => {
                    // Unlike the neighbouring flags, this one tests for "2", so a value of "1"
                    // yields false.
                    order.Order.Hurried = (string)value == "2";
                },
                (order, value) => {
                    order.Order.PhoneNumber = (string)value;
                },
                (order, value) => {
                    order.Order.FaxNumber = (string)value;
                },
                (order, value) => {
                    // Diagnosis, ResultAndMedication and Orders are appended to rather than
                    // replaced, so calling the entry repeatedly collects every value it receives.
                    order.Order.Diagnosis.Add((string)value);
                },
                (order, value) =>
                {
                    order.Order.ResultAndMedication.Add((string)value);
                },
                (order, value) =>
                {
                    order.Order.Orders.Add((string)value);
                },
                (order, value) => {
                    // Patient, Address, PostBox, Insurance and FirstInducer are dereferenced
                    // without a null check, so the OrderPrepare passed in must already have these
                    // objects created.
                    order.Patient.Lastname = (string)value;
                },
                (order, value) => {
                    order.Patient.Firstname = (string)value;
                },
                (order, value) => {
                    // Stores whatever ConvertStringToDate returns for the raw text, without the
                    // null test that the taking-date entries apply.
                    order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
                },
                (order, value) => {
                    order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value);
                },
                (order, value) => {
                    // A seven-character number gets "10" prepended, making nine characters; for
                    // example "1234567" becomes "101234567". Null and every other length are
                    // stored unchanged. Reassigning value only affects this call.
                    if (value != null && ((string)value).Length == 7)
                        value = "10" + value;
                    
                    order.Order.Insurance.HealthInsuranceNumber = (string)value;
                },
                (order, value) => {
                    order.Order.Insurance.HealthInsuranceName = (string)value;
                },
                (order, value) => {
                    order.Order.Insurance.Wop = (string)value;
                },
                (order, value) => {
                    // GetInsurantNumberType decides which of two insurance fields receives the
                    // same string. Unknown leaves both untouched, and any other member of
                    // InsurantNumberType throws InvalidOperationException, so a member added to
                    // that enum needs a case here and in the second copy below.
                    var type = InsurantNumber.GetInsurantNumberType((string)value);
                    switch (type)
                    {
                        case InsurantNumberType.PinOrVop:
                            order.Order.Insurance.InsurantId = (string)value;
                            break;
                        case InsurantNumberType.Vu:
                            order.Order.Insurance.InsurantNumber = (string)value;
                            break;
                        case InsurantNumberType.Unknown:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                },
                (order, value) => {
                    // Only the codes "1", "3" and "5" are mapped. Any other code, including null,
                    // keeps the previous InsuranceType, which differs from the second copy of this
                    // entry.
                    switch ((string)value)
                    {
                        case "1":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.statpat;
                            break;
                        case "3":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.prev;
                            break;
                        case "5":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.priv;
                            break;
                    }
                },
                (order, value) => {
                    // Looks the raw code up in Utils.SpecialPersonGroups and falls back to
                    // ohneAngaben when the key is absent. The lookup uses the text exactly as it
                    // arrives, so a code with leading zeros only matches a key stored that way.
                    order.Order.SpecialPersonGroup = 
                        Utils.SpecialPersonGroups.ContainsKey((string)value) 
                        ? Utils.SpecialPersonGroups[(string)value] 
                        : SpecialPersonGroup.ohneAngaben;
                },
                (order, value) => {
                    // Same pattern as the person group: a missing key yields DmpIdentifier.Ohne
                    // instead of throwing.
                    order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey((string)value)
                        ? Utils.DmpIdentifiers[(string)value]
                        : DmpIdentifier.Ohne;
                },
                (order, value) => {
                    // These two entries write Bsnr and Lanr on FirstInducer, while the next two
                    // write them on the order itself; the repeated block further down has only the
                    // order-level pair.
                    order.Order.FirstInducer.Bsnr = (string)value;
                },
                (order, value) => {
                    order.Order.FirstInducer.Lanr = (string)value;
                },
                (order, value) => {
                    order.Order.Bsnr = (string)value;
                },
                (order, value) => {
                    order.Order.Lanr = (string)value;
                },
                (order, value) => {
                    // Maps M, W and X to Gender values. Matching is case-sensitive, and any other
                    // value leaves Gender unchanged.
                    switch ((string)value)
                    {
                        case "M":
                            order.Patient.Gender = Gender.Male;
                            break;
                        case "W":
                            order.Patient.Gender = Gender.Female;
                            break;
                        case "X":
                            order.Patient.Gender = Gender.Unknown;
                            break;
                    }
                },
                (order, value) => {
                    order.Patient.Title = (string)value;
                },
                (order, value) => {
                    order.Patient.AdditionalName = (string)value;
                },
                (order, value) => {
                    order.Patient.PreWord = (string)value;
                },
                (order, value) => {
                    // Address and PostBox are separate objects, so street data and post-box data
                    // are kept apart even though both carry a zip code, city and country code.
                    order.Patient.Address.Zip = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.City = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.Street = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.Number = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.CountryCode = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.Zip = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.City = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.PostBox = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.CountryCode = (string)value;
                },
                (order, value) => {
                    // Codes "1" to "4" select a treatment type; anything else leaves TreatmentType
                    // as it was.
                    switch ((string)value)
                    {
                        case "1":
                            order.Order.TreatmentType = OrderPrepareTreatmentType.HDO;
                            break;
                        case "2":
                            order.Order.TreatmentType = OrderPrepareTreatmentType.BG;
                            break;
                        case "3":
                            order.Order.TreatmentType = OrderPrepareTreatmentType.SV;
                            break;
                        case "4":
                            order.Order.TreatmentType = OrderPrepareTreatmentType.KV;
                            break;
                    }
                },
                (order, value) => {
                    // Accident and Infection follow the same rule as ReducedEntitlement: true only
                    // for exactly "1".
                    order.Order.Accident = (string)value == "1";
                },
                (order, value) => {
                    order.Order.Infection = (string)value == "1";
                },
                (order, value) => {
                    order.Order.ExclusionNumber = (string)value;
                },
                (order, value) => {
                    // From here the table repeats the order, patient and insurance setters. This
                    // block has no FirstInducer, gender, treatment type, accident, infection or
                    // exclusion entries, and a few of its lookups normalise the value differently
                    // from the block above.
                    var result = (DateTime?)Utils.ConvertStringToDate((string)value);
                    if (result != null)
                    {
                        order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                        order.Order.TakingDateTime = new DateTime(result.Value.Year, result.Value.Month, result.Value.Day,
                            order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute,
                            order.Order.TakingDateTime.Value.Second);
                    }
                },
                (order, value) => {
                    // Same time merge as above: the hour, minute and second come from the value,
                    // and the day comes from the existing TakingDateTime or from today.
                    var result = Utils.ConvertStringToTime((string)value);
                    if (result != null)
                    {
                        order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
                        order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year,
                            order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day,
                            result.Value.Hour, result.Value.Minute, result.Value.Second);
                    }
                },
                (order, value) => {
                    order.Order.ReducedEntitlement = (string)value == "1";
                },
                (order, value) => {
                    order.Order.Hurried = (string)value == "2";
                },
                (order, value) => {
                    order.Order.PhoneNumber = (string)value;
                },
                (order, value) => {
                    order.Order.FaxNumber = (string)value;
                },
                (order, value) => {
                    order.Order.Diagnosis.Add((string)value);
                },
                (order, value) => {
                    order.Order.ResultAndMedication.Add((string)value);
                },
                (order, value) => {
                    order.Order.Orders.Add((string)value);
                },
                (order, value) => {
                    order.Patient.Lastname = (string)value;
                },
                (order, value) => {
                    order.Patient.Firstname = (string)value;
                },
                (order, value) => {
                    order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
                },
                (order, value) => {
                    order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value);
                },
                (order, value) => {
                    // Same seven-character rule as above: "1234567" is stored as "101234567".
                    if (value != null && ((string)value).Length == 7)
                        value = "10" + value;
                    
                    order.Order.Insurance.HealthInsuranceNumber = (string)value;
                },
                (order, value) => {
                    order.Order.Insurance.HealthInsuranceName = (string)value;
                },
                (order, value) => {
                    order.Order.Insurance.Wop = (string)value;
                },
                (order, value) => {
                    // Same classification as the earlier entry; a value of Unknown type is dropped
                    // without error, and an unlisted type throws.
                    var type = InsurantNumber.GetInsurantNumberType((string)value);
                    switch (type)
                    {
                        case InsurantNumberType.PinOrVop:
                            order.Order.Insurance.InsurantId = (string)value;
                            break;
                        case InsurantNumberType.Vu:
                            order.Order.Insurance.InsurantNumber = (string)value;
                            break;
                        case InsurantNumberType.Unknown:
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                },
                (order, value) => {
                    // Unlike the earlier copy, an unmatched code here resets InsuranceType to the
                    // enum's zero value instead of keeping what was set before.
                    switch ((string)value)
                    {
                        case "1":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.statpat;
                            break;
                        case "3":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.prev;
                            break;
                        case "5":
                            order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.priv;
                            break;
                        default:
                            order.Order.Insurance.InsuranceType = default(OrderPrepareInsuranceType);
                            break;
                    }
                },
                (order, value) => {
                    // Leading zeros are stripped before the lookup, so "07" finds the key "7",
                    // where the untrimmed lookup above would fall back to ohneAngaben. A null
                    // value throws here because TrimStart is called on it.
                    order.Order.SpecialPersonGroup = 
                        Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) 
                            ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] 
                            : SpecialPersonGroup.ohneAngaben;
                },
                (order, value) => {
                    // Same zero trimming as the person group, with DmpIdentifier.Ohne when the
                    // trimmed key is absent.
                    order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0'))
                        ? Utils.DmpIdentifiers[((string)value).TrimStart('0')]
                        : DmpIdentifier.Ohne;
                },
                (order, value) => {
                    order.Order.Bsnr = (string)value;
                },
                (order, value) => {
                    order.Order.Lanr = (string)value;
                },
                (order, value) => {
                    order.Patient.Title = (string)value;
                },
                (order, value) => {
                    order.Patient.AdditionalName = (string)value;
                },
                (order, value) => {
                    order.Patient.PreWord = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.Zip = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.City = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.Street = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.Number = (string)value;
                },
                (order, value) => {
                    order.Patient.Address.CountryCode = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.Zip = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.City = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.PostBox = (string)value;
                },
                (order, value) => {
                    order.Patient.PostBox.CountryCode = (string)value;
                },
                (order, value) =>
                {
                    // The remaining entries only apply to an OrderPrepareIbsExtended. The as-cast
                    // yields null for any other order, and the null-conditional call then skips
                    // Add together with its arguments, so these entries do nothing for plain
                    // orders. An unmatched code adds no key.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "1":
                            order834?.IbsRelevantFields.Add("alterskategorie_20_bis_29_jahre", "true");
                            break;
                        case "2":
                            order834?.IbsRelevantFields.Add("alterskategorie_30_bis_34_jahre", "true");
                            break;
                        case "3":
                            order834?.IbsRelevantFields.Add("alterskategorie_ab_35_jahre", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    // Only the uppercase letters P and A add a key. Each match stores the string
                    // "true" under its own key rather than storing the code under one shared key.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "P":
                            order834?.IbsRelevantFields.Add("auftragart_primaerscreening", "true");
                            break;
                        case "A":
                            order834?.IbsRelevantFields.Add("auftragart_abklaerungsdiagnostik", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    // Matching is exact and case-sensitive, so only "Zyto", "HPV" and "KoTest" add
                    // a key.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "Zyto":
                            order834?.IbsRelevantFields.Add("auftrag_zyto", "true");
                            break;
                        case "HPV":
                            order834?.IbsRelevantFields.Add("auftrag_hpv", "true");
                            break;
                        case "KoTest":
                            order834?.IbsRelevantFields.Add("auftrag_ko_test", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    // Yes and no are stored as two separate keys, each added only for its own
                    // code, so the answer is carried by which key exists, not by the stored value.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("wiederholungsuntersuchung_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("wiederholungsuntersuchung_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    // The raw text is stored as it is, without date parsing, unlike the two date
                    // entries further down.
                    order834?.IbsRelevantFields.Add("datum_der_letzten_untersuchung", (string)value);
                },
                (order, value) =>
                {
                    // Four codes map to four keys; "9" is the only code outside 1 to 3 that adds
                    // one.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "1":
                            order834?.IbsRelevantFields.Add("hpv_impfung_vollstaendig", "true");
                            break;
                        case "2":
                            order834?.IbsRelevantFields.Add("hpv_impfung_unvollstaendig", "true");
                            break;
                        case "3":
                            order834?.IbsRelevantFields.Add("hpv_impfung_keine", "true");
                            break;
                        case "9":
                            order834?.IbsRelevantFields.Add("hpv_impfung_unklar", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    // Codes "0" and "1" map to separate keys; any other value adds nothing.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("hpv_hr_testergebnis_liegt_vor_aus", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("hpv_hr_testergebnis_liegt_vor_an", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        // Three result codes each add their own key; other values, such as "0",
                        // add nothing.
                        case "1":
                            order834?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_positiv", "true");
                            break;
                        case "2":
                            order834?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_negativ", "true");
                            break;
                        case "3":
                            order834?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_nicht_verwertbar", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    // Free text is stored unchanged under its key.
                    order834?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_welche", (string)value);
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    // The parse runs before the cast result is checked, so it executes for every
                    // order type, even though only an OrderPrepareIbsExtended keeps the formatted
                    // text.
                    var date = Utils.ConvertStringToDate((string)value);
                    // Formatted as two-digit day and month followed by a four-digit year,
                    // separated by dots.
                    order834?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_wann", date.ToString("dd.MM.yyyy"));
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    var date = Utils.ConvertStringToDate((string)value);
                    // Unlike the entry above, this key gets six digits with a two-digit year and
                    // no separators, so the two date fields use different formats for the same
                    // kind of value.
                    order834?.IbsRelevantFields.Add("letzte_periode", date.ToString("ddMMyy"));
                },
                (order, value) =>
                {
                    // Same yes/no scheme as the other paired keys: "0" and "1" each add their own
                    // key, and other values add none.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("graviditaet_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("graviditaet_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("ausfluss_pathologische_blutung_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("ausfluss_pathologische_blutung_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("iup_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("iup_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("ovulationshemmer_sonstige_hormon_anwendung_nein", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("ovulationshemmer_sonstige_hormon_anwendung_ja", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    // Code "0" adds the unremarkable key and "1" the remarkable one; anything else
                    // adds nothing.
                    var order834 = order as OrderPrepareIbsExtended;
                    switch ((string)value)
                    {
                        case "0":
                            order834?.IbsRelevantFields.Add("klinischer_befund_unauffaellig", "true");
                            break;
                        case "1":
                            order834?.IbsRelevantFields.Add("klinischer_befund_auffaellig", "true");
                            break;
                    }
                },
                (order, value) =>
                {
                    var order834 = order as OrderPrepareIbsExtended;
                    // Free text is stored as received. This is the last entry, so its index is the
                    // array length minus one.
                    order834?.IbsRelevantFields.Add("erlaeuterungen", (string)value);
                }

            };
            // Each call builds a new array, so a caller may replace or reorder entries in its copy
            // without affecting other callers.
            return faults;
        }
    }
}
