/*
 * Converts single decoded field values into an OrderPrepare, where each method takes the order and
 * one boxed value and writes one patient or order property. Text is stored as given, code letters
 * and digits become enum values, "1"/"2" flags become booleans, and date or time strings are
 * merged into the taking timestamp. The class keeps no state of its own; all state lives in the
 * order passed in. Call order matters for contact numbers: sw-style flag setters (ty/tz, vr/vs)
 * must run before ua or vt, because those only fill a number that a flag has already marked as
 * present.
 */
using System;
using log4net;
using fenlaNex.Connect.Barcode.Base64;
using fenlaNex.Connect.Barcode.CodeType;
using fenlaNex.Connect.Barcode.RawGdt;
using fenlaNex.Connect.GDT.BL;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using ZXing;
using fenlaNex.Connect.Barcode.Import.Fenlanex2.Actions;
using fenlaNex.Connect.Shared.Windows.Exceptions;
using fenlaNex.Connect.Barcode.Ean128;
using fenlaNex.Connect.GDT;
using fenlaNex.Connect.Barcode.Import.Settings;
using fenlaNex.Core.Common.Order;
using fenlaNex.Connect.Core.Containers.Order;
using fenlaNex.Connect.GDT.BL.Helper;
using fenlaNex.Connect.Core.Utilities;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
  public static partial class Pattern
  {
private sealed partial class f
{
  /// <summary>
  /// Maps code "1" to Public, "3" to Private and "5" to Self; any other code, or a null string,
  /// leaves InsuranceType unchanged.
  /// </summary>
  internal void sw(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "1":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Public);
        break;
      case "3":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Private);
        break;
      case "5":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Self);
        break;
    }
  }

  /// <summary>
  /// Strips leading zeros before the lookup, so "04" and "4" find the same entry; an unknown key
  /// gives default(SpecialPersonGroup). A null value throws, because TrimStart is called on it.
  /// </summary>
  internal void sx(OrderPrepare order, object value)
  {
    order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string) value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string) value).TrimStart('0')] : default(SpecialPersonGroup);
  }

  /// <summary>
  /// Uses ToString rather than a cast, so non-string values are accepted, but null throws. The
  /// stored value is cast through int, and an unknown key becomes DmpIdentifier 0.
  /// </summary>
  internal void sy(OrderPrepare order, object value)
  {
    order.Order.DmpIdentifier = (DmpIdentifier) (Utils.DmpIdentifiers.ContainsKey(value.ToString().TrimStart('0')) ? (int) Utils.DmpIdentifiers[value.ToString().TrimStart('0')] : 0);
  }

  /// <summary>
  /// Plain string assignment; a value that is not a string throws InvalidCastException, as in every
  /// setter here.
  /// </summary>
  internal void sz(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Bsnr = (string) value;
  }

  internal void ta(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Lanr = (string) value;
  }

  internal void tb(OrderPrepare order, object value)
  {
    order.Order.Bsnr = (string) value;
  }

  internal void tc(OrderPrepare order, object value)
  {
    order.Order.Lanr = (string) value;
  }

  /// <summary>
  /// Matching is ordinal and case-sensitive, so "m" or "w" leave Gender unchanged, as does any
  /// letter besides M, W, X and D.
  /// </summary>
  internal void td(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "M":
        order.Patient.Gender = new Gender?(Gender.Male);
        break;
      case "W":
        order.Patient.Gender = new Gender?(Gender.Female);
        break;
      case "X":
        order.Patient.Gender = new Gender?(Gender.Intersex);
        break;
      case "D":
        order.Patient.Gender = new Gender?(Gender.Diverse);
        break;
    }
  }

  internal void te(OrderPrepare order, object value)
  {
    order.Patient.Title = (string) value;
  }

  internal void tf(OrderPrepare order, object value)
  {
    order.Patient.AdditionalName = (string) value;
  }

  internal void tg(OrderPrepare order, object value)
  {
    order.Patient.PreWord = (string) value;
  }

  /// <summary>
  /// Address and PostBox must already be non-null objects on the patient, because these setters
  /// write into them without creating them.
  /// </summary>
  internal void th(OrderPrepare order, object value)
  {
    order.Patient.Address.Zip = (string) value;
  }

  internal void ti(OrderPrepare order, object value)
  {
    order.Patient.Address.City = (string) value;
  }

  internal void tj(OrderPrepare order, object value)
  {
    order.Patient.Address.Street = (string) value;
  }

  internal void tk(OrderPrepare order, object value)
  {
    order.Patient.Address.Number = (string) value;
  }

  internal void tl(OrderPrepare order, object value)
  {
    order.Patient.Address.CountryCode = (string) value;
  }

  internal void tm(OrderPrepare order, object value)
  {
    order.Patient.PostBox.Zip = (string) value;
  }

  internal void tn(OrderPrepare order, object value)
  {
    order.Patient.PostBox.City = (string) value;
  }

  internal void to(OrderPrepare order, object value)
  {
    order.Patient.PostBox.PostBox = (string) value;
  }

  internal void tp(OrderPrepare order, object value)
  {
    order.Patient.PostBox.CountryCode = (string) value;
  }

  /// <summary>
  /// Digits "1" to "4" select the treatment type; anything else keeps the previous TreatmentType.
  /// </summary>
  internal void tq(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "1":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.Regular);
        break;
      case "2":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.TStatus);
        break;
      case "3":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.OPStatus);
        break;
      case "4":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.Outpatient);
        break;
    }
  }

  /// <summary>
  /// Unlike the switch-based setters, this always overwrites: any value other than exactly "1",
  /// including null, sets Accident to false.
  /// </summary>
  internal void tr(OrderPrepare order, object value)
  {
    order.Order.Accident = (string) value == "1";
  }

  internal void ts(OrderPrepare order, object value)
  {
    order.Order.Infection = (string) value == "1";
  }

  internal void tt(OrderPrepare order, object value)
  {
  }

  /// <summary>
  /// Replaces only the day of TakingDateTime. If the date string does not parse, the method returns
  /// and the timestamp is untouched.
  /// </summary>
  internal void tu(OrderPrepare order, object value)
  {
    DateTime? date = Utils.ConvertStringToDate((string) value);
    if (!date.HasValue)
      return;
    // Seeds TakingDateTime with the current moment when it is still null, so the next line can
    // read its time of day.
    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
    DateTime takingDateTime = order.Order.TakingDateTime.Value;
    // Keeps hour, minute and second from the existing value and drops milliseconds; for example, a
    // stored time of 09:15:30.250 becomes 09:15:30 on the parsed day.
    order.Order.TakingDateTime = new DateTime?(new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, takingDateTime.Hour, takingDateTime.Minute, takingDateTime.Second));
  }

  /// <summary>
  /// Counterpart of tu: replaces only the time of day, so tu and tv together give the full
  /// timestamp in either order, and a lone time lands on the existing day or on today.
  /// </summary>
  internal void tv(OrderPrepare order, object value)
  {
    DateTime? time = Utils.ConvertStringToTime((string) value);
    if (!time.HasValue)
      return;
    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
    DateTime takingDateTime = order.Order.TakingDateTime.Value;
    order.Order.TakingDateTime = new DateTime?(new DateTime(takingDateTime.Year, takingDateTime.Month, takingDateTime.Day, time.Value.Hour, time.Value.Minute, time.Value.Second));
  }

  internal void tw(OrderPrepare order, object value)
  {
    order.Order.ReducedEntitlement = (string) value == "1";
  }

  /// <summary>
  /// Hurried is true only for "2"; "1" and any other value set it to false.
  /// </summary>
  internal void tx(OrderPrepare order, object value)
  {
    order.Order.Hurried = (string) value == "2";
  }

  /// <summary>
  /// Stores "" as a marker that a phone number is wanted and null otherwise; the number itself
  /// arrives later through ua.
  /// </summary>
  internal void ty(OrderPrepare order, object value)
  {
    order.Order.PhoneNumber = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase) ? "" : (string) null;
  }

  internal void tz(OrderPrepare order, object value)
  {
    order.Order.FaxNumber = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase) ? "" : (string) null;
  }

  /// <summary>
  /// Writes the value into each number the flags marked with ""; if both are marked, both receive
  /// the same value, and if neither is, the value is dropped.
  /// </summary>
  internal void ua(OrderPrepare order, object value)
  {
    if (order.Order.PhoneNumber != null)
      order.Order.PhoneNumber = (string) value;
    if (order.Order.FaxNumber == null)
      return;
    order.Order.FaxNumber = (string) value;
  }

  /// <summary>
  /// int.TryParse accepts surrounding whitespace and a sign, so "-3" or "0" still mark the patient
  /// as pregnant; text that fails to parse leaves Pregnancy untouched.
  /// </summary>
  internal void ub(OrderPrepare order, object value)
  {
    int result;
    if (!int.TryParse((string) value, out result))
      return;
    order.Order.Pregnancy.IsPregnant = new bool?(true);
    order.Order.Pregnancy.DurationInWeeks = result;
  }

  /// <summary>
  /// Appends without checking for duplicates, so repeated values produce repeated entries; the list
  /// must already exist.
  /// </summary>
  internal void uc(OrderPrepare order, object value)
  {
    order.Order.Diagnosis.Add((string) value);
  }

  internal void ud(OrderPrepare order, object value)
  {
    order.Order.ResultAndMedication.Add((string) value);
  }

  internal void ue(OrderPrepare order, object value)
  {
    order.Order.Orders.Add((string) value);
  }

  internal void uf(OrderPrepare order, object value)
  {
  }

  /// <summary>
  /// Only "1" sets Sgb14 to true; any other value, including null, sets it to false.
  /// </summary>
  internal void ug(OrderPrepare order, object value)
  {
    order.Order.Sgb14 = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase);
  }

  internal void uh(OrderPrepare order, object value)
  {
    order.Patient.Lastname = (string) value;
  }

  internal void ui(OrderPrepare order, object value)
  {
    order.Patient.Firstname = (string) value;
  }

  /// <summary>
  /// Unlike tu, a value that does not parse still overwrites DateOfBirth, with null.
  /// </summary>
  internal void uj(OrderPrepare order, object value)
  {
    order.Patient.DateOfBirth = Utils.ConvertStringToDate((string) value);
  }

  /// <summary>
  /// Coverage end follows the same rule: unparsable text clears the existing value.
  /// </summary>
  internal void uk(OrderPrepare order, object value)
  {
    order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string) value);
  }

  /// <summary>
  /// A seven-character value gets the prefix "10"; for example, "1234567" is stored as "101234567".
  /// Null and other lengths pass through unchanged.
  /// </summary>
  internal void ul(OrderPrepare order, object value)
  {
    string str = (string) value;
    if (str != null && str.Length == 7)
      value = (object) ("10" + str);
    order.Order.Insurance.HealthInsuranceNumber = (string) value;
  }

  internal void um(OrderPrepare order, object value)
  {
    order.Order.Insurance.HealthInsuranceName = (string) value;
  }

  internal void un(OrderPrepare order, object value)
  {
    order.Order.Insurance.Wop = (string) value;
  }

  /// <summary>
  /// InsurantNumber classifies the string: New is stored as InsurantId and Old as InsurantNumber,
  /// so at most one of them is set per call; None stores nothing.
  /// </summary>
  internal void uo(OrderPrepare order, object value)
  {
    InsurantNumberType insurantNumberType = InsurantNumber.GetInsurantNumberType((string) value);
    switch (insurantNumberType)
    {
      case InsurantNumberType.New:
        order.Order.Insurance.InsurantId = (string) value;
        break;
      case InsurantNumberType.Old:
        order.Order.Insurance.InsurantNumber = (string) value;
        break;
      case InsurantNumberType.None:
        break;
      default:
        // Guards against InsurantNumberType values that have no branch above.
        throw new InvalidOperationException();
    }
  }

  /// <summary>
  /// Same mapping as sw: "1", "3" and "5" give Public, Private and Self.
  /// </summary>
  internal void up(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "1":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Public);
        break;
      case "3":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Private);
        break;
      case "5":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Self);
        break;
    }
  }

  /// <summary>
  /// Same zero-stripping lookup as sx, and it throws on null in the same way.
  /// </summary>
  internal void uq(OrderPrepare order, object value)
  {
    order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string) value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string) value).TrimStart('0')] : default(SpecialPersonGroup);
  }

  /// <summary>
  /// Same as sy; an unknown key yields DmpIdentifier 0.
  /// </summary>
  internal void ur(OrderPrepare order, object value)
  {
    order.Order.DmpIdentifier = (DmpIdentifier) (Utils.DmpIdentifiers.ContainsKey(value.ToString().TrimStart('0')) ? (int) Utils.DmpIdentifiers[value.ToString().TrimStart('0')] : 0);
  }

  internal void us(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Bsnr = (string) value;
  }

  internal void ut(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Lanr = (string) value;
  }

  internal void uu(OrderPrepare order, object value)
  {
    order.Order.Bsnr = (string) value;
  }

  internal void uv(OrderPrepare order, object value)
  {
    order.Order.Lanr = (string) value;
  }

  /// <summary>
  /// Case-sensitive like td; unmatched letters keep the earlier Gender.
  /// </summary>
  internal void uw(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "M":
        order.Patient.Gender = new Gender?(Gender.Male);
        break;
      case "W":
        order.Patient.Gender = new Gender?(Gender.Female);
        break;
      case "X":
        order.Patient.Gender = new Gender?(Gender.Intersex);
        break;
      case "D":
        order.Patient.Gender = new Gender?(Gender.Diverse);
        break;
    }
  }

  internal void ux(OrderPrepare order, object value)
  {
    order.Patient.Title = (string) value;
  }

  internal void uy(OrderPrepare order, object value)
  {
    order.Patient.AdditionalName = (string) value;
  }

  internal void uz(OrderPrepare order, object value)
  {
    order.Patient.PreWord = (string) value;
  }

  internal void va(OrderPrepare order, object value)
  {
    order.Patient.Address.Zip = (string) value;
  }

  internal void vb(OrderPrepare order, object value)
  {
    order.Patient.Address.City = (string) value;
  }

  internal void vc(OrderPrepare order, object value)
  {
    order.Patient.Address.Street = (string) value;
  }

  internal void vd(OrderPrepare order, object value)
  {
    order.Patient.Address.Number = (string) value;
  }

  internal void ve(OrderPrepare order, object value)
  {
    order.Patient.Address.CountryCode = (string) value;
  }

  internal void vf(OrderPrepare order, object value)
  {
    order.Patient.PostBox.Zip = (string) value;
  }

  internal void vg(OrderPrepare order, object value)
  {
    order.Patient.PostBox.City = (string) value;
  }

  internal void vh(OrderPrepare order, object value)
  {
    order.Patient.PostBox.PostBox = (string) value;
  }

  internal void vi(OrderPrepare order, object value)
  {
    order.Patient.PostBox.CountryCode = (string) value;
  }

  /// <summary>
  /// Same treatment-type mapping as tq for "1" to "4".
  /// </summary>
  internal void vj(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "1":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.Regular);
        break;
      case "2":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.TStatus);
        break;
      case "3":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.OPStatus);
        break;
      case "4":
        order.Order.TreatmentType = new OrderPrepareTreatmentType?(OrderPrepareTreatmentType.Outpatient);
        break;
    }
  }

  /// <summary>
  /// Overwrites with false for anything but "1", like tr.
  /// </summary>
  internal void vk(OrderPrepare order, object value)
  {
    order.Order.Accident = (string) value == "1";
  }

  internal void vl(OrderPrepare order, object value)
  {
    order.Order.Infection = (string) value == "1";
  }

  internal void vm(OrderPrepare order, object value)
  {
  }

  /// <summary>
  /// Sets the day and keeps the existing time of day, seeding it with the current moment when
  /// absent, as tu does.
  /// </summary>
  internal void vn(OrderPrepare order, object value)
  {
    DateTime? date = Utils.ConvertStringToDate((string) value);
    if (!date.HasValue)
      return;
    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
    DateTime takingDateTime = order.Order.TakingDateTime.Value;
    order.Order.TakingDateTime = new DateTime?(new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, takingDateTime.Hour, takingDateTime.Minute, takingDateTime.Second));
  }

  /// <summary>
  /// Sets the time and keeps the existing day, as tv does; milliseconds become zero.
  /// </summary>
  internal void vo(OrderPrepare order, object value)
  {
    DateTime? time = Utils.ConvertStringToTime((string) value);
    if (!time.HasValue)
      return;
    order.Order.TakingDateTime = new DateTime?(order.Order.TakingDateTime ?? DateTime.Now);
    DateTime takingDateTime = order.Order.TakingDateTime.Value;
    order.Order.TakingDateTime = new DateTime?(new DateTime(takingDateTime.Year, takingDateTime.Month, takingDateTime.Day, time.Value.Hour, time.Value.Minute, time.Value.Second));
  }

  internal void vp(OrderPrepare order, object value)
  {
    order.Order.ReducedEntitlement = (string) value == "1";
  }

  /// <summary>
  /// True only for "2", like tx.
  /// </summary>
  internal void vq(OrderPrepare order, object value)
  {
    order.Order.Hurried = (string) value == "2";
  }

  /// <summary>
  /// "" marks the phone number for vt to fill; anything else clears it to null.
  /// </summary>
  internal void vr(OrderPrepare order, object value)
  {
    order.Order.PhoneNumber = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase) ? "" : (string) null;
  }

  internal void vs(OrderPrepare order, object value)
  {
    order.Order.FaxNumber = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase) ? "" : (string) null;
  }

  /// <summary>
  /// Depends on vr and vs having run first; otherwise both numbers are null and the value is lost.
  /// </summary>
  internal void vt(OrderPrepare order, object value)
  {
    if (order.Order.PhoneNumber != null)
      order.Order.PhoneNumber = (string) value;
    if (order.Order.FaxNumber == null)
      return;
    order.Order.FaxNumber = (string) value;
  }

  /// <summary>
  /// Pregnancy is set only when the value parses as an int, like ub.
  /// </summary>
  internal void vu(OrderPrepare order, object value)
  {
    int result;
    if (!int.TryParse((string) value, out result))
      return;
    order.Order.Pregnancy.IsPregnant = new bool?(true);
    order.Order.Pregnancy.DurationInWeeks = result;
  }

  /// <summary>
  /// Appends to the existing list and keeps duplicates.
  /// </summary>
  internal void vv(OrderPrepare order, object value)
  {
    order.Order.Diagnosis.Add((string) value);
  }

  internal void vw(OrderPrepare order, object value)
  {
    order.Order.ResultAndMedication.Add((string) value);
  }

  internal void vx(OrderPrepare order, object value)
  {
    order.Order.Orders.Add((string) value);
  }

  internal void vy(OrderPrepare order, object value)
  {
  }

  internal void vz(OrderPrepare order, object value)
  {
    order.Order.Sgb14 = "1".Equals((string) value, StringComparison.OrdinalIgnoreCase);
  }

  internal void wa(OrderPrepare order, object value)
  {
    order.Patient.Lastname = (string) value;
  }

  internal void wb(OrderPrepare order, object value)
  {
    order.Patient.Firstname = (string) value;
  }

  /// <summary>
  /// Overwrites DateOfBirth with null when the text does not parse.
  /// </summary>
  internal void wc(OrderPrepare order, object value)
  {
    order.Patient.DateOfBirth = Utils.ConvertStringToDate((string) value);
  }

  internal void wd(OrderPrepare order, object value)
  {
    order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string) value);
  }

  /// <summary>
  /// Pads seven-character values with "10", like ul.
  /// </summary>
  internal void we(OrderPrepare order, object value)
  {
    string str = (string) value;
    if (str != null && str.Length == 7)
      value = (object) ("10" + str);
    order.Order.Insurance.HealthInsuranceNumber = (string) value;
  }

  internal void wf(OrderPrepare order, object value)
  {
    order.Order.Insurance.HealthInsuranceName = (string) value;
  }

  internal void wg(OrderPrepare order, object value)
  {
    order.Order.Insurance.Wop = (string) value;
  }

  /// <summary>
  /// Routes the value to InsurantId or InsurantNumber by its classified type; unexpected types
  /// throw InvalidOperationException.
  /// </summary>
  internal void wh(OrderPrepare order, object value)
  {
    InsurantNumberType insurantNumberType = InsurantNumber.GetInsurantNumberType((string) value);
    switch (insurantNumberType)
    {
      case InsurantNumberType.New:
        order.Order.Insurance.InsurantId = (string) value;
        break;
      case InsurantNumberType.Old:
        order.Order.Insurance.InsurantNumber = (string) value;
        break;
      case InsurantNumberType.None:
        break;
      default:
        throw new InvalidOperationException();
    }
  }

  /// <summary>
  /// Maps "1", "3" and "5" like sw and up; other codes keep InsuranceType.
  /// </summary>
  internal void wi(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "1":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Public);
        break;
      case "3":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Private);
        break;
      case "5":
        order.Order.Insurance.InsuranceType = new OrderPrepareInsuranceType?(OrderPrepareInsuranceType.Self);
        break;
    }
  }

  /// <summary>
  /// Lookup after removing leading zeros; an all-zero value becomes "" before the lookup.
  /// </summary>
  internal void wj(OrderPrepare order, object value)
  {
    order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string) value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string) value).TrimStart('0')] : default(SpecialPersonGroup);
  }

  /// <summary>
  /// Accepts any non-null object through ToString, like sy.
  /// </summary>
  internal void wk(OrderPrepare order, object value)
  {
    order.Order.DmpIdentifier = (DmpIdentifier) (Utils.DmpIdentifiers.ContainsKey(value.ToString().TrimStart('0')) ? (int) Utils.DmpIdentifiers[value.ToString().TrimStart('0')] : 0);
  }

  internal void wl(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Bsnr = (string) value;
  }

  internal void wm(OrderPrepare order, object value)
  {
    order.Order.FirstInducer.Lanr = (string) value;
  }

  internal void wn(OrderPrepare order, object value)
  {
    order.Order.Bsnr = (string) value;
  }

  internal void wo(OrderPrepare order, object value)
  {
    order.Order.Lanr = (string) value;
  }

  /// <summary>
  /// Only upper-case M, W, X and D change Gender.
  /// </summary>
  internal void wp(OrderPrepare order, object value)
  {
    switch ((string) value)
    {
      case "M":
        order.Patient.Gender = new Gender?(Gender.Male);
        break;
      case "W":
        order.Patient.Gender = new Gender?(Gender.Female);
        break;
      case "X":
        order.Patient.Gender = new Gender?(Gender.Intersex);
        break;
      case "D":
        order.Patient.Gender = new Gender?(Gender.Diverse);
        break;
    }
  }

  internal void wq(OrderPrepare order, object value)
  {
    order.Patient.Title = (string) value;
  }

  internal void wr(OrderPrepare order, object value)
  {
    order.Patient.AdditionalName = (string) value;
  }

  internal void ws(OrderPrepare order, object value)
  {
    order.Patient.PreWord = (string) value;
  }

  /// <summary>
  /// Requires an existing Address object on the patient.
  /// </summary>
  internal void wt(OrderPrepare order, object value)
  {
    order.Patient.Address.Zip = (string) value;
  }

  internal void wu(OrderPrepare order, object value)
  {
    order.Patient.Address.City = (string) value;
  }

  internal void wv(OrderPrepare order, object value)
  {
    order.Patient.Address.Street = (string) value;
  }

  internal void ww(OrderPrepare order, object value)
  {
    order.Patient.Address.Number = (string) value;
  }

  internal void wx(OrderPrepare order, object value)
  {
    order.Patient.Address.CountryCode = (string) value;
  }

  /// <summary>
  /// Requires an existing PostBox object on the patient.
  /// </summary>
  internal void wy(OrderPrepare order, object value)
  {
    order.Patient.PostBox.Zip = (string) value;
  }

  internal void wz(OrderPrepare order, object value)
  {
    order.Patient.PostBox.City = (string) value;
  }

  internal void xa(OrderPrepare order, object value)
  {
    order.Patient.PostBox.PostBox = (string) value;
  }

  /// <summary>
  /// Plain string assignment; a null value clears CountryCode.
  /// </summary>
  internal void xb(OrderPrepare order, object value)
  {
    order.Patient.PostBox.CountryCode = (string) value;
  }
}
    }
}
