/*
 * Copies the string values decoded from a barcode onto an OrderPrepare request, with one setter
 * per field; each setter takes the order and a boxed value and casts it to string. Three setter
 * families, suffixed A, B and C, cover the same fields with small differences. A strips leading
 * zeros before the special person group and DMP lookups. A and C prefix seven-character health
 * insurance numbers with "10". Only C sets the first inducer, flags, phone and fax numbers,
 * results and orders, and C does not map gender X. The taking date and time setters share
 * TakingDateTime, so either may run first.
 */
using System;
using fenlaNex.Connect.Barcode.Import.Documents;
using fenlaNex.Connect.Barcode.Measurements;
using fenlaNex.Connect.Barcode.Measurements.Parser;
using fenlaNex.Connect.Barcode.Support;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Api.V2.Request.Order.Submit;
using fenlaNex.Core.Client.Api.V2.Exceptions;
using log4net;
using ApiOrder = fenlaNex.Core.Api.V2.Request.Order;
using Gender = fenlaNex.Core.Api.V2.Common.Gender;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    /// <summary>
    /// fenlaNex Connect Pattern.
    /// </summary>
    public static partial class Pattern
    {
        private sealed partial class FieldSetters {
            /// <summary>
            /// Only codes "1", "3" and "5" are mapped. Any other string, including null, leaves
            /// InsuranceType at whatever it held before this call. A non-string value makes the
            /// cast throw InvalidCastException.
            /// </summary>
            internal void SetInsuranceTypeA(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
                }
                else if (val == "3") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyMember;
                }
                else if (val == "5") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioner;
                }
            }
            /// <summary>
            /// Leading zeros are trimmed before the lookup, so "04" is looked up as "4". A code
            /// with no entry in Utils.SpecialPersonGroups sets the enum's default value instead of
            /// keeping the old one. A null value throws in TrimStart. The key is trimmed twice,
            /// once for ContainsKey and once for the indexer.
            /// </summary>
            internal void SetSpecialPersonGroupA(OrderPrepare order, object value) {
                order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[1] { '0' })) ? Utils.SpecialPersonGroups[((string)value).TrimStart(new char[1] { '0' })] : default(fenlaNex.Core.Common.Order.SpecialPersonGroup);
            }
            internal void SetDmpIdentifierA(OrderPrepare order, object value) {
                // Trims leading zeros as for the special person group, then converts the found
                // entry through int. A missing key yields 0 cast to DmpIdentifier, so an unknown
                // code still overwrites an earlier identifier.
                order.Order.DmpIdentifier = (fenlaNex.Core.Common.Order.DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[1] { '0' })) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[1] { '0' })] : 0);
            }
            /// <summary>
            /// Stored as given, with no trimming or length check; the same holds for the LANR and
            /// the name and address setters that follow.
            /// </summary>
            internal void SetBsnrA(OrderPrepare order, object value) {
                order.Order.Bsnr = (string)value;
            }
            internal void SetLanrA(OrderPrepare order, object value) {
                order.Order.Lanr = (string)value;
            }
            /// <summary>
            /// Matching is ordinal and case-sensitive, so "m" or "w" are not recognised. Anything
            /// other than "M", "W" or "X" leaves Patient.Gender unchanged.
            /// </summary>
            internal void SetGenderA(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "M") {
                    order.Patient.Gender = Gender.Male;
                }
                else if (val == "W") {
                    order.Patient.Gender = Gender.Female;
                }
                else if (val == "X") {
                    order.Patient.Gender = Gender.Diverse;
                }
            }
            internal void SetTitleA(OrderPrepare order, object value) {
                order.Patient.Title = (string)value;
            }
            internal void SetAdditionalNameA(OrderPrepare order, object value) {
                order.Patient.AdditionalName = (string)value;
            }
            internal void SetPreWordA(OrderPrepare order, object value) {
                order.Patient.PreWord = (string)value;
            }
            /// <summary>
            /// The address setters write into Patient.Address without creating it. The caller must
            /// pass an order whose Patient and Address objects already exist, or these setters
            /// throw NullReferenceException.
            /// </summary>
            internal void SetAddressZipA(OrderPrepare order, object value) {
                order.Patient.Address.Zip = (string)value;
            }
            internal void SetAddressCityA(OrderPrepare order, object value) {
                order.Patient.Address.City = (string)value;
            }
            internal void SetAddressStreetA(OrderPrepare order, object value) {
                order.Patient.Address.Street = (string)value;
            }
            internal void SetAddressNumberA(OrderPrepare order, object value) {
                order.Patient.Address.Number = (string)value;
            }
            internal void SetAddressCountryCodeA(OrderPrepare order, object value) {
                order.Patient.Address.CountryCode = (string)value;
            }
            /// <summary>
            /// The post box setters likewise rely on Patient.PostBox having been created by the
            /// caller.
            /// </summary>
            internal void SetPostBoxZipA(OrderPrepare order, object value) {
                order.Patient.PostBox.Zip = (string)value;
            }
            internal void SetPostBoxCityA(OrderPrepare order, object value) {
                order.Patient.PostBox.City = (string)value;
            }
            internal void SetPostBoxA(OrderPrepare order, object value) {
                order.Patient.PostBox.PostBox = (string)value;
            }
            internal void SetPostBoxCountryCodeA(OrderPrepare order, object value) {
                order.Patient.PostBox.CountryCode = (string)value;
            }
            /// <summary>
            /// Codes "1" to "4" map to the four treatment types in order. Any other code leaves
            /// TreatmentType as it was.
            /// </summary>
            internal void SetTreatmentTypeA(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
                }
                else if (val == "2") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
                }
                else if (val == "3") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.OtherAssistance;
                }
                else if (val == "4") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.InpatientTreatment;
                }
            }
            /// <summary>
            /// Only the exact string "1" gives true. Any other value, including null or "0", sets
            /// false and so overwrites an earlier true.
            /// </summary>
            internal void SetAccidentA(OrderPrepare order, object value) {
                order.Order.Accident = (string)value == "1";
            }
            internal void SetExclusionNumberA(OrderPrepare order, object value) {
                order.Order.ExclusionNumber = (string)value;
            }
            /// <summary>
            /// Replaces only the calendar part of TakingDateTime and keeps its hour, minute and
            /// second. For example, a stored value at 10:30:15 becomes the parsed day at 10:30:15.
            /// If the value does not convert, the existing TakingDateTime is left alone.
            /// </summary>
            internal void SetTakingDateA(OrderPrepare order, object value) {
                DateTime? dateTime = (DateTime?)Utils.ConvertStringToDate((string)value);
                if (dateTime.HasValue) {
                    // Ensures TakingDateTime has a value so the .Value reads on the next line
                    // cannot fail. When nothing was set yet, the current local time supplies the
                    // clock part.
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime  ?? DateTime.Now);
                    // Builds a new DateTime from the parsed date and the kept time. Milliseconds
                    // are dropped, and Kind becomes Unspecified.
                    order.Order.TakingDateTime = new DateTime?(new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second));
                }
            }
            /// <summary>
            /// Mirror of SetTakingDateA: keeps the day of TakingDateTime and replaces hour, minute
            /// and second with the parsed time. With a stored 08:00:00 and a parsed 14:05:30, the
            /// result is the same day at 14:05:30. Because each setter keeps the other half, date
            /// then time and time then date give the same result. When one half never arrives, that
            /// half comes from DateTime.Now.
            /// </summary>
            internal void SetTakingTimeA(OrderPrepare order, object value) {
                DateTime? dateTime = Utils.ConvertStringToTime((string)value);
                if (dateTime.HasValue) {
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
                    order.Order.TakingDateTime = new DateTime?(new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second));
                }
            }
            /// <summary>
            /// Appends rather than replaces, so every call adds one entry, duplicates included. The
            /// Diagnosis list must already exist on the order.
            /// </summary>
            internal void AddDiagnosisA(OrderPrepare order, object value) {
                order.Order.Diagnosis.Add((string)value);
            }
            internal void SetLastnameA(OrderPrepare order, object value) {
                order.Patient.Lastname = (string)value;
            }
            internal void SetFirstnameA(OrderPrepare order, object value) {
                order.Patient.Firstname = (string)value;
            }
            /// <summary>
            /// Unlike the taking date setters, the converter result is assigned with no HasValue
            /// check. An earlier date of birth is therefore replaced by whatever the conversion
            /// returns.
            /// </summary>
            internal void SetDateOfBirthA(OrderPrepare order, object value) {
                order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
            }
            /// <summary>
            /// Assigned directly like the date of birth, so a value that does not convert still
            /// overwrites the coverage end.
            /// </summary>
            internal void SetInsuranceCoverageEndingA(OrderPrepare order, object value) {
                order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value);
            }
            /// <summary>
            /// A seven-character number gets "10" in front, so "1234567" is stored as "101234567".
            /// Any other length, and null, is stored unchanged.
            /// </summary>
            internal void SetHealthInsuranceNumberA(OrderPrepare order, object value) {
                if (value != null && ((string)value).Length == 7) {
                    value = "10" + (value != null ? value.ToString() : null);
                }
                order.Order.Insurance.HealthInsuranceNumber = (string)value;
            }
            internal void SetHealthInsuranceNameA(OrderPrepare order, object value) {
                order.Order.Insurance.HealthInsuranceName = (string)value;
            }
            internal void SetWopA(OrderPrepare order, object value) {
                order.Order.Insurance.Wop = (string)value;
            }
            /// <summary>
            /// Classifies the string first and writes it to exactly one of two fields.
            /// InsurantNumber goes to InsurantNumber and InsurantId goes to InsurantId. None writes
            /// nothing, so an earlier value survives.
            /// </summary>
            internal void SetInsurantNumberA(OrderPrepare order, object value) {
                switch (InsurantNumber.GetInsurantNumberType((string)value)) {
                    case InsurantNumberType.None:
                        break;
                    case InsurantNumberType.InsurantNumber:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.InsurantId:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    // Any enum member not listed above throws InvalidOperationException. A new
                    // InsurantNumberType member needs a case here and in the B and C variants.
                    default:
                        throw new InvalidOperationException();
                }
            }
            /// <summary>
            /// Same mapping as SetInsuranceTypeA: only "1", "3" and "5" change the value.
            /// </summary>
            internal void SetInsuranceTypeB(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
                }
                else if (val == "3") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyMember;
                }
                else if (val == "5") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioner;
                }
            }
            /// <summary>
            /// Unlike the A variant, the raw string is used as the key with leading zeros kept, so
            /// it must match a key exactly. A miss sets the enum default. A null value makes the
            /// dictionary lookup throw ArgumentNullException.
            /// </summary>
            internal void SetSpecialPersonGroupB(OrderPrepare order, object value) {
                order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey((string)value) ? Utils.SpecialPersonGroups[(string)value] : default(fenlaNex.Core.Common.Order.SpecialPersonGroup);
            }
            /// <summary>
            /// Exact-key lookup as in SetSpecialPersonGroupB. An unmatched code becomes
            /// DmpIdentifier 0.
            /// </summary>
            internal void SetDmpIdentifierB(OrderPrepare order, object value) {
                order.Order.DmpIdentifier = (fenlaNex.Core.Common.Order.DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey((string)value) ? (int)Utils.DmpIdentifiers[(string)value] : 0);
            }
            internal void SetBsnrB(OrderPrepare order, object value) {
                order.Order.Bsnr = (string)value;
            }
            internal void SetLanrB(OrderPrepare order, object value) {
                order.Order.Lanr = (string)value;
            }
            /// <summary>
            /// Same rules as SetGenderA: "M", "W" and "X", case-sensitive. Other values leave the
            /// gender unchanged.
            /// </summary>
            internal void SetGenderB(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "M") {
                    order.Patient.Gender = Gender.Male;
                }
                else if (val == "W") {
                    order.Patient.Gender = Gender.Female;
                }
                else if (val == "X") {
                    order.Patient.Gender = Gender.Diverse;
                }
            }
            internal void SetTitleB(OrderPrepare order, object value) {
                order.Patient.Title = (string)value;
            }
            internal void SetAdditionalNameB(OrderPrepare order, object value) {
                order.Patient.AdditionalName = (string)value;
            }
            internal void SetPreWordB(OrderPrepare order, object value) {
                order.Patient.PreWord = (string)value;
            }
            /// <summary>
            /// Like the A family, the B address and post box setters need Patient.Address and
            /// Patient.PostBox to be created already.
            /// </summary>
            internal void SetAddressZipB(OrderPrepare order, object value) {
                order.Patient.Address.Zip = (string)value;
            }
            internal void SetAddressCityB(OrderPrepare order, object value) {
                order.Patient.Address.City = (string)value;
            }
            internal void SetAddressStreetB(OrderPrepare order, object value) {
                order.Patient.Address.Street = (string)value;
            }
            internal void SetAddressNumberB(OrderPrepare order, object value) {
                order.Patient.Address.Number = (string)value;
            }
            internal void SetAddressCountryCodeB(OrderPrepare order, object value) {
                order.Patient.Address.CountryCode = (string)value;
            }
            internal void SetPostBoxZipB(OrderPrepare order, object value) {
                order.Patient.PostBox.Zip = (string)value;
            }
            internal void SetPostBoxCityB(OrderPrepare order, object value) {
                order.Patient.PostBox.City = (string)value;
            }
            internal void SetPostBoxB(OrderPrepare order, object value) {
                order.Patient.PostBox.PostBox = (string)value;
            }
            internal void SetPostBoxCountryCodeB(OrderPrepare order, object value) {
                order.Patient.PostBox.CountryCode = (string)value;
            }
            /// <summary>
            /// Same four codes as SetTreatmentTypeA. Unknown codes change nothing.
            /// </summary>
            internal void SetTreatmentTypeB(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
                }
                else if (val == "2") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
                }
                else if (val == "3") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.OtherAssistance;
                }
                else if (val == "4") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.InpatientTreatment;
                }
            }
            /// <summary>
            /// Only "1" is true. Every other value sets false.
            /// </summary>
            internal void SetAccidentB(OrderPrepare order, object value) {
                order.Order.Accident = (string)value == "1";
            }
            internal void SetExclusionNumberB(OrderPrepare order, object value) {
                order.Order.ExclusionNumber = (string)value;
            }
            /// <summary>
            /// Same date-merging rules as SetTakingDateA: keeps the stored clock time, or takes the
            /// current time when none is stored.
            /// </summary>
            internal void SetTakingDateB(OrderPrepare order, object value) {
                DateTime? dateTime = (DateTime?)Utils.ConvertStringToDate((string)value);
                if (dateTime.HasValue) {
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
                    order.Order.TakingDateTime = new DateTime?(new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second));
                }
            }
            /// <summary>
            /// Same time-merging rules as SetTakingTimeA: keeps the stored day, or takes today when
            /// none is stored.
            /// </summary>
            internal void SetTakingTimeB(OrderPrepare order, object value) {
                DateTime? dateTime = Utils.ConvertStringToTime((string)value);
                if (dateTime.HasValue) {
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
                    order.Order.TakingDateTime = new DateTime?(new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second));
                }
            }
            /// <summary>
            /// Appends one diagnosis per call to the existing list.
            /// </summary>
            internal void AddDiagnosisB(OrderPrepare order, object value) {
                order.Order.Diagnosis.Add((string)value);
            }
            internal void SetLastnameB(OrderPrepare order, object value) {
                order.Patient.Lastname = (string)value;
            }
            internal void SetFirstnameB(OrderPrepare order, object value) {
                order.Patient.Firstname = (string)value;
            }
            /// <summary>
            /// Overwrites the date of birth with the converter result, as in the A variant.
            /// </summary>
            internal void SetDateOfBirthB(OrderPrepare order, object value) {
                order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
            }
            internal void SetInsuranceCoverageEndingB(OrderPrepare order, object value) {
                order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value);
            }
            /// <summary>
            /// Unlike the A and C variants, a seven-character number is stored without the "10"
            /// prefix.
            /// </summary>
            internal void SetHealthInsuranceNumberB(OrderPrepare order, object value) {
                order.Order.Insurance.HealthInsuranceNumber = (string)value;
            }
            internal void SetHealthInsuranceNameB(OrderPrepare order, object value) {
                order.Order.Insurance.HealthInsuranceName = (string)value;
            }
            internal void SetWopB(OrderPrepare order, object value) {
                order.Order.Insurance.Wop = (string)value;
            }
            /// <summary>
            /// Same classification and exception rules as SetInsurantNumberA.
            /// </summary>
            internal void SetInsurantNumberB(OrderPrepare order, object value) {
                switch (InsurantNumber.GetInsurantNumberType((string)value)) {
                    case InsurantNumberType.None:
                        break;
                    case InsurantNumberType.InsurantNumber:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.InsurantId:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            /// <summary>
            /// Same mapping as the A and B variants.
            /// </summary>
            internal void SetInsuranceTypeC(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
                }
                else if (val == "3") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyMember;
                }
                else if (val == "5") {
                    order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioner;
                }
            }
            /// <summary>
            /// Exact-key lookup as in the B variant, with no zero trimming. A miss sets the enum
            /// default.
            /// </summary>
            internal void SetSpecialPersonGroupC(OrderPrepare order, object value) {
                order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey((string)value) ? Utils.SpecialPersonGroups[(string)value] : default(fenlaNex.Core.Common.Order.SpecialPersonGroup);
            }
            /// <summary>
            /// Exact-key lookup. An unmatched code becomes DmpIdentifier 0.
            /// </summary>
            internal void SetDmpIdentifierC(OrderPrepare order, object value) {
                order.Order.DmpIdentifier = (fenlaNex.Core.Common.Order.DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey((string)value) ? (int)Utils.DmpIdentifiers[(string)value] : 0);
            }
            /// <summary>
            /// Writes into Order.FirstInducer, which must already be created. Only the C family
            /// sets the first inducer's BSNR and LANR.
            /// </summary>
            internal void SetFirstInducerBsnrC(OrderPrepare order, object value) {
                order.Order.FirstInducer.Bsnr = (string)value;
            }
            internal void SetFirstInducerLanrC(OrderPrepare order, object value) {
                order.Order.FirstInducer.Lanr = (string)value;
            }
            /// <summary>
            /// These set the order's own BSNR and LANR, separate from the first inducer's values
            /// above.
            /// </summary>
            internal void SetBsnrC(OrderPrepare order, object value) {
                order.Order.Bsnr = (string)value;
            }
            internal void SetLanrC(OrderPrepare order, object value) {
                order.Order.Lanr = (string)value;
            }
            /// <summary>
            /// Only "M" and "W" are mapped here. "X" and any other value leave Patient.Gender
            /// unchanged, unlike the A and B variants.
            /// </summary>
            internal void SetGenderC(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "M") {
                    order.Patient.Gender = Gender.Male;
                }
                else if (val == "W") {
                    order.Patient.Gender = Gender.Female;
                }
            }
            internal void SetTitleC(OrderPrepare order, object value) {
                order.Patient.Title = (string)value;
            }
            internal void SetAdditionalNameC(OrderPrepare order, object value) {
                order.Patient.AdditionalName = (string)value;
            }
            internal void SetPreWordC(OrderPrepare order, object value) {
                order.Patient.PreWord = (string)value;
            }
            /// <summary>
            /// Requires Patient.Address to exist, as in the other families.
            /// </summary>
            internal void SetAddressZipC(OrderPrepare order, object value) {
                order.Patient.Address.Zip = (string)value;
            }
            internal void SetAddressCityC(OrderPrepare order, object value) {
                order.Patient.Address.City = (string)value;
            }
            internal void SetAddressStreetC(OrderPrepare order, object value) {
                order.Patient.Address.Street = (string)value;
            }
            internal void SetAddressNumberC(OrderPrepare order, object value) {
                order.Patient.Address.Number = (string)value;
            }
            internal void SetAddressCountryCodeC(OrderPrepare order, object value) {
                order.Patient.Address.CountryCode = (string)value;
            }
            /// <summary>
            /// Requires Patient.PostBox to exist.
            /// </summary>
            internal void SetPostBoxZipC(OrderPrepare order, object value) {
                order.Patient.PostBox.Zip = (string)value;
            }
            internal void SetPostBoxCityC(OrderPrepare order, object value) {
                order.Patient.PostBox.City = (string)value;
            }
            internal void SetPostBoxC(OrderPrepare order, object value) {
                order.Patient.PostBox.PostBox = (string)value;
            }
            internal void SetPostBoxCountryCodeC(OrderPrepare order, object value) {
                order.Patient.PostBox.CountryCode = (string)value;
            }
            /// <summary>
            /// Codes "1" to "4", as in the other families.
            /// </summary>
            internal void SetTreatmentTypeC(OrderPrepare order, object value) {
                string val = (string)value;
                if (val == "1") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
                }
                else if (val == "2") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
                }
                else if (val == "3") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.OtherAssistance;
                }
                else if (val == "4") {
                    order.Order.TreatmentType = OrderPrepareTreatmentType.InpatientTreatment;
                }
            }
            /// <summary>
            /// Only "1" is true.
            /// </summary>
            internal void SetAccidentC(OrderPrepare order, object value) {
                order.Order.Accident = (string)value == "1";
            }
            /// <summary>
            /// Only "1" is true. Any other value, null included, sets false.
            /// </summary>
            internal void SetInfectionC(OrderPrepare order, object value) {
                order.Order.Infection = (string)value == "1";
            }
            internal void SetExclusionNumberC(OrderPrepare order, object value) {
                order.Order.ExclusionNumber = (string)value;
            }
            /// <summary>
            /// Same date-merging rules as SetTakingDateA.
            /// </summary>
            internal void SetTakingDateC(OrderPrepare order, object value) {
                DateTime? dateTime = (DateTime?)Utils.ConvertStringToDate((string)value);
                if (dateTime.HasValue) {
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
                    order.Order.TakingDateTime = new DateTime?(new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, order.Order.TakingDateTime.Value.Hour, order.Order.TakingDateTime.Value.Minute, order.Order.TakingDateTime.Value.Second));
                }
            }
            /// <summary>
            /// Same time-merging rules as SetTakingTimeA.
            /// </summary>
            internal void SetTakingTimeC(OrderPrepare order, object value) {
                DateTime? dateTime = Utils.ConvertStringToTime((string)value);
                if (dateTime.HasValue) {
                    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
                    order.Order.TakingDateTime = new DateTime?(new DateTime(order.Order.TakingDateTime.Value.Year, order.Order.TakingDateTime.Value.Month, order.Order.TakingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second));
                }
            }
            /// <summary>
            /// Only "1" is true.
            /// </summary>
            internal void SetReducedEntitlementC(OrderPrepare order, object value) {
                order.Order.ReducedEntitlement = (string)value == "1";
            }
            /// <summary>
            /// True only for "2". A value of "1" sets false here, unlike the other boolean setters.
            /// </summary>
            internal void SetHurriedC(OrderPrepare order, object value) {
                order.Order.Hurried = (string)value == "2";
            }
            /// <summary>
            /// The phone and fax numbers are stored verbatim. Only the C family sets them.
            /// </summary>
            internal void SetPhoneNumberC(OrderPrepare order, object value) {
                order.Order.PhoneNumber = (string)value;
            }
            internal void SetFaxNumberC(OrderPrepare order, object value) {
                order.Order.FaxNumber = (string)value;
            }
            /// <summary>
            /// Appends one diagnosis per call.
            /// </summary>
            internal void AddDiagnosisC(OrderPrepare order, object value) {
                order.Order.Diagnosis.Add((string)value);
            }
            /// <summary>
            /// Appends one entry per call. The ResultAndMedication list must already exist.
            /// </summary>
            internal void AddResultAndMedicationC(OrderPrepare order, object value) {
                order.Order.ResultAndMedication.Add((string)value);
            }
            /// <summary>
            /// Each call adds one requested order string, keeping duplicates and call order. The
            /// Orders list must already exist.
            /// </summary>
            internal void AddOrderC(OrderPrepare order, object value) {
                order.Order.Orders.Add((string)value);
            }
            internal void SetLastnameC(OrderPrepare order, object value) {
                order.Patient.Lastname = (string)value;
            }
            internal void SetFirstnameC(OrderPrepare order, object value) {
                order.Patient.Firstname = (string)value;
            }
            /// <summary>
            /// Overwrites without a HasValue check, as in the other families.
            /// </summary>
            internal void SetDateOfBirthC(OrderPrepare order, object value) {
                order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
            }
            /// <summary>
            /// Overwrites the coverage end with the converter result.
            /// </summary>
            internal void SetInsuranceCoverageEndingC(OrderPrepare order, object value) {
                order.Order.Insurance.InsuranceCoverageEnding = (DateTime?)Utils.ConvertStringToDate((string)value);
            }
            /// <summary>
            /// Same "10" prefix rule as the A variant: "1234567" becomes "101234567". Other lengths
            /// pass through unchanged.
            /// </summary>
            internal void SetHealthInsuranceNumberC(OrderPrepare order, object value) {
                if (value != null && ((string)value).Length == 7) {
                    value = "10" + (value != null ? value.ToString() : null);
                }
                order.Order.Insurance.HealthInsuranceNumber = (string)value;
            }
            internal void SetHealthInsuranceNameC(OrderPrepare order, object value) {
                order.Order.Insurance.HealthInsuranceName = (string)value;
            }
            internal void SetWopC(OrderPrepare order, object value) {
                order.Order.Insurance.Wop = (string)value;
            }
            /// <summary>
            /// Same classification and exception rules as SetInsurantNumberA.
            /// </summary>
            internal void SetInsurantNumberC(OrderPrepare order, object value) {
                switch (InsurantNumber.GetInsurantNumberType((string)value)) {
                    case InsurantNumberType.None:
                        break;
                    case InsurantNumberType.InsurantNumber:
                        order.Order.Insurance.InsurantNumber = (string)value;
                        break;
                    case InsurantNumberType.InsurantId:
                        order.Order.Insurance.InsurantId = (string)value;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
    }
}
