/*
 * Maps a prepared order's patient and insurance data onto the patient element of the order XML.
 * The constructor sets every field to a non-null string, turning missing source values into empty
 * strings, so each element is written even when empty. Coded values are translated into fixed
 * short codes by chained conditionals: insurance kind, special person group, the Dmp identifier
 * and gender. Dates are written as yyyyMMdd.
 */
namespace fenlaNex.Connect.Ibs.BL.Primitives
{
    using System;
    using System.Xml.Serialization;

    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    public class PatientXml
    {
        [XmlElement(ElementName = "insurance_name")]
        public string InsuranceName;

        [XmlElement(ElementName = "wop")]
        public string Wop;

        [XmlElement(ElementName = "lastname")]
        public string Lastname;

        [XmlElement(ElementName = "title")]
        public string Title;

        [XmlElement(ElementName = "firstname")]
        public string Firstname;

        [XmlElement(ElementName = "addition")]
        public string Addition;

        [XmlElement(ElementName = "preface")]
        public string Preface;

        [XmlElement(ElementName = "birthdate")]
        public string Birthdate;

        [XmlElement(ElementName = "street")]
        public string Street;

        [XmlElement(ElementName = "country")]
        public string Country;

        [XmlElement(ElementName = "zipcode")]
        public string ZipCode;

        [XmlElement(ElementName = "town")]
        public string Town;

        [XmlElement(ElementName = "insurance_validity")]
        public string InsuranceValidity;

        [XmlElement(ElementName = "insurance_number")]
        public string InsuranceNumber;

        /// <summary>
        /// Versichertennummer bzw. Versicherten-ID, je nach Feldvorgabe im IBS.
        /// </summary>
        [XmlElement(ElementName = "insuring_number")]
        public string InsuringNumber;

        [XmlElement(ElementName = "insuring_kind")]
        public string InsuringKind;

        /// <summary>
        /// Two-digit code; "00" when no listed group applies.
        /// </summary>
        [XmlElement(ElementName = "spezial_people_group")]
        public string SpezialPeopleGroup;

        [XmlElement(ElementName = "dmp")]
        public string Dmp;

        [XmlElement(ElementName = "legal_base")]
        public string LegalBase;

        /// <summary>
        /// One of "M", "W", "X", "U", "D" or empty, as set by the constructor.
        /// </summary>
        [XmlElement(ElementName = "gender")]
        public string Gender;

        [XmlElement(ElementName = "local_patient_number")]
        public string LocalPatientNumber;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves every field null.
        /// </summary>
        public PatientXml()
        {
        }

        /// <summary>
        /// data itself must not be null. A null Order or Patient only empties the fields that read
        /// from it.
        /// </summary>
        internal PatientXml(OrderPrepare data)
        {
            this.InsuranceName = data.Order?.Insurance?.HealthInsuranceName ?? "";
            this.Wop = data.Order?.Insurance?.Wop ?? "";
            this.Lastname = data.Patient?.Lastname ?? "";
            this.Title = data.Patient?.Title ?? "";
            this.Firstname = data.Patient?.Firstname ?? "";
            this.Addition = data.Patient?.AdditionalName ?? "";
            this.Preface = data.Patient?.PreWord ?? "";
            // Example: a birth date of 3 March 1990 becomes "19900303"; no birth date gives "".
            this.Birthdate = data.Patient?.DateOfBirth?.ToString("yyyyMMdd") ?? "";
            // string.Join treats a null part as empty. Street "Hauptstr." with number "5" gives
            // "Hauptstr. 5", and a missing number gives "Hauptstr. ", which Trim reduces to
            // "Hauptstr.". If both parts are missing the result is "".
            this.Street = string.Join(" ", data.Patient?.Address?.Street, data.Patient?.Address?.Number).Trim();
            this.Country = data.Patient?.Address?.CountryCode ?? "";
            this.ZipCode = data.Patient?.Address?.Zip ?? "";
            this.Town = data.Patient?.Address?.City ?? "";
            // The coverage end date uses the same yyyyMMdd format as the birth date.
            this.InsuranceValidity = data.Order?.Insurance?.InsuranceCoverageEnding?.ToString("yyyyMMdd") ?? "";
            this.InsuranceNumber = data.Order?.Insurance?.HealthInsuranceNumber ?? "";
            // InsurantId wins when it is non-empty; otherwise InsurantNumber is used, and if that
            // is null too the result is "". The unguarded access runs only after InsurantId proved
            // non-empty, so Order and Insurance are non-null there.
            this.InsuringNumber = (string.IsNullOrEmpty(data.Order?.Insurance?.InsurantId) ? data.Order?.Insurance?.InsurantNumber : data.Order.Insurance.InsurantId) ?? "";
            // Member gives "1", FamilyInsurance "3" and Pensioneer "5"; any other type or a missing type gives an
            // empty string.
            this.InsuringKind = data.Order?.Insurance?.InsuranceType == OrderPrepareInsuranceType.Member ?
                "1" : (data.Order?.Insurance?.InsuranceType == OrderPrepareInsuranceType.FamilyInsurance ? "3" : data.Order?.Insurance?.InsuranceType == OrderPrepareInsuranceType.Pensioneer ? "5" : "");
            // SozialhilfeEmpfaenger gives "04", Bvg "06", Sva "07", SvaPauschal "08" and
            // Asylbewerber "09"; any other value, or a missing Order, gives "00".
            this.SpezialPeopleGroup = data.Order?.SpecialPersonGroup == fenlaNex.Core.Common.Order.SpecialPersonGroup.SozialhilfeEmpfaenger ? "04"
                : (data.Order?.SpecialPersonGroup == fenlaNex.Core.Common.Order.SpecialPersonGroup.Bvg ? "06"
                : (data.Order?.SpecialPersonGroup == fenlaNex.Core.Common.Order.SpecialPersonGroup.Sva ? "07"
                : (data.Order?.SpecialPersonGroup == fenlaNex.Core.Common.Order.SpecialPersonGroup.SvaPauschal ? "08"
                : (data.Order?.SpecialPersonGroup == fenlaNex.Core.Common.Order.SpecialPersonGroup.Asylbewerber ? "09" : "00"
            ))));
            // The eleven listed identifiers map in order to "01" (Asthma) through "11"
            // (CoronaryHeartDisease). Any other identifier, or a missing Order, gives "00", so
            // this element is never empty.
            this.Dmp = data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.Asthma ? "01"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.Copd ? "02"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.DiabetesType1 ? "03"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.DiabetesType2 ? "04"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.BreastCancer ? "05"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.ChronicHeartInsufficiency ? "06"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.Depression ? "07"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.BackPain ? "08"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.Osteoporosis ? "09"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.Rheumatism ? "10"
                    : (data.Order?.DmpIdentifier == fenlaNex.Core.Common.Order.DmpIdentifier.CoronaryHeartDisease ? "11" : "00"
                    ))))))))));
            // The legal base is not read from the input and is always written as "00".
            this.LegalBase = "00";
            // Unknown maps to "U" and Undefined to "D"; an unmapped or missing gender gives an
            // empty string.
            this.Gender = data.Patient?.Gender == fenlaNex.Core.Api.V2.Common.Gender.Male ? "M"
                        : (data.Patient?.Gender == fenlaNex.Core.Api.V2.Common.Gender.Female ? "W"
                        : (data.Patient?.Gender == fenlaNex.Core.Api.V2.Common.Gender.Diverse ? "X"
                        : (data.Patient?.Gender == fenlaNex.Core.Api.V2.Common.Gender.Unknown ? "U"
                        : (data.Patient?.Gender == fenlaNex.Core.Api.V2.Common.Gender.Undefined ? "D" : "")
                        )));
            // ExternalPatientId is written as the local patient number, and is empty when absent.
            this.LocalPatientNumber = data.Patient?.ExternalPatientId ?? "";
        }
    }
}
