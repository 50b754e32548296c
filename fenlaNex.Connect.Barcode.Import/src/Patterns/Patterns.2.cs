/*
 * Fills an OrderPrepare request from raw field values. Each method takes the request and a value
 * typed as object, casts the value to string, and then sets one order, insurance or patient field,
 * appends to a list, or discards the value. Every method has the same (OrderPrepare, object)
 * signature, so any of them can serve as the handler for one field. There are three sets of
 * handlers, with no suffix, suffix 2 and suffix 3, and they write into the same request object.
 * The first two sets are the same; in them a phone or fax number only lands once an enable handler
 * has run before it.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.Barcode.Configuration.Config.Pattern.Definition;
using fenlaNex.Connect.Barcode.Config.Settings;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Utils.Models;
using Ghostscript.NET.Processor;
using log4net;
using fenlaNex.Connect.Shared.Windows.Configuration;
using fenlaNex.Connect.Shared.Windows.Actions;
using fenlaNex.Connect.Shared.Windows;
using ZXing.Common;
using ZXing;
using fenlaNex.Connect.Barcode.Configuration.Config;
using fenlaNex.Core.Utils.Operations.Order.Search;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
	public static partial class Pattern {
		private sealed partial class PatternMappings
		{
			/// <summary>
			/// Maps a one-character code to a treatment type: "1" Curative, "2" Preventive, "3"
			/// ContractPhysicianInpatient, "4" OutpatientSpecialist. The comparisons are exact and
			/// case-sensitive. Any other value, null included, returns early and keeps whatever
			/// TreatmentType was already set.
			/// </summary>
			internal void SetTreatmentType(OrderPrepare order, object value)
			{
				// The cast throws InvalidCastException when value is not a string, and this holds
				// for every handler here. Null passes the cast and simply matches none of the
				// codes.
				string key = (string)value;
				if (!(key == "1")) {
					if (!(key == "2")) {
						if (key == "3") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.ContractPhysicianInpatient;
							return;
						}
						if (key == "4") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientSpecialist;
							return;
						}
						return;
					}
					order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
				}
				else {
					order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
				}
			}

			/// <summary>
			/// True only for exactly "1". Any other value, null included, writes false, so this
			/// handler always overwrites an earlier Accident value.
			/// </summary>
			internal void SetAccident(OrderPrepare order, object value)
			{
				order.Order.Accident = ((string)value == "1");
			}

			internal void SetInfection(OrderPrepare order, object value)
			{
				order.Order.Infection = ((string)value == "1");
			}

			/// <summary>
			/// Does nothing with the value. Use it for a field that must be consumed but has no
			/// target on the request.
			/// </summary>
			internal void Ignore(OrderPrepare order, object value)
			{
			}

			/// <summary>
			/// Replaces only the year, month and day of TakingDateTime and keeps its clock time. If
			/// the value does not convert to a date, the handler returns and leaves TakingDateTime
			/// as it was.
			/// </summary>
			internal void SetTakingDate(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToDate((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					// Seeds TakingDateTime with the current local time when it has none yet, so
					// that the hour, minute and second reads below always have a value.
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					DateTime value2 = dateTime.Value;
					int year = value2.Year;
					int month = dateTime.Value.Month;
					int day = dateTime.Value.Day;
					takingDateTime = order.Order.TakingDateTime;
					int hour = takingDateTime.Value.Hour;
					takingDateTime = order.Order.TakingDateTime;
					int minute = takingDateTime.Value.Minute;
					takingDateTime = order.Order.TakingDateTime;
					// Example: if the existing value is 08:30:15 on any day and the parsed date is
					// day D of month M in year Y, the result is Y-M-D 08:30:15. On a first call
					// the clock part comes from DateTime.Now.
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, day, hour, minute, takingDateTime.Value.Second);
				}
			}

			/// <summary>
			/// The mirror of SetTakingDate: it keeps the stored calendar day and replaces hour,
			/// minute and second with the parsed time. Since each handler keeps the other's part,
			/// date then time and time then date give the same result. An unparsable value leaves
			/// the field unchanged.
			/// </summary>
			internal void SetTakingTime(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToTime((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					takingDateTime = order.Order.TakingDateTime;
					int year = takingDateTime.Value.Year;
					takingDateTime = order.Order.TakingDateTime;
					int month = takingDateTime.Value.Month;
					takingDateTime = order.Order.TakingDateTime;
					// Example: a stored day D with a parsed time of 14:05:09 gives day D 14:05:09.
					// If nothing was stored, the day is today, taken from DateTime.Now.
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, takingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second);
				}
			}

			/// <summary>
			/// Exact match on "1" gives true; every other value, null included, writes false.
			/// </summary>
			internal void SetReducedEntitlement(OrderPrepare order, object value)
			{
				order.Order.ReducedEntitlement = ((string)value == "1");
			}

			/// <summary>
			/// Unlike the other flags, this one is true only for "2". "1", null and everything else
			/// write false.
			/// </summary>
			internal void SetHurried(OrderPrepare order, object value)
			{
				order.Order.Hurried = ((string)value == "2");
			}

			/// <summary>
			/// Stores string.Empty as a marker that a phone number is wanted, and null otherwise.
			/// "1".Equals with a null argument returns false, so null input clears the marker. A
			/// later SetPhoneOrFaxNumber relies on this marker.
			/// </summary>
			internal void EnablePhoneNumber(OrderPrepare order, object value)
			{
				order.Order.PhoneNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? string.Empty : null;
			}

			/// <summary>
			/// Same marker scheme as EnablePhoneNumber, but for FaxNumber.
			/// </summary>
			internal void EnableFaxNumber(OrderPrepare order, object value)
			{
				order.Order.FaxNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? string.Empty : null;
			}

			/// <summary>
			/// Writes the value into whichever of PhoneNumber and FaxNumber is non-null, so into
			/// both if both were enabled and into neither if neither was. For the number to land,
			/// the enable handlers must run first. A value of null makes the target null again.
			/// </summary>
			internal void SetPhoneOrFaxNumber(OrderPrepare order, object value)
			{
				if (order.Order.PhoneNumber != null)
				{
					order.Order.PhoneNumber = (string)value;
				}
				if (order.Order.FaxNumber != null)
				{
					order.Order.FaxNumber = (string)value;
				}
			}

			/// <summary>
			/// Sets IsPregnant and the week count only when the value parses as an int. For
			/// example, "12" gives 12 weeks. A non-numeric value or null leaves Pregnancy
			/// untouched, and does not clear an earlier true.
			/// </summary>
			internal void SetPregnancy(OrderPrepare order, object value)
			{
				int num;
				if (int.TryParse((string)value, out num))
				{
					order.Order.Pregnancy.IsPregnant = true;
					order.Order.Pregnancy.DurationInWeeks = num;
				}
			}

			/// <summary>
			/// Appends without checking, so repeated calls add duplicates in call order, and a null
			/// value is added as a null entry.
			/// </summary>
			internal void AddDiagnosis(OrderPrepare order, object value)
			{
				order.Order.Diagnosis.Add((string)value);
			}

			internal void AddResultAndMedication(OrderPrepare order, object value)
			{
				order.Order.ResultAndMedication.Add((string)value);
			}

			internal void AddOrder(OrderPrepare order, object value)
			{
				order.Order.Orders.Add((string)value);
			}

			/// <summary>
			/// No-op like Ignore; the value is dropped.
			/// </summary>
			internal void IgnoreOther(OrderPrepare order, object value)
			{
			}

			internal void SetLastname(OrderPrepare order, object value)
			{
				order.Patient.Lastname = (string)value;
			}

			internal void SetFirstname(OrderPrepare order, object value)
			{
				order.Patient.Firstname = (string)value;
			}

			/// <summary>
			/// Stores the nullable result of ConvertStringToDate as it is, so a value that does not
			/// convert can overwrite an earlier birth date with no value. This differs from
			/// SetTakingDate, which keeps the old value.
			/// </summary>
			internal void SetDateOfBirth(OrderPrepare order, object value)
			{
				order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
			}

			/// <summary>
			/// Same direct nullable assignment as SetDateOfBirth, for the coverage end date.
			/// </summary>
			internal void SetInsuranceCoverageEnding(OrderPrepare order, object value)
			{
				order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value);
			}

			/// <summary>
			/// A value of exactly 7 characters gets "10" put in front to make 9 characters. Other
			/// lengths and null are stored unchanged.
			/// </summary>
			internal void SetHealthInsuranceNumber(OrderPrepare order, object value)
			{
				if (value != null && ((string)value).Length == 7)
				{
					// Example: "1234567" becomes "101234567". This is string concatenation, so it
					// works for any 7 characters, digits or not.
					value = "10" + value;
				}
				order.Order.Insurance.HealthInsuranceNumber = (string)value;
			}

			internal void SetHealthInsuranceName(OrderPrepare order, object value)
			{
				order.Order.Insurance.HealthInsuranceName = (string)value;
			}

			internal void SetWop(OrderPrepare order, object value)
			{
				order.Order.Insurance.Wop = (string)value;
			}

			/// <summary>
			/// Routes the value by the type that InsurantNumber.GetInsurantNumberType reports.
			/// ElectronicHealthCard goes to InsurantId, NonElectronicHealthCard goes to
			/// InsurantNumber, and Unknown writes nothing.
			/// </summary>
			internal void SetInsurantNumber(OrderPrepare order, object value)
			{
				switch (InsurantNumber.GetInsurantNumberType((string)value))
				{
				case InsurantNumberType.ElectronicHealthCard:
					order.Order.Insurance.InsurantId = (string)value;
					break;
				case InsurantNumberType.NonElectronicHealthCard:
					order.Order.Insurance.InsurantNumber = (string)value;
					break;
				case InsurantNumberType.Unknown:
					break;
				default:
					// Reached only for an InsurantNumberType value that is not one of the three
					// handled cases. If that enum gains a member, this handler throws until a case
					// is added for it.
					throw new InvalidOperationException();
				}
			}

			/// <summary>
			/// "1" gives Member, "3" FamilyMember and "5" Pensioner. Any other code, such as "2",
			/// leaves the existing InsuranceType unchanged.
			/// </summary>
			internal void SetInsuranceType(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "1")) {
					if (!(key == "3")) {
						if (key == "5") {
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioner;
							return;
						}
						return;
					}
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyMember;
				}
				else {
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
				}
			}

			/// <summary>
			/// Strips leading zeros before the lookup, so "04" and "4" find the same entry. A key
			/// that is not found writes default(SpecialPersonGroup), so, unlike the switch-style
			/// handlers, this one always overwrites. A null value throws NullReferenceException at
			/// TrimStart.
			/// </summary>
			internal void SetSpecialPersonGroup(OrderPrepare order, object value)
			{
				order.Order.SpecialPersonGroup = (Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[1]{
					'0'
				})) ? Utils.SpecialPersonGroups[((string)value).TrimStart(new char[1]{
					'0'
				})] : default(SpecialPersonGroup));
			}

			/// <summary>
			/// Same zero-trimmed lookup as SetSpecialPersonGroup, going through int. A missing key
			/// stores (DmpIdentifier)0, and null input throws at TrimStart.
			/// </summary>
			internal void SetDmpIdentifier(OrderPrepare order, object value)
			{
				order.Order.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[1]{
					'0'
				})) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[1]{
					'0'
				})] : 0);
			}

			/// <summary>
			/// Plain copy into the first inducer; null is stored as null.
			/// </summary>
			internal void SetFirstInducerBsnr(OrderPrepare order, object value)
			{
				order.Order.FirstInducer.Bsnr = (string)value;
			}

			internal void SetFirstInducerLanr(OrderPrepare order, object value)
			{
				order.Order.FirstInducer.Lanr = (string)value;
			}

			internal void SetBsnr(OrderPrepare order, object value)
			{
				order.Order.Bsnr = (string)value;
			}

			internal void SetLanr(OrderPrepare order, object value)
			{
				order.Order.Lanr = (string)value;
			}

			/// <summary>
			/// Case-sensitive single letters: "M" Male, "W" Female, "X" Diverse, "D" NotAvailable.
			/// Lowercase letters and any other value leave Gender unchanged.
			/// </summary>
			internal void SetGender(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "M")) {
					if (!(key == "W")) {
						if (key == "X") {
							order.Patient.Gender = Gender.Diverse;
							return;
						}
						if (key == "D") {
							order.Patient.Gender = Gender.NotAvailable;
							return;
						}
						return;
					}
					order.Patient.Gender = Gender.Female;
				}
				else {
					order.Patient.Gender = Gender.Male;
				}
			}

			internal void SetTitle(OrderPrepare order, object value)
			{
				order.Patient.Title = (string)value;
			}

			internal void SetAdditionalName(OrderPrepare order, object value)
			{
				order.Patient.AdditionalName = (string)value;
			}

			internal void SetPreWord(OrderPrepare order, object value)
			{
				order.Patient.PreWord = (string)value;
			}

			/// <summary>
			/// This and the following address and post-box handlers copy the string straight into
			/// the patient's nested Address or PostBox object, with no trimming or checks.
			/// </summary>
			internal void SetAddressZip(OrderPrepare order, object value)
			{
				order.Patient.Address.Zip = (string)value;
			}

			internal void SetAddressCity(OrderPrepare order, object value)
			{
				order.Patient.Address.City = (string)value;
			}

			internal void SetAddressStreet(OrderPrepare order, object value)
			{
				order.Patient.Address.Street = (string)value;
			}

			internal void SetAddressNumber(OrderPrepare order, object value)
			{
				order.Patient.Address.Number = (string)value;
			}

			internal void SetAddressCountryCode(OrderPrepare order, object value)
			{
				order.Patient.Address.CountryCode = (string)value;
			}

			internal void SetPostBoxZip(OrderPrepare order, object value)
			{
				order.Patient.PostBox.Zip = (string)value;
			}

			internal void SetPostBoxCity(OrderPrepare order, object value)
			{
				order.Patient.PostBox.City = (string)value;
			}

			internal void SetPostBox(OrderPrepare order, object value)
			{
				order.Patient.PostBox.PostBox = (string)value;
			}

			internal void SetPostBoxCountryCode(OrderPrepare order, object value)
			{
				order.Patient.PostBox.CountryCode = (string)value;
			}

			/// <summary>
			/// The suffix-2 set starts here. Its handlers repeat the logic of the unsuffixed ones
			/// one for one, so each code table and edge case above applies here too.
			/// </summary>
			internal void SetTreatmentType2(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "1")) {
					if (!(key == "2")) {
						if (key == "3") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.ContractPhysicianInpatient;
							return;
						}
						if (key == "4") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientSpecialist;
							return;
						}
						return;
					}
					order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
				}
				else {
					order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
				}
			}

			internal void SetAccident2(OrderPrepare order, object value)
			{
				order.Order.Accident = ((string)value == "1");
			}

			internal void SetInfection2(OrderPrepare order, object value)
			{
				order.Order.Infection = ((string)value == "1");
			}

			internal void Ignore2(OrderPrepare order, object value)
			{
			}

			/// <summary>
			/// Takes over the calendar day and keeps the clock time, as SetTakingDate does; an
			/// unparsable value changes nothing.
			/// </summary>
			internal void SetTakingDate2(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToDate((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					DateTime value2 = dateTime.Value;
					int year = value2.Year;
					int month = dateTime.Value.Month;
					int day = dateTime.Value.Day;
					takingDateTime = order.Order.TakingDateTime;
					int hour = takingDateTime.Value.Hour;
					takingDateTime = order.Order.TakingDateTime;
					int minute = takingDateTime.Value.Minute;
					takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, day, hour, minute, takingDateTime.Value.Second);
				}
			}

			/// <summary>
			/// Takes over hour, minute and second and keeps the day; paired with SetTakingDate2,
			/// the order of the two calls does not change the result.
			/// </summary>
			internal void SetTakingTime2(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToTime((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					takingDateTime = order.Order.TakingDateTime;
					int year = takingDateTime.Value.Year;
					takingDateTime = order.Order.TakingDateTime;
					int month = takingDateTime.Value.Month;
					takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, takingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second);
				}
			}

			internal void SetReducedEntitlement2(OrderPrepare order, object value)
			{
				order.Order.ReducedEntitlement = ((string)value == "1");
			}

			internal void SetHurried2(OrderPrepare order, object value)
			{
				order.Order.Hurried = ((string)value == "2");
			}

			/// <summary>
			/// Puts string.Empty on PhoneNumber for "1" and null for anything else. This must run
			/// before SetPhoneOrFaxNumber2 for a number to be stored.
			/// </summary>
			internal void EnablePhoneNumber2(OrderPrepare order, object value)
			{
				order.Order.PhoneNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? string.Empty : null;
			}

			internal void EnableFaxNumber2(OrderPrepare order, object value)
			{
				order.Order.FaxNumber = "1".Equals((string)value, StringComparison.OrdinalIgnoreCase) ? string.Empty : null;
			}

			/// <summary>
			/// Fills whichever of the phone and fax fields carries a non-null marker from the
			/// enable handlers; if neither is marked, the value is dropped.
			/// </summary>
			internal void SetPhoneOrFaxNumber2(OrderPrepare order, object value)
			{
				if (order.Order.PhoneNumber != null)
				{
					order.Order.PhoneNumber = (string)value;
				}
				if (order.Order.FaxNumber != null)
				{
					order.Order.FaxNumber = (string)value;
				}
			}

			/// <summary>
			/// Writes only when the value parses as an int, setting IsPregnant and the week count;
			/// otherwise earlier values stay.
			/// </summary>
			internal void SetPregnancy2(OrderPrepare order, object value)
			{
				int num;
				if (int.TryParse((string)value, out num))
				{
					order.Order.Pregnancy.IsPregnant = true;
					order.Order.Pregnancy.DurationInWeeks = num;
				}
			}

			internal void AddDiagnosis2(OrderPrepare order, object value)
			{
				order.Order.Diagnosis.Add((string)value);
			}

			internal void AddResultAndMedication2(OrderPrepare order, object value)
			{
				order.Order.ResultAndMedication.Add((string)value);
			}

			internal void AddOrder2(OrderPrepare order, object value)
			{
				order.Order.Orders.Add((string)value);
			}

			internal void IgnoreOther2(OrderPrepare order, object value)
			{
			}

			internal void SetLastname2(OrderPrepare order, object value)
			{
				order.Patient.Lastname = (string)value;
			}

			internal void SetFirstname2(OrderPrepare order, object value)
			{
				order.Patient.Firstname = (string)value;
			}

			internal void SetDateOfBirth2(OrderPrepare order, object value)
			{
				order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
			}

			internal void SetInsuranceCoverageEnding2(OrderPrepare order, object value)
			{
				order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value);
			}

			/// <summary>
			/// Puts "10" in front of a 7-character value, so "1234567" becomes "101234567"; other
			/// lengths pass through unchanged.
			/// </summary>
			internal void SetHealthInsuranceNumber2(OrderPrepare order, object value)
			{
				if (value != null && ((string)value).Length == 7)
				{
					value = "10" + value;
				}
				order.Order.Insurance.HealthInsuranceNumber = (string)value;
			}

			internal void SetHealthInsuranceName2(OrderPrepare order, object value)
			{
				order.Order.Insurance.HealthInsuranceName = (string)value;
			}

			internal void SetWop2(OrderPrepare order, object value)
			{
				order.Order.Insurance.Wop = (string)value;
			}

			/// <summary>
			/// Routes the value by its reported type; an unrecognised enum value throws
			/// InvalidOperationException.
			/// </summary>
			internal void SetInsurantNumber2(OrderPrepare order, object value)
			{
				switch (InsurantNumber.GetInsurantNumberType((string)value))
				{
				case InsurantNumberType.ElectronicHealthCard:
					order.Order.Insurance.InsurantId = (string)value;
					break;
				case InsurantNumberType.NonElectronicHealthCard:
					order.Order.Insurance.InsurantNumber = (string)value;
					break;
				case InsurantNumberType.Unknown:
					break;
				default:
					throw new InvalidOperationException();
				}
			}

			internal void SetInsuranceType2(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "1")) {
					if (!(key == "3")) {
						if (key == "5") {
							order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Pensioner;
							return;
						}
						return;
					}
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.FamilyMember;
				}
				else {
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.Member;
				}
			}

			/// <summary>
			/// A lookup with leading zeros trimmed; a miss writes the default group, and null
			/// throws at TrimStart.
			/// </summary>
			internal void SetSpecialPersonGroup2(OrderPrepare order, object value)
			{
				order.Order.SpecialPersonGroup = (Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart(new char[1]{
					'0'
				})) ? Utils.SpecialPersonGroups[((string)value).TrimStart(new char[1]{
					'0'
				})] : default(SpecialPersonGroup));
			}

			internal void SetDmpIdentifier2(OrderPrepare order, object value)
			{
				order.Order.DmpIdentifier = (DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart(new char[1]{
					'0'
				})) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart(new char[1]{
					'0'
				})] : 0);
			}

			internal void SetFirstInducerBsnr2(OrderPrepare order, object value)
			{
				order.Order.FirstInducer.Bsnr = (string)value;
			}

			internal void SetFirstInducerLanr2(OrderPrepare order, object value)
			{
				order.Order.FirstInducer.Lanr = (string)value;
			}

			internal void SetBsnr2(OrderPrepare order, object value)
			{
				order.Order.Bsnr = (string)value;
			}

			internal void SetLanr2(OrderPrepare order, object value)
			{
				order.Order.Lanr = (string)value;
			}

			/// <summary>
			/// Same case-sensitive M/W/X/D table as SetGender; other values keep the current
			/// Gender.
			/// </summary>
			internal void SetGender2(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "M")) {
					if (!(key == "W")) {
						if (key == "X") {
							order.Patient.Gender = Gender.Diverse;
							return;
						}
						if (key == "D") {
							order.Patient.Gender = Gender.NotAvailable;
							return;
						}
						return;
					}
					order.Patient.Gender = Gender.Female;
				}
				else {
					order.Patient.Gender = Gender.Male;
				}
			}

			internal void SetTitle2(OrderPrepare order, object value)
			{
				order.Patient.Title = (string)value;
			}

			internal void SetAdditionalName2(OrderPrepare order, object value)
			{
				order.Patient.AdditionalName = (string)value;
			}

			internal void SetPreWord2(OrderPrepare order, object value)
			{
				order.Patient.PreWord = (string)value;
			}

			internal void SetAddressZip2(OrderPrepare order, object value)
			{
				order.Patient.Address.Zip = (string)value;
			}

			internal void SetAddressCity2(OrderPrepare order, object value)
			{
				order.Patient.Address.City = (string)value;
			}

			internal void SetAddressStreet2(OrderPrepare order, object value)
			{
				order.Patient.Address.Street = (string)value;
			}

			internal void SetAddressNumber2(OrderPrepare order, object value)
			{
				order.Patient.Address.Number = (string)value;
			}

			internal void SetAddressCountryCode2(OrderPrepare order, object value)
			{
				order.Patient.Address.CountryCode = (string)value;
			}

			internal void SetPostBoxZip2(OrderPrepare order, object value)
			{
				order.Patient.PostBox.Zip = (string)value;
			}

			internal void SetPostBoxCity2(OrderPrepare order, object value)
			{
				order.Patient.PostBox.City = (string)value;
			}

			internal void SetPostBox2(OrderPrepare order, object value)
			{
				order.Patient.PostBox.PostBox = (string)value;
			}

			internal void SetPostBoxCountryCode2(OrderPrepare order, object value)
			{
				order.Patient.PostBox.CountryCode = (string)value;
			}

			/// <summary>
			/// The suffix-3 set starts here. It keeps the treatment, flag, date and insurance
			/// logic, but sets phone and fax directly, adds ExclusionNumber, and has no pregnancy
			/// handler.
			/// </summary>
			internal void SetTreatmentType3(OrderPrepare order, object value)
			{
				string key = (string)value;
				if (!(key == "1")) {
					if (!(key == "2")) {
						if (key == "3") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.ContractPhysicianInpatient;
							return;
						}
						if (key == "4") {
							order.Order.TreatmentType = OrderPrepareTreatmentType.OutpatientSpecialist;
							return;
						}
						return;
					}
					order.Order.TreatmentType = OrderPrepareTreatmentType.Preventive;
				}
				else {
					order.Order.TreatmentType = OrderPrepareTreatmentType.Curative;
				}
			}

			internal void SetAccident3(OrderPrepare order, object value)
			{
				order.Order.Accident = ((string)value == "1");
			}

			internal void SetInfection3(OrderPrepare order, object value)
			{
				order.Order.Infection = ((string)value == "1");
			}

			/// <summary>
			/// Copies the string straight into ExclusionNumber, which only this set of handlers
			/// writes.
			/// </summary>
			internal void SetExclusionNumber3(OrderPrepare order, object value)
			{
				order.Order.ExclusionNumber = (string)value;
			}

			/// <summary>
			/// Combines the parsed calendar day with the existing clock time, which is seeded from
			/// DateTime.Now when absent.
			/// </summary>
			internal void SetTakingDate3(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToDate((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					DateTime value2 = dateTime.Value;
					int year = value2.Year;
					int month = dateTime.Value.Month;
					int day = dateTime.Value.Day;
					takingDateTime = order.Order.TakingDateTime;
					int hour = takingDateTime.Value.Hour;
					takingDateTime = order.Order.TakingDateTime;
					int minute = takingDateTime.Value.Minute;
					takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, day, hour, minute, takingDateTime.Value.Second);
				}
			}

			/// <summary>
			/// Combines the existing day, or today's, with the parsed time; either order against
			/// SetTakingDate3 gives the same final value.
			/// </summary>
			internal void SetTakingTime3(OrderPrepare order, object value)
			{
				DateTime? dateTime = Utils.ConvertStringToTime((string)value);
				if (dateTime.HasValue)
				{
					OrderPrepareOrder orderPrepareOrder = order.Order;
					DateTime? takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder.TakingDateTime = ((!takingDateTime.HasValue) ? DateTime.Now : takingDateTime.GetValueOrDefault());
					OrderPrepareOrder orderPrepareOrder2 = order.Order;
					takingDateTime = order.Order.TakingDateTime;
					int year = takingDateTime.Value.Year;
					takingDateTime = order.Order.TakingDateTime;
					int month = takingDateTime.Value.Month;
					takingDateTime = order.Order.TakingDateTime;
					orderPrepareOrder2.TakingDateTime = new DateTime(year, month, takingDateTime.Value.Day, dateTime.Value.Hour, dateTime.Value.Minute, dateTime.Value.Second);
				}
			}

			internal void SetReducedEntitlement3(OrderPrepare order, object value)
			{
				order.Order.ReducedEntitlement = ((string)value == "1");
			}

			internal void SetHurried3(OrderPrepare order, object value)
			{
				order.Order.Hurried = ((string)value == "2");
			}

			/// <summary>
			/// Assigns the number directly, with no enable step beforehand, unlike the first two
			/// sets. A null value clears PhoneNumber.
			/// </summary>
			internal void SetPhoneNumber3(OrderPrepare order, object value)
			{
				order.Order.PhoneNumber = (string)value;
			}

			/// <summary>
			/// Direct assignment like SetPhoneNumber3, with no marker step before it.
			/// </summary>
			internal void SetFaxNumber3(OrderPrepare order, object value)
			{
				order.Order.FaxNumber = (string)value;
			}

			/// <summary>
			/// Appends as the other Add handlers do; duplicates and null entries are kept.
			/// </summary>
			internal void AddDiagnosis3(OrderPrepare order, object value)
			{
				order.Order.Diagnosis.Add((string)value);
			}

			internal void AddResultAndMedication3(OrderPrepare order, object value)
			{
				order.Order.ResultAndMedication.Add((string)value);
			}

			internal void AddOrder3(OrderPrepare order, object value)
			{
				order.Order.Orders.Add((string)value);
			}

			/// <summary>
			/// Discards the value; this set has no plain Ignore, so this is its only no-op handler.
			/// </summary>
			internal void IgnoreOther3(OrderPrepare order, object value)
			{
			}

			internal void SetLastname3(OrderPrepare order, object value)
			{
				order.Patient.Lastname = (string)value;
			}

			internal void SetFirstname3(OrderPrepare order, object value)
			{
				order.Patient.Firstname = (string)value;
			}

			/// <summary>
			/// Overwrites the birth date with the nullable conversion result, even when that result
			/// has no value.
			/// </summary>
			internal void SetDateOfBirth3(OrderPrepare order, object value)
			{
				order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value);
			}

			internal void SetInsuranceCoverageEnding3(OrderPrepare order, object value)
			{
				order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value);
			}

			/// <summary>
			/// The same 7-character rule as the other sets: "10" is put in front, and other lengths
			/// and null pass through unchanged.
			/// </summary>
			internal void SetHealthInsuranceNumber3(OrderPrepare order, object value)
			{
				if (value != null && ((string)value).Length == 7)
				{
					value = "10" + value;
				}
				order.Order.Insurance.HealthInsuranceNumber = (string)value;
			}
		}
	}
}
