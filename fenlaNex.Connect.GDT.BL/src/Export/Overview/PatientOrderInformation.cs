using System.Collections.Generic;
using fenlaNex.Core.Components;

namespace fenlaNex.Connect.GDT.BL.Export.Overview
{
    /// <summary>
    /// Groups the order entries of one patient under the name and date of birth given once at
    /// construction; these stay fixed, while the entries are added through the inherited list
    /// methods.
    /// </summary>
    public class PatientOrderInformation : List<PatientOrderInformationEntry>
    {
        /// <summary>
        /// Gibt den Vornamen des Patienten der Anforderungen an.
        /// </summary>
        public string Firstname { get; private set; }

        /// <summary>
        /// Gibt den Nachnamen des Patienten der Anforderungen an.
        /// </summary>
        public string Lastname { get; private set; }

        /// <summary>
        /// Gibt die Geburtsdatum des Patienten der Anforderungen an.
        /// </summary>
        public DateZero DateOfBirth { get; private set; }

        /// <summary>
        /// Initialisiert eine Instanz der Klasse.
        /// </summary>
        /// <param name="firstname">Vorname des Patienten der Anforderungen.</param>
        /// <param name="lastname">Nachname des Patienten der Anforderungen.</param>
        /// <param name="dateOfBirth">Geburtsdatum des Patienten der Anforderungen.</param>
        public PatientOrderInformation(string firstname, string lastname, DateZero dateOfBirth)
        {
            // The values are stored as passed; null names are not rejected here.
            this.Firstname = firstname;
            this.Lastname = lastname;
            this.DateOfBirth = dateOfBirth;
        }
    }
}
