/*
 * Turns GDT data into an OrderPrepare request. Each GDT line is made of a three-character length,
 * a four-character field code and a value. ParseGdtFile reads the file bytes with retries, picks
 * an encoding, splits the text into lines, runs the configured filters and hands each value to the
 * handler registered for its field code in GdtFields. ParseGdtLinesIgnoreEncoding does the same
 * dispatch on lines already in memory. Handlers read the reader's public settings (date layouts,
 * DMP source field, first-inducer use), so these must be set before parsing. Codes without a
 * handler are kept as unhandled attachments, and both entry points end with
 * PostProcessOrderPrepare.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Structures;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Import;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Services;
using fenlaNex.Connect.Xdt.Infrastructure.Services.Abstraction;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;

using log4net;

namespace fenlaNex.Connect.GDT.BL.Processing
{
	public class GdtReader
	{
		/// <summary>
		/// Maps each four-character field code to a handler that writes the value into the
		/// OrderPrepare being built. The handler also receives the reader, so per-reader settings
		/// can steer it. Lookup is an exact, case-sensitive match on the code cut out by
		/// SplitGdtLine. When a code repeats, plain assignments keep the last value, while list
		/// targets such as Diagnosis, Comments and Orders collect every occurrence.
		/// </summary>
		private readonly Dictionary<string, Action<string, GdtReader, OrderPrepare>> GdtFields = new Dictionary<string, Action<string, GdtReader, OrderPrepare>>
		{
			{
				"3000",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Patient.ExternalPatientId = value;
				}
			},
			{
				"3100",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Patient.PreWord = value;
				}
			},
			{
				"3104",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Patient.Title = value;
				}
			},
			{
				"3101",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Patient.Lastname = value;
				}
			},
			{
				"3102",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Patient.Firstname = value;
				}
			},
			{
				"3103",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// DateTimeFormatField3103 defaults to DayMonthYear. With IgnoreField, or any
					// other setting, the birth date is left unchanged. Inputs of a length other
					// than 4, 5, 6 or 8 characters store null.
					if (readerInstance.DateTimeFormatField3103 == GdtDateTimeFormatOfField.YearMonthDay)
					{
						GdtReader.Log.Debug("Feld 3103 wird im Format Jahr, Monat, Tag varbeitet.");
						data.Patient.DateOfBirth = GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.YearMonthDay);
					}
					else if (readerInstance.DateTimeFormatField3103 == GdtDateTimeFormatOfField.DayMonthYear)
					{
						GdtReader.Log.Debug("Feld 3103 wird im Format Tag, Monat, Jahr varbeitet.");
						data.Patient.DateOfBirth = GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.DayMonthYear);
					}
					else
					{
						GdtReader.Log.Info("Feld 3103 wird ignoriert.");
					}
				}
			},
			{
				"3105",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Any letter in the value routes it to InsurantId, otherwise it goes to
					// InsurantNumber, so "A123456789" sets the id and "123456789" the number. An
					// empty value also lands in InsurantNumber. Field 3119 applies the same rule,
					// so the later of the two lines wins for the property it hits.
					if (!string.IsNullOrEmpty(value) && value.Any((char x) => char.IsLetter(x)))
					{
						data.Order.Insurance.InsurantId = value;
					}
					else
					{
						data.Order.Insurance.InsurantNumber = value;
					}
				}
			},
			{
				"3119",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrEmpty(value) && value.Any((char x) => char.IsLetter(x)))
					{
						data.Order.Insurance.InsurantId = value;
					}
					else
					{
						data.Order.Insurance.InsurantNumber = value;
					}
				}
			},
			{
				"3106",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						// AddressHelper splits the combined location text, and each part is
						// written only while still blank. So the first of 3106/3112 wins per part,
						// and a 3113 city or 3114 country code set earlier is kept; a later 3113
						// or 3114 overwrites, since those assign directly.
						LocationInfo locationInfo = AddressHelper.GetLocationInfo(value);
						GdtReader.Log.DebugFormat("[GDT #3106] Splitted address '{0}' to following parts: Country-Code ({1}), Postal code ({2}), City ({3})", value, locationInfo.CountryCode, locationInfo.PostalCode, locationInfo.City);
						// Patient and Address are created on demand so the blank checks below have
						// objects to read.
						if (data.Patient == null)
						{
							data.Patient = new OrderPreparePatient();
						}
						if (data.Patient.Address == null)
						{
							data.Patient.Address = new OrderPreparePatientAddress();
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.CountryCode))
						{
							data.Patient.Address.CountryCode = locationInfo.CountryCode;
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.Zip))
						{
							data.Patient.Address.Zip = locationInfo.PostalCode;
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.City))
						{
							data.Patient.Address.City = locationInfo.City;
						}
					}
				}
			},
			{
				"3107",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						// Street may still hold a house number; PostProcessOrderPrepare splits or
						// strips it after all lines are read.
						data.Patient = data.Patient ?? new OrderPreparePatient();
						data.Patient.Address = data.Patient.Address ?? new OrderPreparePatientAddress();
						data.Patient.Address.Street = value;
					}
				}
			},
			{
				"3108",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Unknown codes map to Unknown rather than failing.
					data.Order.Insurance.InsuranceType = (GdtReader.InsuranceTypes.ContainsKey(value) ? GdtReader.InsuranceTypes[value] : OrderPrepareInsuranceType.Unknown);
				}
			},
			{
				"3109",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						data.Patient = data.Patient ?? new OrderPreparePatient();
						data.Patient.Address = data.Patient.Address ?? new OrderPreparePatientAddress();
						// A non-blank number changes post-processing: the street is then only cut
						// of a trailing copy of this number instead of being split by
						// AddressHelper.
						data.Patient.Address.Number = value;
					}
				}
			},
			{
				"3110",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Unknown gender codes map to Unknown.
					data.Patient.Gender = (GdtReader.GenderTypes.ContainsKey(value) ? GdtReader.GenderTypes[value] : Gender.Unknown);
				}
			},
			{
				"3112",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Same fill-only-blank behavior as field 3106; both fields feed the same
					// country code, postal code and city.
					if (!string.IsNullOrWhiteSpace(value))
					{
						LocationInfo locationInfo = AddressHelper.GetLocationInfo(value);
						GdtReader.Log.DebugFormat("[GDT #3112] Splitted address '{0}' to following parts: Country-Code ({1}), Postal code ({2}), City ({3})", value, locationInfo.CountryCode, locationInfo.PostalCode, locationInfo.City);
						if (data.Patient == null)
						{
							data.Patient = new OrderPreparePatient();
						}
						if (data.Patient.Address == null)
						{
							data.Patient.Address = new OrderPreparePatientAddress();
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.CountryCode))
						{
							data.Patient.Address.CountryCode = locationInfo.CountryCode;
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.Zip))
						{
							data.Patient.Address.Zip = locationInfo.PostalCode;
						}
						if (string.IsNullOrWhiteSpace(data.Patient.Address.City))
						{
							data.Patient.Address.City = locationInfo.City;
						}
					}
				}
			},
			{
				"3113",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Direct assignment, so it replaces a city filled in by an earlier 3106/3112
					// line.
					data.Patient.Address.City = value;
				}
			},
			{
				"3623",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.PatientWeight = value;
				}
			},
			{
				"3622",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// A blank height keeps the value already stored; otherwise the trimmed text
					// replaces it.
					data.Order.PatientHeight = (string.IsNullOrWhiteSpace(value) ? data.Order.PatientHeight : value.Trim());
				}
			},
			{
				"8609",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Exact, case-sensitive lookup: "K" gives PanelPatient, but "k" or any
					// unlisted code gives Unknown.
					data.Order.Insurance.AccountType = (GdtReader.AccountTypes.ContainsKey(value) ? GdtReader.AccountTypes[value] : OrderPrepareAccountType.Unknown);
				}
			},
			{
				"4104",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Insurance.BillingVKNR = value;
				}
			},
			{
				"4110",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// DateTimeFormatField4110 defaults to YearMonthDay, so eight characters are
					// read as a four-digit year, then month, then day. IgnoreField leaves the
					// coverage end unset.
					if (readerInstance.DateTimeFormatField4110 == GdtDateTimeFormatOfField.YearMonthDay)
					{
						GdtReader.Log.Debug("Feld 4110 wird im Format Jahr, Monat, Tag varbeitet.");
						data.Order.Insurance.InsuranceCoverageEnding = (DateTime?)GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.YearMonthDay);
					}
					else if (readerInstance.DateTimeFormatField4110 == GdtDateTimeFormatOfField.DayMonthYear)
					{
						GdtReader.Log.Debug("Feld 4110 wird im Format Tag, Monat, Jahr varbeitet.");
						data.Order.Insurance.InsuranceCoverageEnding = (DateTime?)GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.DayMonthYear);
					}
					else
					{
						GdtReader.Log.Info("Feld 4110 wird ignoriert.");
					}
				}
			},
			{
				"4111",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// A seven-character value gets "10" prepended to reach nine characters, e.g.
					// "1234567" becomes "101234567". Every other length, including empty, is
					// stored as given.
					if (value != null && value.Length == 7)
					{
						value = "10" + value;
					}
					data.Order.Insurance.HealthInsuranceNumber = value;
				}
			},
			{
				"4112",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Only the first character is looked up, so "1000" maps like "1" to Member; an
					// empty value gives Unknown. This handler and the 3108 handler write the same
					// property, so the later line decides.
					data.Order.Insurance.InsuranceType = ((value.Length > 0 && GdtReader.InsuranceTypes.ContainsKey(value.Substring(0, 1))) ? GdtReader.InsuranceTypes[value.Substring(0, 1)] : OrderPrepareInsuranceType.Unknown);
				}
			},
			{
				"4113",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Leading zeros are dropped before lookup, so "0X" matches key "X".
					// ImportDmpIdentifier picks the table: Fk4113Bdt uses BdtDmpIdentifierTypes,
					// Fk4113Ldt uses InternalDmpIdentifiers.Map, and any other setting ignores
					// this field. The internal identifier is cast to DmpIdentifier by its numeric
					// value.
					string text = value.TrimStart(new char[] { '0' });
					if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4113Bdt)
					{
						data.Order.DmpIdentifier = (GdtReader.BdtDmpIdentifierTypes.ContainsKey(text) ? ((DmpIdentifier)GdtReader.BdtDmpIdentifierTypes[text]) : DmpIdentifier.Unknown);
					}
					if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4113Ldt)
					{
						data.Order.DmpIdentifier = ((!InternalDmpIdentifiers.Map.ContainsKey(text)) ? DmpIdentifier.Unknown : ((DmpIdentifier)InternalDmpIdentifiers.Map[text]));
					}
				}
			},
			{
				"4207",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Fields 4207 and 3673 both append to Diagnosis; blank values are skipped, but
					// repeated values are kept.
					if (!string.IsNullOrWhiteSpace(value))
					{
						data.Order.Diagnosis.Add(value);
					}
				}
			},
			{
				"3673",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						data.Order.Diagnosis.Add(value);
					}
				}
			},
			{
				"2002",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Insurance.HealthInsuranceName = value;
				}
			},
			{
				"9901",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// ToUpper makes the prefix test case-insensitive. The prefix length is then
					// removed from the original value, so "Kassenname=X" yields "X". Values
					// without the prefix are dropped and are not kept as unhandled.
					if (value.ToUpper().StartsWith("KASSENNAME="))
					{
						data.Order.Insurance.HealthInsuranceName = value.Remove(0, "KASSENNAME=".Length);
					}
				}
			},
			{
				"8504",
				delegate(string line, GdtReader reader, OrderPrepare result)
				{
					// Blank entries and exact duplicates are skipped, so repeated lines add a
					// single entry.
					if (!string.IsNullOrWhiteSpace(line) && !result.Order.MedicationIntakeAtTimeOfSampling.Contains(line))
					{
						result.Order.MedicationIntakeAtTimeOfSampling.Add(line);
					}
				}
			},
			{
				"8510",
				delegate(string value, GdtReader reader, OrderPrepare result)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						// Only "0" and "1" set the flag; any other value leaves IsPregnant as it
						// was.
						if (value.Equals("0", StringComparison.OrdinalIgnoreCase))
						{
							result.Order.Pregnancy.IsPregnant = new bool?(false);
						}
						else if (value.Equals("1", StringComparison.OrdinalIgnoreCase))
						{
							result.Order.Pregnancy.IsPregnant = new bool?(true);
						}
					}
				}
			},
			{
				"8511",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Exactly three characters are read as two digits of weeks and one digit of
					// days, so "123" gives 12 weeks and 3 days. Each part is parsed on its own, so
					// a bad day digit still keeps the weeks. Other lengths are ignored.
					if (value.Length == 3)
					{
						int durationInWeeks;
						if (int.TryParse(value.Substring(0, 2), out durationInWeeks))
						{
							data.Order.Pregnancy.DurationInWeeks = durationInWeeks;
						}
						int durationInDays;
						if (int.TryParse(value.Substring(2, 1), out durationInDays))
						{
							data.Order.Pregnancy.DurationInDays = durationInDays;
						}
					}
				}
			},
			{
				"8512",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// DateTimeFormatField8512 defaults to IgnoreField, so this date is only read
					// after the setting is changed.
					if (readerInstance.DateTimeFormatField8512 == GdtDateTimeFormatOfField.YearMonthDay)
					{
						GdtReader.Log.Debug("Feld 8512 wird im Format Jahr, Monat, Tag verarbeitet.");
						data.Order.FirstDayOfLastCycle = (DateTime?)GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.YearMonthDay);
					}
					else if (readerInstance.DateTimeFormatField8512 == GdtDateTimeFormatOfField.DayMonthYear)
					{
						GdtReader.Log.Debug("Feld 8512 wird im Format Tag, Monat, Jahr verarbeitet.");
						data.Order.FirstDayOfLastCycle = (DateTime?)GdtReader.TransformStringToDateZero(value, GdtReader.StringDateFormat.DayMonthYear);
					}
					else
					{
						GdtReader.Log.Info("Feld 8512 wird ignoriert.");
					}
				}
			},
			{
				"4217",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// UseFirstInducer is off by default. While it is off, fields 4217 and 4241 are
					// dropped and not kept as unhandled either.
					if (readerInstance.UseFirstInducer)
					{
						data.Order.FirstInducer.Bsnr = value;
					}
				}
			},
			{
				"4241",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (readerInstance.UseFirstInducer)
					{
						data.Order.FirstInducer.Lanr = value;
					}
				}
			},
			{
				"0212",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Fields 0212 and 4242 both write Lanr, and 4218 and 0201 both write Bsnr; the
					// later line in the data wins.
					data.Order.Lanr = value;
				}
			},
			{
				"4218",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Bsnr = value;
				}
			},
			{
				"0201",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Bsnr = value;
				}
			},
			{
				"4221",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.TreatmentType = (GdtReader.TreatmentTypes.ContainsKey(value) ? GdtReader.TreatmentTypes[value] : OrderPrepareTreatmentType.Unknown);
				}
			},
			{
				"6227",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Comments.Add(value);
				}
			},
			{
				"8410",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Orders.Add(value);
				}
			},
			{
				"6228",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// The value is split on commas, each part is trimmed, and empty parts are
					// dropped. For example, "A, , Auftragsnummer: 7, B" gives orders A and B and
					// one comment "Auftragsnummer: 7". The prefix test is case-sensitive and needs
					// the space after the colon.
					List<string> list = (value != null) ? value.Split(new char[] { ',' }).Select((string x) => x.Trim()).Where((string x) => x.Length > 0).ToList<string>() : null;
					foreach (string item in list)
					{
						if (item.StartsWith("Auftragsnummer: "))
						{
							data.Order.Comments.Add(item);
						}
						else
						{
							data.Order.Orders.Add(item);
						}
					}
				}
			},
			{
				"4242",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Lanr = value;
				}
			},
			{
				"6001",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						data.Order.Icd10Codes.Add(value);
					}
				}
			},
			{
				"4131",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Leading zeros are dropped, so "04" and "4" map alike; unlisted codes give
					// Unknown.
					string text = value.TrimStart(new char[] { '0' });
					data.Order.SpecialPersonGroup = (GdtReader.SpecialPersonGroupTypes.ContainsKey(text) ? GdtReader.SpecialPersonGroupTypes[text] : SpecialPersonGroup.Unknown);
				}
			},
			{
				"4132",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Mirror of field 4113, driven by the Fk4132Bdt and Fk4132Ldt settings. Since
					// ImportDmpIdentifier holds one value, only one of fields 4113 and 4132 ever
					// writes DmpIdentifier.
					string text = value.TrimStart(new char[] { '0' });
					if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4132Bdt)
					{
						data.Order.DmpIdentifier = (GdtReader.BdtDmpIdentifierTypes.ContainsKey(text) ? ((DmpIdentifier)GdtReader.BdtDmpIdentifierTypes[text]) : DmpIdentifier.Unknown);
					}
					if (readerInstance.ImportDmpIdentifier == GdtImportDmpIdentifier.Fk4132Ldt)
					{
						data.Order.DmpIdentifier = ((!InternalDmpIdentifiers.Map.ContainsKey(text)) ? DmpIdentifier.Unknown : ((DmpIdentifier)InternalDmpIdentifiers.Map[text]));
					}
				}
			},
			{
				"4106",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Insurance.CostCarrierBillingSection = value;
				}
			},
			{
				"3114",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					// Direct assignment, replacing a country code filled in by an earlier
					// 3106/3112 line.
					data.Patient.Address.CountryCode = value;
				}
			},
			{
				"3116",
				delegate(string value, GdtReader readerInstance, OrderPrepare data)
				{
					data.Order.Insurance.Wop = value;
				}
			}
		};

		private static readonly ILog Log = LogManager.GetLogger(typeof(GdtReader));

		/// <summary>
		/// Date layout for field 4110. Its YearMonthDay default differs from field 3103, which
		/// defaults to DayMonthYear.
		/// </summary>
		public GdtDateTimeFormatOfField DateTimeFormatField4110
		{
			get;
			set;
		} = GdtDateTimeFormatOfField.YearMonthDay;

		public GdtDateTimeFormatOfField DateTimeFormatField3103
		{
			get;
			set;
		} = GdtDateTimeFormatOfField.DayMonthYear;

		/// <summary>
		/// Field 8512 is ignored unless this is set to one of the two layouts.
		/// </summary>
		public GdtDateTimeFormatOfField DateTimeFormatField8512
		{
			get;
			set;
		} = GdtDateTimeFormatOfField.IgnoreField;

		/// <summary>
		/// Chooses whether field 4113 or field 4132 fills DmpIdentifier, and with which table.
		/// Settings other than the four Fk values make both fields be ignored.
		/// </summary>
		public GdtImportDmpIdentifier ImportDmpIdentifier { get; set; }

		/// <summary>
		/// Checked by the 4217 and 4241 handlers on every line, so it must be set before parsing
		/// starts.
		/// </summary>
		public bool UseFirstInducer
		{
			get;
			set;
		} = false;

		/// <summary>
		/// Used only by ParseGdtFile, in collection order, on lines that are already split.
		/// ParseGdtLinesIgnoreEncoding does not run them.
		/// </summary>
		public ICollection<IXdtFilter> Filters { get; } = new List<IXdtFilter>();

		/// <summary>
		/// Wraps TransformToDateZero. An ArgumentOutOfRangeException from the conversion is
		/// rethrown as a FormatException whose message names the layout and the input. A
		/// FormatException from a non-numeric part passes through unchanged.
		/// </summary>
		public static DateZero TransformStringToDateZero(string dateTimeString, StringDateFormat dateFormat)
		{
			try
			{
				return GdtReader.TransformToDateZero(dateTimeString, dateFormat);
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new FormatException(string.Format("Die Einstellung des Datumsformates '{0}' für den Import von '{1}' ist nicht korrekt.{2}Überprüfen Sie diese oder wenden Sie sich an das Labor.", dateFormat, dateTimeString, Environment.NewLine));
			}
		}

		/// <summary>
		/// The input length picks the layout. 4 characters hold year and month in either order, and
		/// 5 the same with one separator at index 2 skipped. 6 characters carry a two-digit year,
		/// and 8 a four-digit one. For 4 and 5 characters, day stays 0 and a nonzero year gets 2000
		/// added, so "2103" as YearMonthDay gives year 2021, month 3, day 0.
		/// </summary>
		private static DateZero TransformToDateZero(string dateTimeString, StringDateFormat dateFormat)
		{
			int day = 0;
			int month = 0;
			int year = 0;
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
				if (year != 0)
				{
					year += 2000;
				}
			}
			else if (dateTimeString.Length == 5)
			{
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
					year += 2000;
				}
			}
			else if (dateTimeString.Length == 6)
			{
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
					// Two-digit years above the current two-digit year become 19xx and the rest
					// 20xx. "010385" as DayMonthYear gives 1985-03-01, and "150310" gives 2010-03-15.
					year += ((year > DateTime.Today.Year % 100) ? 1900 : 2000);
				}
			}
			else if (dateTimeString.Length == 8)
			{
				if (dateFormat == StringDateFormat.YearMonthDay)
				{
					// A four-digit year is used as is, so "19850301" as YearMonthDay gives year
					// 1985, month 3, day 1.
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
			// A year of 0 yields null instead of a date. This covers every unhandled length and
			// inputs whose year part is zero.
			return (year == 0) ? null : new DateZero(year, month, day);
		}

		/// <summary>
		/// Cuts a raw line into a three-character length, a four-character field code and the rest
		/// as value; the length part is not checked against the real line length. Null, lines of 6
		/// characters or fewer, and lines of 7 or fewer ending in CR LF raise
		/// InvalidLineFormatException. So "0143101Abc" gives "014", "3101", "Abc", while a bare
		/// 7-character line passes with an empty value. A trailing CR LF stays in the value.
		/// </summary>
		private static void SplitGdtLine(string line, out string length, out string field, out string value)
		{
			bool invalid;
			if ((line == null) || (line.EndsWith("\r\n") && line.Length <= 7))
			{
				invalid = true;
			}
			else
			{
				invalid = !line.EndsWith("\r\n") && line.Length <= 6;
			}
			if (invalid)
			{
				throw new InvalidLineFormatException(line);
			}
			length = line.Substring(0, 3);
			field = line.Substring(3, 4);
			value = line.Substring(7, line.Length - 3 - 4);
		}

		/// <summary>
		/// Table for the Fk4113Bdt and Fk4132Bdt settings, looked up after leading zeros are
		/// trimmed. The listed digit keys map to Unknown, the same result a missing key gives.
		/// </summary>
		private static readonly Dictionary<string, InternalDmpIdentifier> BdtDmpIdentifierTypes = new Dictionary<string, InternalDmpIdentifier>
		{
			{
				"1",
				InternalDmpIdentifier.Unknown
			},
			{
				"4",
				InternalDmpIdentifier.Unknown
			},
			{
				"6",
				InternalDmpIdentifier.Unknown
			},
			{
				"7",
				InternalDmpIdentifier.Unknown
			},
			{
				"8",
				InternalDmpIdentifier.Unknown
			},
			{
				"9",
				InternalDmpIdentifier.Unknown
			},
			{
				"X",
				InternalDmpIdentifier.DiabetesType2
			},
			{
				"A",
				InternalDmpIdentifier.BreastCancer
			},
			{
				"C",
				InternalDmpIdentifier.BreastCancer
			},
			{
				"K",
				InternalDmpIdentifier.CoronaryHeartDisease
			},
			{
				"L",
				InternalDmpIdentifier.CoronaryHeartDisease
			},
			{
				"E",
				InternalDmpIdentifier.DiabetesType1
			},
			{
				"N",
				InternalDmpIdentifier.DiabetesType1
			},
			{
				"D",
				InternalDmpIdentifier.Asthma
			},
			{
				"F",
				InternalDmpIdentifier.Asthma
			},
			{
				"S",
				InternalDmpIdentifier.Copd
			},
			{
				"P",
				InternalDmpIdentifier.Copd
			}
		};

		private static readonly Dictionary<string, SpecialPersonGroup> SpecialPersonGroupTypes = new Dictionary<string, SpecialPersonGroup>
		{
			{
				"4",
				SpecialPersonGroup.SozialhilfeEmpfaenger
			},
			{
				"6",
				SpecialPersonGroup.Bvg
			},
			{
				"7",
				SpecialPersonGroup.Sva
			},
			{
				"8",
				SpecialPersonGroup.SvaPauschal
			},
			{
				"9",
				SpecialPersonGroup.Asylbewerber
			}
		};

		/// <summary>
		/// Read with the whole value by field 3108 and with only the first character by field 4112.
		/// </summary>
		private static readonly Dictionary<string, OrderPrepareInsuranceType> InsuranceTypes = new Dictionary<string, OrderPrepareInsuranceType>
		{
			{
				"1",
				OrderPrepareInsuranceType.Member
			},
			{
				"3",
				OrderPrepareInsuranceType.FamilyInsurance
			},
			{
				"5",
				OrderPrepareInsuranceType.Pensioneer
			}
		};

		/// <summary>
		/// Holds both digit and letter codes. Lookup is case-sensitive, so lowercase letters fall
		/// back to Unknown in the 3110 handler. "X" gives Undefined, which is distinct from
		/// Unknown.
		/// </summary>
		private static readonly Dictionary<string, Gender> GenderTypes = new Dictionary<string, Gender>
		{
			{
				"1",
				Gender.Male
			},
			{
				"2",
				Gender.Female
			},
			{
				"M",
				Gender.Male
			},
			{
				"W",
				Gender.Female
			},
			{
				"U",
				Gender.Unknown
			},
			{
				"X",
				Gender.Undefined
			},
			{
				"D",
				Gender.Diverse
			}
		};

		private static readonly Dictionary<string, OrderPrepareAccountType> AccountTypes = new Dictionary<string, OrderPrepareAccountType>
		{
			{
				"K",
				OrderPrepareAccountType.PanelPatient
			},
			{
				"P",
				OrderPrepareAccountType.PrivatePatient
			},
			{
				"X",
				OrderPrepareAccountType.OtherInvoiceRecipient
			},
			{
				"E",
				OrderPrepareAccountType.Sender
			}
		};

		/// <summary>
		/// Read by field 4221; unlisted codes give Unknown.
		/// </summary>
		private static readonly Dictionary<string, OrderPrepareTreatmentType> TreatmentTypes = new Dictionary<string, OrderPrepareTreatmentType>
		{
			{
				"1",
				OrderPrepareTreatmentType.Curative
			},
			{
				"2",
				OrderPrepareTreatmentType.Preventive
			},
			{
				"3",
				OrderPrepareTreatmentType.Abortion
			},
			{
				"4",
				OrderPrepareTreatmentType.EvidenceMedicalTreatment
			}
		};

		/// <summary>
		/// Parses lines already in memory. First, the lines joined with Environment.NewLine are
		/// encoded with code page 437 and stored as raw data; then every line is split and
		/// dispatched in order. Unlike ParseGdtFile, this path runs no encoding detection and no
		/// filters, passes empty values to their handlers, and keeps field 9206 as unhandled. A
		/// malformed line is logged with its one-based number and skipped; other exceptions from
		/// handlers propagate.
		/// </summary>
		public OrderPrepare ParseGdtLinesIgnoreEncoding(string[] lines)
		{
			OrderPrepare orderPrepare = new OrderPrepare();
			orderPrepare.Attachments.AddRawData(Encoding.GetEncoding(437).GetBytes(string.Join(Environment.NewLine, lines)));
			for (int i = 0; i < lines.Length; i++)
			{
				try
				{
					string length;
					string value;
					string field;
					GdtReader.SplitGdtLine(lines[i], out length, out field, out value);
					if (GdtFields.ContainsKey(field))
					{
						GdtFields[field](value, this, orderPrepare);
					}
					else
					{
						// The whole original line is stored, so unknown fields are kept alongside
						// the parsed data.
						orderPrepare.Attachments.AddUnhandledGdtField(field, lines[i]);
					}
				}
				catch (InvalidLineFormatException ex)
				{
					InvalidLineFormatException exception = ex;
					GdtReader.Log.Info($"GDT-Zeile #{i + 1} wird aufgrund eines Fehlers ignoriert.", exception);
				}
			}
			this.PostProcessOrderPrepare(orderPrepare);
			return orderPrepare;
		}

		private static string FileBytesToText(byte[] data, Encoding encoding)
		{
			Debug.Assert(data != null);
			Debug.Assert(encoding != null);
			return encoding.GetString(data);
		}

		/// <summary>
		/// Decodes the bytes, splits on Environment.NewLine and trims each line before cutting it
		/// into parts. Malformed lines are logged and dropped, as are lines whose value is empty,
		/// such as a bare 7-character line. The untrimmed line is kept in XdtLine for the
		/// unhandled-field attachment. The method runs lazily, so no line is produced until the
		/// result is enumerated.
		/// </summary>
		private static IEnumerable<XdtLine> FileBytesToLines(byte[] data, Encoding encoding)
		{
			string[] textAsLines = FileBytesToText(data, encoding).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			foreach (string line in textAsLines)
			{
				string length;
				string field;
				string value;
				try
				{
					GdtReader.SplitGdtLine(line.Trim(), out length, out field, out value);
				}
				catch (InvalidLineFormatException ex)
				{
					InvalidLineFormatException exception = ex;
					GdtReader.Log.Info("GDT-Zeile \"" + line + "\" wird aufgrund eines Fehlers ignoriert.", exception);
					length = string.Empty;
					field = string.Empty;
					value = string.Empty;
				}
				if (value.Length > 0)
				{
					yield return new XdtLine(length, field, value, line);
				}
			}
		}

		/// <summary>
		/// Materializes the lines into one list and passes that same list to every filter in
		/// collection order. Whatever a filter changes in the list is therefore seen by the next
		/// filter and returned to the caller.
		/// </summary>
		private IEnumerable<XdtLine> ApplyFilters(IEnumerable<XdtLine> lines)
		{
			List<XdtLine> input = lines.ToList<XdtLine>();
			foreach (IXdtFilter xdtFilter in Filters)
			{
				xdtFilter.ApplyFilter(input);
			}
			return input;
		}

		/// <summary>
		/// With forceGivenEncoding set, the caller's encoding is used as is. Otherwise
		/// EncodingService receives a factory that decodes the bytes with the default encoding,
		/// plus the GDT mapping. Its result replaces the default only when TryGetEncoding succeeds.
		/// </summary>
		private Encoding DetectContentEncoding(byte[] rawData, Encoding defaultEncoding, bool forceGivenEncoding)
		{
			if (forceGivenEncoding)
			{
				return defaultEncoding;
			}
			IEncodingService encodingService = new EncodingService(Log);
			Encoding encoding;
			if (encodingService.TryGetEncoding(() => FileBytesToLines(rawData, defaultEncoding), XdtEncodingMapping.Gdt, out encoding))
			{
				return encoding;
			}
			return defaultEncoding;
		}

		/// <summary>
		/// The default encoding is code page 437. The file bytes are decoded, split, filtered and
		/// dispatched. Lines with empty values are skipped, and field 9206 is neither handled nor
		/// stored. The original bytes and the chosen encoding are attached after dispatch, and
		/// post-processing runs last.
		/// </summary>
		public OrderPrepare ParseGdtFile(string filePath, Encoding encoding = null, bool forceGivenEncoding = false)
		{
			encoding = (encoding ?? Encoding.GetEncoding(437));
			GdtReader.Log.DebugFormat("Parsing file '{0}' as GDT. Used Encoding: {1}", filePath, (encoding != null) ? encoding.BodyName?.ToUpper() : null);
			OrderPrepare orderPrepare = new OrderPrepare();
			byte[] rawData = null;
			// The read is retried until this deadline, waiting 125 ms after each failure. Once the
			// deadline passes, the last read error is wrapped in the exception thrown below.
			DateTime dateTime = DateTime.Now.AddSeconds(15.0);
			Exception exception;
			do
			{
				exception = null;
				try
				{
					rawData = File.ReadAllBytes(filePath);
				}
				catch (Exception ex)
				{
					exception = ex;
					Thread.Sleep(125);
				}
			}
			while (rawData == null && dateTime >= DateTime.Now);
			if (rawData == null)
			{
				throw new Exception("Could not open file after 15 seconds.\r\n\r\n" + exception.ToString());
			}
			encoding = this.DetectContentEncoding(rawData, encoding, forceGivenEncoding);
			// Lines are decoded again with the chosen encoding, which may differ from the one used
			// during detection.
			XdtLine[] linesAsEnumerable = GdtReader.FileBytesToLines(rawData, encoding).ToArray<XdtLine>();
			linesAsEnumerable = this.ApplyFilters(linesAsEnumerable).ToArray<XdtLine>();
			for (int i = 0; i < linesAsEnumerable.Length; i++)
			{
				string field = linesAsEnumerable[i].Field;
				string value = linesAsEnumerable[i].Value;
				if (!string.IsNullOrEmpty(value))
				{
					// A 9206 line with no handler is neither dispatched nor kept; other unknown
					// codes keep their original line.
					if (GdtFields.ContainsKey(field))
					{
						GdtFields[field](value, this, orderPrepare);
					}
					else if (field != "9206")
					{
						orderPrepare.Attachments.AddUnhandledGdtField(field, linesAsEnumerable[i].Line);
					}
				}
			}
			// The unchanged file bytes are attached, not a re-encoding of the parsed text.
			orderPrepare.Attachments.AddRawData(rawData);
			orderPrepare.Attachments.AddUsedEncoding(encoding);
			this.PostProcessOrderPrepare(orderPrepare);
			return orderPrepare;
		}

		/// <summary>
		/// Separates the house number from the street once all fields are set. With no number,
		/// AddressHelper splits the street into street and house number. With a number, a street
		/// ending in it (case-insensitive) is cut of that suffix and trimmed, so "Main St 12" with
		/// number "12" becomes "Main St". A missing Patient or Address skips both branches, and
		/// null data throws ArgumentNullException.
		/// </summary>
		private void PostProcessOrderPrepare(OrderPrepare data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (string.IsNullOrWhiteSpace(data.Patient?.Address?.Number))
			{
				if (!string.IsNullOrWhiteSpace(data.Patient?.Address?.Street))
				{
					AddressInfo addressInfo = AddressHelper.GetAddressInfo(data.Patient.Address.Street);
					GdtReader.Log.DebugFormat("[GDT] Splitted address '{0}' to following parts: Street ({1}), Housenumber ({2})", data.Patient.Address.Street, addressInfo.Street, addressInfo.Housenumber);
					data.Patient.Address.Street = addressInfo.Street;
					data.Patient.Address.Number = addressInfo.Housenumber;
				}
			}
			else if (!string.IsNullOrWhiteSpace(data.Patient?.Address?.Street) && data.Patient.Address.Street.EndsWith(data.Patient.Address.Number, StringComparison.OrdinalIgnoreCase))
			{
				data.Patient.Address.Street = data.Patient.Address.Street.Substring(0, data.Patient.Address.Street.Length - data.Patient.Address.Number.Length).Trim();
			}
		}

		/// <summary>
		/// Sets the order of the day, month and year parts for TransformToDateZero. Whether the
		/// year has two or four digits follows from the input length, not from this value.
		/// </summary>
		public enum StringDateFormat
		{
			DayMonthYear,
			YearMonthDay
		}
	}
}
