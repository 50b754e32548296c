using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Response für Patientendaten.
    /// </summary>
    public class PatientData
    {
        /// <summary>
        /// Id des Patienten.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Vorname des Patienten.
        /// </summary>
        public string Firstname { get; set; }

        /// <summary>
        /// Nachname des Patienten.
        /// </summary>
        public string Lastname { get; set; }

        /// <summary>
        /// Geburtsdatum des Patienten.
        /// </summary>
        public DateZero DateOfBirth { get; set; }

        /// <summary>
        /// Geschlecht des Patienten.
        /// </summary>
        public Gender Gender { get; set; }
    }
}
