/*
 * Holds fixed value-label lists for patient data choices: gender, cost carrier codes, WOP codes,
 * insurance type, DMP identifiers, special person groups and ID document types. Each entry wraps
 * its value in GenericSelection with a German label, so showing an entry shows that label while
 * Value keeps the data. The lists are built once, when the class is first used, and every caller
 * shares the same instances. Readonly only stops a field from being reassigned; adding or removing
 * entries in one of these lists changes it for every user.
 */
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.Core.Structures;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms {
    public static class PatientDataCollectionItems {
        /// <summary>
        /// Entries keep their declaration order, so Gender.Unknown sits at index 0 and Diverse is
        /// last.
        /// </summary>
        public static readonly List<GenericSelection<Gender>> GenderItems = new List<GenericSelection<Gender>> {
            new GenericSelection<Gender> (Gender.Unknown, "Unbekannt"),
            new GenericSelection<Gender> (Gender.Female, "Weiblich"),
            new GenericSelection<Gender> (Gender.Male, "Männlich"),
            new GenericSelection<Gender> (Gender.Indeterminate, "Unbestimmt"),
            new GenericSelection<Gender> (Gender.Diverse, "Divers"),
        };

        /// <summary>
        /// Codes are kept as two-character strings rather than numbers, so leading zeros survive:
        /// the first entry's Value is "00", not 0.
        /// </summary>
        public static readonly List<GenericSelection<string>> CostCarrierItems = new List<GenericSelection<string>> {
            new GenericSelection<string> ("00", "Primärabrechnung"),
            new GenericSelection<string> ("01", "Sozialversicherungsabkommen (SVA)"),
            new GenericSelection<string> ("02", "Bundesversorgungsgesetz (BVG)"),
            new GenericSelection<string> ("03", "Bundesentschädigungsgesetz (BEG)"),
            new GenericSelection<string> ("04", "Grenzgänger (GG)"),
            new GenericSelection<string> ("05", "Rheinschiffer (RHS)"),
            new GenericSelection<string> ("06", "Sozialhilfeträger ohne Asylstellen (SHT)"),
            new GenericSelection<string> ("07", "Bundesvertriebenengesetz (BVFG)"),
            new GenericSelection<string> ("08", "Asylstellen (AS)"),
        };

        /// <summary>
        /// The codes are strings and are not contiguous, running from "01" to "98" with gaps. Each
        /// label repeats its code in parentheses, so Value "17" shows as "Niedersachsen (17)".
        /// Changing a code therefore means editing both strings of its entry.
        /// </summary>
        public static readonly List<GenericSelection<string>> WopItems = new List<GenericSelection<string>> {
            new GenericSelection<string> ("01", "Schleswig-Holstein (01)"),
            new GenericSelection<string> ("02", "Hamburg (02)"),
            new GenericSelection<string> ("03", "Bremen (03)"),
            new GenericSelection<string> ("17", "Niedersachsen (17)"),
            new GenericSelection<string> ("20", "Westfalen-Lippe (20)"),
            new GenericSelection<string> ("38", "Nordrhein (38)"),
            new GenericSelection<string> ("46", "Hessen (46)"),
            new GenericSelection<string> ("47", "Koblenz (47)"),
            new GenericSelection<string> ("48", "Rheinhessen (48)"),
            new GenericSelection<string> ("49", "Pfalz (49)"),
            new GenericSelection<string> ("50", "Trier (50)"),
            new GenericSelection<string> ("55", "Nordbaden (55)"),
            new GenericSelection<string> ("60", "Südbaden (60)"),
            new GenericSelection<string> ("61", "Nordwürttemberg (61)"),
            new GenericSelection<string> ("62", "Südwürttemberg (62)"),
            new GenericSelection<string> ("71", "Bayern (71)"),
            new GenericSelection<string> ("72", "Berlin (72)"),
            new GenericSelection<string> ("73", "Saarland (73)"),
            new GenericSelection<string> ("78", "Mecklenburg-Vorpommern (78)"),
            new GenericSelection<string> ("83", "Brandenburg (83)"),
            new GenericSelection<string> ("88", "Sachsen-Anhalt (88)"),
            new GenericSelection<string> ("93", "Thüringen (93)"),
            new GenericSelection<string> ("98", "Sachsen (98)"),
        };

        /// <summary>
        /// The same pattern is used for the insurance enum: four entries, with Unknown first.
        /// </summary>
        public static readonly List<GenericSelection<OrderPrepareInsuranceType>> InsuranceTypeItems = new List<GenericSelection<OrderPrepareInsuranceType>> {
            new GenericSelection<OrderPrepareInsuranceType> (OrderPrepareInsuranceType.Unknown, "Unbekannt"),
            new GenericSelection<OrderPrepareInsuranceType> (OrderPrepareInsuranceType.Member, "Mitglied"),
            new GenericSelection<OrderPrepareInsuranceType> (OrderPrepareInsuranceType.FamilyInsured, "Familienversichert"),
            new GenericSelection<OrderPrepareInsuranceType> (OrderPrepareInsuranceType.Pensioner, "Rentner"),
        };

        /// <summary>
        /// Unlike the hand-written lists, this one is built from InternalDmpIdentifiers.AllValues
        /// and keeps that order. Each label is the value's integer, then " = ", then GetDisplayName
        /// for that value, so the label leads with the number. A value added to AllValues appears
        /// here without an edit to this file.
        /// </summary>
        public static readonly List<GenericSelection<InternalDmpIdentifier>> DmpIdentifierItems = InternalDmpIdentifiers.AllValues.Select (value => new GenericSelection<InternalDmpIdentifier> (value, $"{(int) value} = {(InternalDmpIdentifiers.GetDisplayName (value))}")).ToList ();

        /// <summary>
        /// The number before each label is typed into the string here, not read from the enum as in
        /// DmpIdentifierItems. It stays correct only while it is kept in step with
        /// SpecialPersonGroup by hand. The prefixes skip values (0, 4, 6, 7, 8, 9), and only these
        /// six groups are offered.
        /// </summary>
        public static readonly List<GenericSelection<SpecialPersonGroup>> SpecialPersonItems = new List<GenericSelection<SpecialPersonGroup>> {
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.None, "0 = keine besondere Personengruppe"),
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.PublicWelfareRecipient, "4 = Sozialhilfeempfänger"),
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.Bvg, "6 = BVG"),
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.SvaGermanDope, "7 = SVA für Personen zeitweise in DE oder mit Wohnsitz in DE (Abrechnung nach Aufwand) oder deutsch-niederländischer Grenzgänger"),
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.SvaGermanDp, "8 = SVA für Personen mit Wohnsitz in DE (Abrechnung pauschal)"),
            new GenericSelection<SpecialPersonGroup> (SpecialPersonGroup.Asylum, "9 = Asylbewerber"),
        };

        /// <summary>
        /// Four document types are offered, with Unknown first, following the same value-label
        /// pattern as the lists above.
        /// </summary>
        public static readonly List<GenericSelection<IdDocumentType>> IdDocumentTypeItems = new List<GenericSelection<IdDocumentType>> {
            new GenericSelection<IdDocumentType> (IdDocumentType.Unknown, "Unbekannt"),
            new GenericSelection<IdDocumentType> (IdDocumentType.PersonalId, "Personalausweis"),
            new GenericSelection<IdDocumentType> (IdDocumentType.Passport, "Reisepass"),
            new GenericSelection<IdDocumentType> (IdDocumentType.CompanyId, "Firmenausweis"),
        };
    }
}
