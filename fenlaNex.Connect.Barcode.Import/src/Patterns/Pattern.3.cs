/*
 * Converts single raw text field values into parts of an OrderPrepare: order identifiers, patient
 * name, gender, address and post box, treatment and accident flags, sampling date and time,
 * diagnoses, and insurance data. Known codes are translated to enums through switches or the Utils
 * lookup tables, and dates and times are parsed through Utils. Unknown codes mostly leave the
 * target untouched, but lookup-based and boolean handlers overwrite it. The unprefixed, B_ and C_
 * groups behave the same field for field. Handlers share no state except the order they write to,
 * and the date and time handlers merge into one TakingDateTime value. Repeated calls overwrite
 * single values but append to the diagnosis list.
 */
using System;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
	public static partial class Pattern
	{



		/* Filling the fields .....*/
		private static void FillAa(OrderPrepare order, string fieldValue) => order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(fieldValue.TrimStart('0')) ? Utils.DmpIdentifiers[fieldValue.TrimStart('0')] : DmpIdentifier.None;
		/// <summary>
		/// Plain handlers like this store the text as given, null or empty included, and replace
		/// any earlier value.
		/// </summary>
		private static void FillAb(OrderPrepare order, string fieldValue) => order.Order.Bsnr = fieldValue;
		private static void FillAc(OrderPrepare order, string fieldValue) => order.Order.Lanr = fieldValue;
		/// <summary>
		/// Matching is exact and case-sensitive: "M", "W", "X" and "D" map to a gender, while "m",
		/// empty or any other value leaves Patient.Gender as it was.
		/// </summary>
		private static void FillAd(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "M":
					order.Patient.Gender = Gender.Male;
					break;
				case "W":
					order.Patient.Gender = Gender.Female;
					break;
				case "X":
					order.Patient.Gender = Gender.Indeterminate;
					break;
				case "D":
					order.Patient.Gender = Gender.Divers;
					break;
			}
		}
		/// <summary>
		/// Any text that int.TryParse accepts, such as "12", marks the patient pregnant with 12
		/// weeks. Negative numbers like "-3" also pass. Non-numeric or null input changes nothing,
		/// so it never resets IsPregnant to false.
		/// </summary>
		private static void FillAe(OrderPrepare order, string fieldValue)
		{
			if (int.TryParse(fieldValue, out var gestationalAge))
			{
				order.Order.Pregnancy.IsPregnant = true;
				order.Order.Pregnancy.DurationInWeeks = gestationalAge;
			}
		}
		private static void FillAm(OrderPrepare order, string fieldValue) => order.Patient.Title = fieldValue;
		private static void FillAn(OrderPrepare order, string fieldValue) => order.Patient.AdditionalName = fieldValue;
		private static void FillAp(OrderPrepare order, string fieldValue) => order.Patient.PreWord = fieldValue;
		private static void FillAq(OrderPrepare order, string fieldValue) => order.Patient.Address.Zip = fieldValue;
		private static void FillAr(OrderPrepare order, string fieldValue) => order.Patient.Address.City = fieldValue;
		private static void FillAs(OrderPrepare order, string fieldValue) => order.Patient.Address.Street = fieldValue;
		private static void FillAt(OrderPrepare order, string fieldValue) => order.Patient.Address.Number = fieldValue;
		private static void FillAu(OrderPrepare order, string fieldValue) => order.Patient.Address.CountryCode = fieldValue;
		private static void FillAv(OrderPrepare order, string fieldValue) => order.Patient.PostBox.Zip = fieldValue;
		private static void FillAw(OrderPrepare order, string fieldValue) => order.Patient.PostBox.City = fieldValue;
		private static void FillAx(OrderPrepare order, string fieldValue) => order.Patient.PostBox.PostBox = fieldValue;
		private static void FillAy(OrderPrepare order, string fieldValue) => order.Patient.PostBox.CountryCode = fieldValue;
		/// <summary>
		/// Codes "1" to "4" select a treatment type. Any other value, including null, keeps the
		/// previous TreatmentType.
		/// </summary>
		private static void FillAz(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatient;
					break;
				case "2":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Inpatient;
					break;
				case "3":
					order.Order.TreatmentType = OrderPrepareTreatmentType.PreAdmissionCheckoup;
					break;
				case "4":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatientic_Department_Physician;
					break;
			}
		}
		/// <summary>
		/// Always overwrites Accident: only the exact string "1" gives true, and "0", empty, null
		/// or any other text gives false.
		/// </summary>
		private static void FillBa(OrderPrepare order, string fieldValue) => order.Order.Accident = fieldValue == "1";
		private static void FillBb(OrderPrepare order, string fieldValue)
		{
		}
		/// <summary>
		/// Replaces only the calendar part of TakingDateTime and keeps its hour, minute and second.
		/// For example, if FillBd already set 09:15:00, the parsed date gets 09:15:00. If no time
		/// was set, the current clock time is used. Sub-second parts are dropped. An unparseable
		/// value leaves TakingDateTime unchanged.
		/// </summary>
		private static void FillBc(OrderPrepare order, string fieldValue)
		{
			var date = Utils.ConvertStringToDate(fieldValue);

			if (date.HasValue)
			{
				// Seeds TakingDateTime with the current time when it is still null. Without this,
				// the .Value reads below would throw InvalidOperationException on an empty
				// nullable.
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
					order.Order.TakingDateTime.Value.Hour,
					order.Order.TakingDateTime.Value.Minute,
					order.Order.TakingDateTime.Value.Second);
			}
		}
		/// <summary>
		/// Counterpart of FillBc: it keeps the year, month and day already in TakingDateTime and
		/// takes hour, minute and second from the parsed time. Because each half preserves the
		/// other, date and time fields may arrive in either order and still combine into one
		/// timestamp.
		/// </summary>
		private static void FillBd(OrderPrepare order, string fieldValue)
		{
			var time = Utils.ConvertStringToTime(fieldValue);
			if (time.HasValue)
			{
				// The same null seeding as in FillBc, so a time seen before any date lands on
				// today's date.
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(
					order.Order.TakingDateTime.Value.Year,
					order.Order.TakingDateTime.Value.Month,
					order.Order.TakingDateTime.Value.Day,
					time.Value.Hour, time.Value.Minute, time.Value.Second);
			}
		}
		/// <summary>
		/// Appends rather than assigns, so each call adds one diagnosis entry. The same text sent
		/// twice appears twice.
		/// </summary>
		private static void FillBe(OrderPrepare order, string fieldValue) => order.Order.Diagnosis.Add(fieldValue);
		private static void FillBf(OrderPrepare order, string fieldValue)
		{
		}
		private static void FillCa(OrderPrepare order, string fieldValue) => order.Patient.Lastname = fieldValue;
		private static void FillCb(OrderPrepare order, string fieldValue) => order.Patient.Firstname = fieldValue;
		/// <summary>
		/// DateOfBirth takes the nullable conversion result directly, so an unparseable value
		/// clears a birth date set earlier instead of keeping it.
		/// </summary>
		private static void FillCc(OrderPrepare order, string fieldValue) => order.Patient.DateOfBirth = Utils.ConvertStringToDate(fieldValue);
		/// <summary>
		/// Like FillCc, a value that does not convert stores an empty result over any earlier
		/// coverage end.
		/// </summary>
		private static void FillDa(OrderPrepare order, string fieldValue) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(fieldValue);
		/// <summary>
		/// A seven-character value gets "10" in front, so "1234567" becomes "101234567". Values of
		/// any other length, and null, are stored unchanged.
		/// </summary>
		private static void FillDb(OrderPrepare order, string fieldValue)
		{
			if (fieldValue != null && fieldValue.Length == 7) fieldValue = "10" + fieldValue;
			order.Order.Insurance.HealthInsuranceNumber = fieldValue;
		}
		private static void FillDc(OrderPrepare order, string fieldValue) => order.Order.Insurance.HealthInsuranceName = fieldValue;
		private static void FillDd(OrderPrepare order, string fieldValue) => order.Order.Insurance.Wop = fieldValue;
		/// <summary>
		/// GetInsurantNumberType decides which of two insurance properties receives the value, so
		/// one field can fill either InsurantId or InsurantNumber but never both.
		/// </summary>
		private static void FillDe(OrderPrepare order, string fieldValue)
		{
			switch (InsurantNumber.GetInsurantNumberType(fieldValue))
			{
				case InsurantNumberType.None:
				{
					// ignore the insurance number
					break;
				}
				case InsurantNumberType.InsuranceId:
				{
					order.Order.Insurance.InsurantId = fieldValue;
					break;
				}
				case InsurantNumberType.InsurantNumber:
				{
					order.Order.Insurance.InsurantNumber = fieldValue;
					break;
				}
				// Any enum result outside the three handled cases throws InvalidOperationException
				// and stops the fill, so a new InsurantNumberType member needs a case here.
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Only "1", "3" and "5" are mapped. Other codes, such as "2", keep the previous
		/// InsuranceType.
		/// </summary>
		private static void FillDf(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.StatutoryHealthInsurance;
					break;
				case "3":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PrivateHealthInsurance;
					break;
				case "5":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PublicPension;
					break;
			}
		}
		/// <summary>
		/// Same lookup scheme as FillAa but against Utils.SpecialPersonGroups: leading zeros are
		/// stripped, so "04" looks up "4", and a missing key sets SpecialPersonGroup.None,
		/// overwriting any earlier group. fieldValue must not be null, because TrimStart is called
		/// on it.
		/// </summary>
		private static void FillDh(OrderPrepare order, string fieldValue) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(fieldValue.TrimStart('0')) ? Utils.SpecialPersonGroups[fieldValue.TrimStart('0')] : SpecialPersonGroup.None;

		/* Fields of Pattern B */

		private static void FillB_Aa(OrderPrepare order, string fieldValue) => order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(fieldValue.TrimStart('0')) ? Utils.DmpIdentifiers[fieldValue.TrimStart('0')] : DmpIdentifier.None;
		private static void FillB_Ab(OrderPrepare order, string fieldValue) => order.Order.Bsnr = fieldValue;
		private static void FillB_Ac(OrderPrepare order, string fieldValue) => order.Order.Lanr = fieldValue;
		/// <summary>
		/// Case-sensitive gender codes as in FillAd. Unmatched input keeps the current gender.
		/// </summary>
		private static void FillB_Ad(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "M":
					order.Patient.Gender = Gender.Male;
					break;
				case "W":
					order.Patient.Gender = Gender.Female;
					break;
				case "X":
					order.Patient.Gender = Gender.Indeterminate;
					break;
				case "D":
					order.Patient.Gender = Gender.Divers;
					break;
			}
		}
		/// <summary>
		/// Numeric input sets pregnancy and weeks. Anything TryParse rejects leaves both properties
		/// as they were.
		/// </summary>
		private static void FillB_Ae(OrderPrepare order, string fieldValue)
		{
			if (int.TryParse(fieldValue, out var gestationalAge))
			{
				order.Order.Pregnancy.IsPregnant = true;
				order.Order.Pregnancy.DurationInWeeks = gestationalAge;
			}
		}
		private static void FillB_Am(OrderPrepare order, string fieldValue) => order.Patient.Title = fieldValue;
		private static void FillB_An(OrderPrepare order, string fieldValue) => order.Patient.AdditionalName = fieldValue;
		private static void FillB_Ap(OrderPrepare order, string fieldValue) => order.Patient.PreWord = fieldValue;
		private static void FillB_Aq(OrderPrepare order, string fieldValue) => order.Patient.Address.Zip = fieldValue;
		private static void FillB_Ar(OrderPrepare order, string fieldValue) => order.Patient.Address.City = fieldValue;
		private static void FillB_As(OrderPrepare order, string fieldValue) => order.Patient.Address.Street = fieldValue;
		private static void FillB_At(OrderPrepare order, string fieldValue) => order.Patient.Address.Number = fieldValue;
		private static void FillB_Au(OrderPrepare order, string fieldValue) => order.Patient.Address.CountryCode = fieldValue;
		private static void FillB_Av(OrderPrepare order, string fieldValue) => order.Patient.PostBox.Zip = fieldValue;
		private static void FillB_Aw(OrderPrepare order, string fieldValue) => order.Patient.PostBox.City = fieldValue;
		private static void FillB_Ax(OrderPrepare order, string fieldValue) => order.Patient.PostBox.PostBox = fieldValue;
		private static void FillB_Ay(OrderPrepare order, string fieldValue) => order.Patient.PostBox.CountryCode = fieldValue;
		/// <summary>
		/// Codes "1" to "4" only. Others keep the current TreatmentType.
		/// </summary>
		private static void FillB_Az(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatient;
					break;
				case "2":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Inpatient;
					break;
				case "3":
					order.Order.TreatmentType = OrderPrepareTreatmentType.PreAdmissionCheckoup;
					break;
				case "4":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatientic_Department_Physician;
					break;
			}
		}
		/// <summary>
		/// Any value other than "1" sets Accident to false, even if an earlier call set it true.
		/// </summary>
		private static void FillB_Ba(OrderPrepare order, string fieldValue) => order.Order.Accident = fieldValue == "1";
		private static void FillB_Bb(OrderPrepare order, string fieldValue)
		{
		}
		/// <summary>
		/// Keeps the time of day already in TakingDateTime, or the current time if none, and swaps
		/// in the parsed date.
		/// </summary>
		private static void FillB_Bc(OrderPrepare order, string fieldValue)
		{
			var date = Utils.ConvertStringToDate(fieldValue);
			if (date.HasValue)
			{
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
					order.Order.TakingDateTime.Value.Hour,
					order.Order.TakingDateTime.Value.Minute,
					order.Order.TakingDateTime.Value.Second);
			}
		}
		/// <summary>
		/// Keeps the existing date, or today's date if none, and swaps in the parsed time. Date and
		/// time may therefore arrive in either order.
		/// </summary>
		private static void FillB_Bd(OrderPrepare order, string fieldValue)
		{
			var time = Utils.ConvertStringToTime(fieldValue);
			if (time.HasValue)
			{
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year,
					order.Order.TakingDateTime.Value.Month,
					order.Order.TakingDateTime.Value.Day,
					time.Value.Hour, time.Value.Minute, time.Value.Second);
			}
		}
		/// <summary>
		/// Each call appends one diagnosis, with no check for duplicates.
		/// </summary>
		private static void FillB_Be(OrderPrepare order, string fieldValue) => order.Order.Diagnosis.Add(fieldValue);
		private static void FillB_Bf(OrderPrepare order, string fieldValue)
		{
		}
		private static void FillB_Ca(OrderPrepare order, string fieldValue) => order.Patient.Lastname = fieldValue;
		private static void FillB_Cb(OrderPrepare order, string fieldValue) => order.Patient.Firstname = fieldValue;
		/// <summary>
		/// An unparseable value stores the empty conversion result and clears any earlier birth
		/// date.
		/// </summary>
		private static void FillB_Cc(OrderPrepare order, string fieldValue) => order.Patient.DateOfBirth = Utils.ConvertStringToDate(fieldValue);
		private static void FillB_Da(OrderPrepare order, string fieldValue) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(fieldValue);
		/// <summary>
		/// Seven characters gain the "10" prefix and become nine. Other lengths pass through
		/// unchanged.
		/// </summary>
		private static void FillB_Db(OrderPrepare order, string fieldValue)
		{
			if (fieldValue != null && fieldValue.Length == 7) fieldValue = "10" + fieldValue;
			order.Order.Insurance.HealthInsuranceNumber = fieldValue;
		}
		private static void FillB_Dc(OrderPrepare order, string fieldValue) => order.Order.Insurance.HealthInsuranceName = fieldValue;
		private static void FillB_Dd(OrderPrepare order, string fieldValue) => order.Order.Insurance.Wop = fieldValue;
		/// <summary>
		/// Routes the value by its detected type. Type None is dropped, and unknown enum values
		/// throw InvalidOperationException.
		/// </summary>
		private static void FillB_De(OrderPrepare order, string fieldValue)
		{
			switch (InsurantNumber.GetInsurantNumberType(fieldValue))
			{
				case InsurantNumberType.None:
				{
					// ignore the insurance number
					break;
				}
				case InsurantNumberType.InsuranceId:
				{
					order.Order.Insurance.InsurantId = fieldValue;
					break;
				}
				case InsurantNumberType.InsurantNumber:
				{
					order.Order.Insurance.InsurantNumber = fieldValue;
					break;
				}
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Unmapped codes leave InsuranceType unchanged.
		/// </summary>
		private static void FillB_Df(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.StatutoryHealthInsurance;
					break;
				case "3":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PrivateHealthInsurance;
					break;
				case "5":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PublicPension;
					break;
			}
		}
		/// <summary>
		/// Leading zeros are stripped before the lookup. A missing key gives
		/// SpecialPersonGroup.None, and null input throws on TrimStart.
		/// </summary>
		private static void FillB_Dh(OrderPrepare order, string fieldValue)
			=> order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(fieldValue.TrimStart('0')) ? Utils.SpecialPersonGroups[fieldValue.TrimStart('0')] : SpecialPersonGroup.None;

		/* Fields of Pattern C */

		private static void FillC_Aa(OrderPrepare order, string fieldValue) => order.Order.DmpIdentifier = Utils.DmpIdentifiers.ContainsKey(fieldValue.TrimStart('0')) ? Utils.DmpIdentifiers[fieldValue.TrimStart('0')] : DmpIdentifier.None;
		private static void FillC_Ab(OrderPrepare order, string fieldValue) => order.Order.Bsnr = fieldValue;
		private static void FillC_Ac(OrderPrepare order, string fieldValue) => order.Order.Lanr = fieldValue;
		/// <summary>
		/// Only the exact upper-case codes are mapped. Other input keeps the current gender.
		/// </summary>
		private static void FillC_Ad(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "M":
					order.Patient.Gender = Gender.Male;
					break;
				case "W":
					order.Patient.Gender = Gender.Female;
					break;
				case "X":
					order.Patient.Gender = Gender.Indeterminate;
					break;
				case "D":
					order.Patient.Gender = Gender.Divers;
					break;
			}
		}
		/// <summary>
		/// Parsed weeks also set IsPregnant. A non-numeric value leaves both untouched.
		/// </summary>
		private static void FillC_Ae(OrderPrepare order, string fieldValue)
		{
			if (int.TryParse(fieldValue, out var gestationalAge))
			{
				order.Order.Pregnancy.IsPregnant = true;
				order.Order.Pregnancy.DurationInWeeks = gestationalAge;
			}
		}
		private static void FillC_Am(OrderPrepare order, string fieldValue) => order.Patient.Title = fieldValue;
		private static void FillC_An(OrderPrepare order, string fieldValue) => order.Patient.AdditionalName = fieldValue;
		private static void FillC_Ap(OrderPrepare order, string fieldValue) => order.Patient.PreWord = fieldValue;
		private static void FillC_Aq(OrderPrepare order, string fieldValue) => order.Patient.Address.Zip = fieldValue;
		private static void FillC_Ar(OrderPrepare order, string fieldValue) => order.Patient.Address.City = fieldValue;
		private static void FillC_As(OrderPrepare order, string fieldValue) => order.Patient.Address.Street = fieldValue;
		private static void FillC_At(OrderPrepare order, string fieldValue) => order.Patient.Address.Number = fieldValue;
		private static void FillC_Au(OrderPrepare order, string fieldValue) => order.Patient.Address.CountryCode = fieldValue;
		private static void FillC_Av(OrderPrepare order, string fieldValue) => order.Patient.PostBox.Zip = fieldValue;
		private static void FillC_Aw(OrderPrepare order, string fieldValue) => order.Patient.PostBox.City = fieldValue;
		private static void FillC_Ax(OrderPrepare order, string fieldValue) => order.Patient.PostBox.PostBox = fieldValue;
		private static void FillC_Ay(OrderPrepare order, string fieldValue) => order.Patient.PostBox.CountryCode = fieldValue;
		/// <summary>
		/// Unrecognised treatment codes keep the existing TreatmentType.
		/// </summary>
		private static void FillC_Az(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatient;
					break;
				case "2":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Inpatient;
					break;
				case "3":
					order.Order.TreatmentType = OrderPrepareTreatmentType.PreAdmissionCheckoup;
					break;
				case "4":
					order.Order.TreatmentType = OrderPrepareTreatmentType.Outpatientic_Department_Physician;
					break;
			}
		}
		/// <summary>
		/// Assigns on every call: "1" gives true and everything else gives false.
		/// </summary>
		private static void FillC_Ba(OrderPrepare order, string fieldValue) => order.Order.Accident = fieldValue == "1";
		private static void FillC_Bb(OrderPrepare order, string fieldValue)
		{
		}
		/// <summary>
		/// Merges the parsed date with the time of day already held, or the current time if
		/// TakingDateTime was null.
		/// </summary>
		private static void FillC_Bc(OrderPrepare order, string fieldValue)
		{
			var date = Utils.ConvertStringToDate(fieldValue);

			if (date.HasValue)
			{
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
					order.Order.TakingDateTime.Value.Hour,
					order.Order.TakingDateTime.Value.Minute,
					order.Order.TakingDateTime.Value.Second);
			}
		}
		/// <summary>
		/// Merges the parsed time with the date already held, or today's date if TakingDateTime was
		/// null.
		/// </summary>
		private static void FillC_Bd(OrderPrepare order, string fieldValue)
		{
			var time = Utils.ConvertStringToTime(fieldValue);
			if (time.HasValue)
			{
				order.Order.TakingDateTime = order.Order.TakingDateTime ?? DateTime.Now;
				order.Order.TakingDateTime = new DateTime(order.Order.TakingDateTime.Value.Year,
					order.Order.TakingDateTime.Value.Month,
					order.Order.TakingDateTime.Value.Day,
					time.Value.Hour, time.Value.Minute, time.Value.Second);
			}
		}
		/// <summary>
		/// Adds to the diagnosis list instead of replacing it.
		/// </summary>
		private static void FillC_Be(OrderPrepare order, string fieldValue) => order.Order.Diagnosis.Add(fieldValue);
		private static void FillC_Bf(OrderPrepare order, string fieldValue)
		{
		}
		private static void FillC_Ca(OrderPrepare order, string fieldValue) => order.Patient.Lastname = fieldValue;
		private static void FillC_Cb(OrderPrepare order, string fieldValue) => order.Patient.Firstname = fieldValue;
		/// <summary>
		/// A failed conversion clears DateOfBirth instead of keeping the previous value.
		/// </summary>
		private static void FillC_Cc(OrderPrepare order, string fieldValue) => order.Patient.DateOfBirth = Utils.ConvertStringToDate(fieldValue);
		private static void FillC_Da(OrderPrepare order, string fieldValue) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate(fieldValue);
		/// <summary>
		/// A seven-character number gains the "10" prefix. Null and other lengths are stored as
		/// they are.
		/// </summary>
		private static void FillC_Db(OrderPrepare order, string fieldValue)
		{
			if (fieldValue != null && fieldValue.Length == 7) fieldValue = "10" + fieldValue;
			order.Order.Insurance.HealthInsuranceNumber = fieldValue;
		}
		private static void FillC_Dc(OrderPrepare order, string fieldValue) => order.Order.Insurance.HealthInsuranceName = fieldValue;
		private static void FillC_Dd(OrderPrepare order, string fieldValue) => order.Order.Insurance.Wop = fieldValue;
		/// <summary>
		/// Type None discards the value, the two known types fill separate properties, and any
		/// other enum value throws InvalidOperationException.
		/// </summary>
		private static void FillC_De(OrderPrepare order, string fieldValue)
		{
			switch (InsurantNumber.GetInsurantNumberType(fieldValue))
			{
				case InsurantNumberType.None:
				{
					// ignore the insurance number
					break;
				}
				case InsurantNumberType.InsuranceId:
				{
					order.Order.Insurance.InsurantId = fieldValue;
					break;
				}
				case InsurantNumberType.InsurantNumber:
				{
					order.Order.Insurance.InsurantNumber = fieldValue;
					break;
				}
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Only "1", "3" and "5" change InsuranceType.
		/// </summary>
		private static void FillC_Df(OrderPrepare order, string fieldValue)
		{
			switch (fieldValue)
			{
				case "1":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.StatutoryHealthInsurance;
					break;
				case "3":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PrivateHealthInsurance;
					break;
				case "5":
					order.Order.Insurance.InsuranceType = OrderPrepareInsuranceType.PublicPension;
					break;
			}
		}
		/// <summary>
		/// "007" is looked up as "7" and an all-zero value as the empty string. A missing key sets
		/// SpecialPersonGroup.None, and null input throws on TrimStart.
		/// </summary>
		private static void FillC_Dh(OrderPrepare order, string fieldValue) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(fieldValue.TrimStart('0')) ? Utils.SpecialPersonGroups[fieldValue.TrimStart('0')] : SpecialPersonGroup.None;
	}
}
