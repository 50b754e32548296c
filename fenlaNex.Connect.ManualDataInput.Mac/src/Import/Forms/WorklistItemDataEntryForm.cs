/*
 * Holds fixed choice lists for the form's selection fields, each entry pairing a stored value with
 * a German label. `GenericSelection<T>` is the pair type: its `ToString` returns the label, so
 * anything that shows an item through `ToString` displays the label while the form reads `Value`.
 * The lists are static, so every caller shares the same list instances, and entries appear in the
 * order they are written.
 */
using System.Collections.Generic;
using log4net;
using fenlaNex.Connect.ManualDataInput.Import;
using fenlaNex.Connect.Core.Configuration;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Api.V2.Crypto;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Crypto;
using fenlaNex.Core.Crypto.V2;
using fenlaNex.Core.Extensions;
using fenlaNex.Connect.Core.Login;
using fenlaNex.Connect.Core.Types;
using SmartCardManager.Infrastructure;
using fenlaNex.Core.Api.V2.Connect;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Import;


namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms
{
	public static class PatientDataCollectionItems
	{
		/// <summary>
		/// The first entry is `Gender.NotKnown`, so a control that starts on the first item starts
		/// on the unknown value rather than a real gender.
		/// </summary>
		public static readonly List<GenericSelection<Gender>> GenderItems = new List<GenericSelection<Gender>> {
			new GenericSelection<Gender> (Gender.NotKnown, "Unbekannt"),
			new GenericSelection<Gender> (Gender.Female, "Weiblich"),
			new GenericSelection<Gender> (Gender.Male, "Männlich"),
			new GenericSelection<Gender> (Gender.NotDetermined, "Unbestimmt"),
			new GenericSelection<Gender> (Gender.Diverse, "Divers")
		};

		/// <summary>
		/// The codes are two-digit strings, not numbers, so the leading zero of "00" to "08" is
		/// kept. Parsing them as integers would turn "01" into 1.
		/// </summary>
		public static readonly List<GenericSelection<string>> CostCarrierItems = new List<GenericSelection<string>> {
 			new GenericSelection<string>("00", "Primärabrechnung"),
			new GenericSelection<string>("01", "Sozialversicherungsabkommen (SVA)"),
			new GenericSelection<string>("02", "Bundesversorgungsgesetz (BVG)"),
			new GenericSelection<string>("03", "Bundesentschädigungsgesetz (BEG)"),
			new GenericSelection<string>("04", "Grenzgänger (GG)"),
			new GenericSelection<string>("05", "Rheinschiffer (RHS)"),
			new GenericSelection<string>("06", "Sozialhilfeträger ohne Asylstellen (SHT)"),
			new GenericSelection<string>("07", "Bundesvertriebenengesetz (BVFG)"),
			new GenericSelection<string>("08", "Asylstellen (AS)"),
		};

		/// <summary>
		/// The codes are not contiguous (01, 02, 03, 17, 20 and so on), so an index into this list
		/// is not the code. Each label repeats its code in parentheses, e.g. "Hamburg (02)".
		/// </summary>
		public static readonly List<GenericSelection<string>> WopItems = new List<GenericSelection<string>> {
			new GenericSelection<string>("01", "Schleswig-Holstein (01)"),
			new GenericSelection<string>("02", "Hamburg (02)"),
			new GenericSelection<string>("03", "Bremen (03)"),
			new GenericSelection<string>("17", "Niedersachsen (17)"),
			new GenericSelection<string>("20", "Westfalen-Lippe (20)"),
			new GenericSelection<string>("38", "Nordrhein (38)"),
			new GenericSelection<string>("46", "Hessen (46)"),
			new GenericSelection<string>("47", "Koblenz (47)"),
			new GenericSelection<string>("48", "Rheinhessen (48)"),
			new GenericSelection<string>("49", "Pfalz (49)"),
			new GenericSelection<string>("50", "Trier (50)"),
			new GenericSelection<string>("55", "Nordbaden (55)"),
			new GenericSelection<string>("60", "Südbaden (60)"),
			new GenericSelection<string>("61", "Nordwürttemberg (61)"),
			new GenericSelection<string>("62", "Südwürttemberg (62)"),
			new GenericSelection<string>("71", "Bayern (71)"),
			new GenericSelection<string>("72", "Berlin (72)"),
			new GenericSelection<string>("73", "Saarland (73)"),
			new GenericSelection<string>("78", "Mecklenburg-Vorpommern (78)"),
			new GenericSelection<string>("83", "Brandenburg (83)"),
			new GenericSelection<string>("88", "Sachsen-Anhalt (88)"),
			new GenericSelection<string>("93", "Thüringen (93)"),
			new GenericSelection<string>("98", "Sachsen (98)"),
		};

		/// <summary>
		/// Starts with `Unknown`, like the gender list, and offers three further insurance types.
		/// </summary>
		public static readonly List<GenericSelection<OrderPrepareInsuranceType>> InsuranceTypeItems = new List<GenericSelection<OrderPrepareInsuranceType>> {
			new GenericSelection<OrderPrepareInsuranceType>(OrderPrepareInsuranceType.Unknown, "Unbekannt"),
			new GenericSelection<OrderPrepareInsuranceType>(OrderPrepareInsuranceType.Member, "Mitglied"),
			new GenericSelection<OrderPrepareInsuranceType>(OrderPrepareInsuranceType.Family, "Familienversichert"),
			new GenericSelection<OrderPrepareInsuranceType>(OrderPrepareInsuranceType.Retiree, "Rentner")
		};

		/// <summary>
		/// The "0 =" to "6 =" prefixes exist only in the label text. The stored value is the enum
		/// member, and this code does not tie a prefix to the enum's underlying number.
		/// </summary>
		public static readonly List<GenericSelection<DmpIdentifier>> DmpIdentifierItems = new List<GenericSelection<DmpIdentifier>> {
			new GenericSelection<DmpIdentifier>(DmpIdentifier.None, "0 = kein DMP"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.DiabetesMellitus2, "1 = Diabetes mellitus Typ 2"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.BreastCancer, "2 = Brustkrebs"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.CHD, "3 = KHK"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.DiabetesMellitus1, "4 = Diabetes mellitus Typ 1"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.Asthma, "5 = Asthma"),
			new GenericSelection<DmpIdentifier>(DmpIdentifier.COPD, "6 = COPD"),
		};
			
		/// <summary>
		/// The label prefixes jump from 0 to 4, 6, 7, 8, 9. As with the previous list, the prefix
		/// is text only and the selected value is the `SpecialPersonGroup` member.
		/// </summary>
		public static readonly List<GenericSelection<SpecialPersonGroup>> SpecialPersonItems = new List<GenericSelection<SpecialPersonGroup>> {
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.None, "0 = keine besondere Personengruppe"),
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.SocialWelfareRecipient, "4 = Sozialhilfeempfänger"),
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.BVG, "6 = BVG"),
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.SVA7, "7 = SVA für Personen zeitweise in DE oder mit Wohnsitz in DE (Abrechnung nach Aufwand) oder deutsch-niederländischer Grenzgänger"),
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.SVA8, "8 = SVA für Personen mit Wohnsitz in DE (Abrechnung pauschal)"),
			new GenericSelection<SpecialPersonGroup>(SpecialPersonGroup.Asylum, "9 = Asylbewerber"),
		};

		/// <summary>
		/// Follows the same pattern: `Unknown` first, then three document kinds.
		/// </summary>
		public static readonly List<GenericSelection<IdDocumentType>> IdDocumentTypeItems = new List<GenericSelection<IdDocumentType>> {
			new GenericSelection<IdDocumentType>(IdDocumentType.Unknown, "Unbekannt"),
			new GenericSelection<IdDocumentType>(IdDocumentType.NationalIdentityCard, "Personalausweis"),
			new GenericSelection<IdDocumentType>(IdDocumentType.Passport, "Reisepass"),
			new GenericSelection<IdDocumentType>(IdDocumentType.CorporateIdentityCard, "Firmenausweis"),
		};

	}

	/// <summary>
	/// Immutable value and label pair. Both properties are set once, by the constructor.
	/// </summary>
	public class GenericSelection<T>
	{
		/// <summary>
		/// The private setter means only the constructor assigns this value, so a shared list entry
		/// cannot be changed from outside.
		/// </summary>
		public T Value { get; private set; }
		public string DisplayValue { get; private set; }

		/// <summary>
		/// No null checks are made. A null `displayValue` is stored as is, and `ToString` will then
		/// return null.
		/// </summary>
		public GenericSelection(T value, string displayValue)
		{
			Value = value;
			DisplayValue = displayValue;
		}

		/// <summary>
		/// Returns the label rather than the default type name, so an item shown through `ToString`
		/// reads, for example, "Weiblich" instead of `GenericSelection` with its type argument.
		/// </summary>
		public override string ToString()
		{
			return DisplayValue;
		}
	}
}
