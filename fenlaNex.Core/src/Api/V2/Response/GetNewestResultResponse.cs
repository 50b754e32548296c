using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;
using Newtonsoft.Json;
using System;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für die neusten Ergebnisse.
    /// </summary>
    public class GetNewestResultResponse
    {
        /// <summary>
        /// Geschlecht.
        /// </summary>
        public Gender Gender { get; set; }

        /// <summary>
        /// Id des Ergebnisses.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id des Patienten
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Vorname des Pateinten.
        /// </summary>
        public string Firstname { get; set; }

        /// <summary>
        /// Nachname des Patienten.
        /// </summary>
        public string Lastname { get; set; }

        /// <summary>
        /// Daten zum Patienten.
        /// </summary>
        [JsonIgnore]
        public PatientData Patient => new PatientData { Id = this.PatientId, Firstname = this.Firstname, Lastname = this.Lastname, Gender = this.Gender, DateOfBirth = this.DateOfBirth };

        /// <summary>
        /// Einsendernummer.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Laborauftragsnummer.
        /// </summary>
        public string LaboratoryNumber { get; set; }

        /// <summary>
        /// Gibt an ob das Ergebnis als dringend markiert wurde.
        /// </summary>
        public bool Urgent { get; set; }

        /// <summary>
        /// Gibt an ob das Ergebnis als pathologisch markiert wurde.
        /// </summary>
        public bool IsPatho { get; set; }

        /// <summary>
        /// Gibt an ob das Ergebnis auf der Favoritenliste steht.
        /// </summary>
        public bool IsFavorite { get; set; }

        /// <summary>
        /// Gibt an ob das Ergebnis bereits geöffnet wurde.
        /// </summary>
        public bool Viewed { get; set; }

        /// <summary>
        /// Diagnose.
        /// </summary>
        public string Diagnosis { get; set; }

        /// <summary>
        /// Text des Ergebnistyps.
        /// </summary>
        [JsonProperty("Type")]
        public string TypeRaw { get; set; }

        /// <summary>
        /// Ergebnistyp.
        /// </summary>
        [JsonIgnore]
        public ResultType Type
        {
            // Reading the Type property never throws; a missing, null or unrecognised type text
            // yields ResultType.Unknown because TryParse leaves its out value at the enum default
            // on failure.
            get
            {
                ResultType type = ResultType.Unknown;
                // Matching is case-sensitive and also accepts numeric strings, so a raw value such
                // as a digit string maps to the enum member of that number even if no name
                // matches.
                Enum.TryParse(this.TypeRaw, out type);
                return type;
            }
        }

        /// <summary>
        /// Datum an dem das Ergebnis erstellt wurde.
        /// </summary>
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Datum an dem das Ergebnis im Labor veröffentlicht wurde.
        /// </summary>
        public DateTime? LaboratoryDate { get; set; }

        /// <summary>
        /// Datum an dem das Ergebnis beim Einsender veröffentlicht wurde.
        /// </summary>
        public DateTime? ReportDate { get; set; }

        /// <summary>
        /// Geburtsdatum des Patienten.
        /// </summary>
        public DateZero DateOfBirth { get; set; }

        /// <summary>
        /// Anmerkung am Ergebnis
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Gibt eine Klassifizierung der Werte des Ergebnisses an.
        /// </summary>
        public TypeOfResult TypeOfResult { get; set; }

        /// <summary>
        /// Holds an age sent by the server; when it is null the age is computed from DateOfBirth
        /// against the local clock on every read.
        /// </summary>
        private int? _age = null;

        /// <summary>
        /// Alter des Patienten.
        /// </summary>
        [JsonIgnore]
        public int? Age => _age ?? this.DateOfBirth.CalculateAge(DateTime.Now);

        /// <summary>
        /// Verstecktes Feld das das Alter des Patienten enthält.
        /// </summary>
        [JsonProperty("Age")]
        private int? AgeSetter { get => this.Age; set => this._age = value; }

        /// <summary>
        /// Name des freigebenden Laboranten.
        /// </summary>
        public string ValidatedByName { get; set; }

        /// <summary>
        /// Kürzel des freigebenden Laboranten.
        /// </summary>
        public string ValidatedByShortcut { get; set; }
    }
}
