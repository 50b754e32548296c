using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über den Patienten für den Ergebnisse angeliefert werden.
    /// </summary>
    public class ImportResultRequestPatient : IPatientCoreData
    {
        /// <summary>
        /// Titel.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Namenszusatz.
        /// </summary>
        public string AdditionalName { get; set; }
        
        /// <summary>
        /// Adelstitel.
        /// </summary>
        public string PreWord { get; set; }
        
        /// <summary>
        /// Vorname.
        /// </summary>
        public string Firstname { get; set; }
        
        /// <summary>
        /// Nachname.
        /// </summary>
        public string Lastname { get; set; }

        /// <summary>
        /// Versichertennummer.
        /// </summary>
        public string InsurantIdent { get; set; }
        
        /// <summary>
        /// Geburtsdatum.
        /// </summary>
        public DateZero DateOfBirth { get; set; }
        
        /// <summary>
        /// Geschlecht.
        /// </summary>
        public Gender Gender { get; set; }
        
        /// <summary>
        /// Patientenidentifikationsnummer.
        /// </summary>
        public string PatientNumber { get; set; }
        
        /// <summary>
        /// Anschrift des Wohnsitzes.
        /// </summary>
        public Address Address { get; set; }
        
        /// <summary>
        /// Postbox alternativ zur physischen Postadresse.
        /// </summary>
        public PostBox PostBox { get; set; }
        
        /// <summary>
        /// Ablaufdatum des Krankenversichertenausweises (EGK).
        /// </summary>
        public string ValidityDate { get; set; }
        
        /// <summary>
        /// Kennung der Versicherung.
        /// </summary>
        public string InsuranceIdent { get; set; }
        
        /// <summary>
        /// Abrechnungsart.
        /// </summary>
        public AccountType AccountType { get; set; }
        
        /// <summary>
        /// Telefonnummer.
        /// </summary>
        public string PhoneNumber { get; set; }
    }
}
