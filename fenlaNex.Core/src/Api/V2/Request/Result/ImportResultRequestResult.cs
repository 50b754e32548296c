using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über ein aus dem Fremdsystem eingelesenes Ergebnis.
    /// </summary>
    /// <remarks>
    /// Wenn für ein Ergebnis kein ResultData oder Materials Informationen
    /// angegeben werden können wird das Ergebnis nicht angelegt.
    /// </remarks>
    public class ImportResultRequestResult
    {
        /// <summary>
        /// Daten über den Patienten für den das Ergebnis vorgesehen ist
        /// (einsender-intern).
        /// </summary>
        public ImportResultRequestPatient Patient { get; set; }
        
        /// <summary>
        /// Daten über den Sender/Auftraggeber (der Besteller des Ergebnisses).
        /// </summary>
        public ImportResultRequestSender Sender { get; set; }
        
        /// <summary>
        /// Daten über das labor, das das Ergebnis erstellt hat (kann auch ein
        /// anderes Labor als das im fenlaNex hinterlegte sein - in diesem Fall
        /// landet es aber nicht im Auftrag).
        /// </summary>
        public ImportResultRequestLaboratory Laboratory { get; set; }
        
        /// <summary>
        /// Diagnoseangabe.
        /// </summary>
        public string Diagnosis { get; set; }
        
        /// <summary>
        /// Zusätzliche Angaben zu der Untersuchung/Patient (freies Feld).
        /// </summary>
        public string PatientInfo { get; set; }
        
        /// <summary>
        /// Einzelergebniskennung. Ist eine andere Laborauftragsnummer als die
        /// beim Versand verwendete vorhanden, dann bitte in LaboratoryNumber
        /// (siehe unten) angeben.
        /// </summary>
        public string Ident { get; set; }
        
        /// <summary>
        /// Laborauftragsnnummer.
        /// </summary>
        /// <remarks>
        /// siehe Beschreibung unter Ident.
        /// </remarks>
        public string LaboratoryNumber { get; set; }
        
        /// <summary>
        /// Ergebnisdatum (das ist z.B. das Freigabe-/Unterzeichnungsdatum)
        /// </summary>
        public DateTime? LaboratoryDate { get; set; }
        
        /// <summary>
        /// Berichtzeit
        /// </summary>
        public DateTime? ReportDate { get; set; }
        
        /// <summary>
        /// Zeitindex bei Mehrfachuntersuchungen
        /// </summary>
        public DateTime? Taking { get; set; }

        /// <summary>
        /// Ergebnistyp (z.B. BAKT, LV, ...).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Unbekanntes zusätzliches Feld.
        /// </summary>
        public string Client { get; set; }
        
        /// <summary>
        /// ärztliche Bemerkung zu dem Ergebnis.
        /// </summary>
        public string Notes { get; set; }
        
        /// <summary>
        /// Schnellmeldung.
        /// </summary>
        public bool IsHurried { get; set; }
        
        /// <summary>
        /// Notfall.
        /// </summary>
        public bool IsEmergency { get; set; }
        
        /// <summary>
        /// Ergebnistyp (EINZELERGEBNIS, SAMMELERGEBNIS, ...)
        /// </summary>
        public TypeOfResult TypeOfResult { get; set; }
        
        /// <summary>
        /// Ergebnisdaten.
        /// </summary>
        public List<ImportResultRequestResultData> ResultData { get; set; }
        
        /// <summary>
        /// Untersuchungsmaterialien.
        /// </summary>
        public List<ImportResultRequestMaterial> Materials { get; set; }
        
        /// <summary>
        /// Dokumenten (Berichtdokumente).
        /// </summary>
        public List<ImportResultRequestResultDocument> Documents { get; set; }
        
        /// <summary>
        /// Referenz des Einsenders für die Ergebnismeldung.
        /// </summary>
        public string SenderReference { get; set; }
        
        /// <summary>
        /// Name des Validierers.
        /// </summary>
        public string ValidatedByName { get; set; }
        
        /// <summary>
        /// Kurzzeichen des Validierers.
        /// </summary>
        public string ValidatedByShortcut { get; set; }

        /// <summary>
        /// Sind die Bemerkungen (Notes) bereits formatiert?
        /// </summary>
        public bool AreNotesFormatted { get; set; }
        
        /// <summary>
        /// Alle bestehenden Ergebnisdaten im fenlaNex löschen bevor die von
        /// diesem Ergebnis mitgegebenen geschrieben werden?
        /// </summary>
        /// <remarks>
        /// Dieses Flag ist für Antworten verschiedener LIS Systeme vorgesehen,
        /// die bei jeder erneuten Erfassung von Ergebnisdaten alle bereits
        /// existierenden Einzelergebnisdaten mitgeben.
        /// Dieses Flag sollte nicht benutzt werden, wenn das Labor in einer
        /// Auftragsverteilung mehrfach angesprochen wird, da in diesem Fall
        /// auch Ergebnisteile anderer Labore gelöscht werden können.
        /// </remarks>
        public bool DropDataIfExists { get; set; }
        
        /// <summary>
        /// Alle bestehenden Dokumente im fenlaNex löschen bevor die in diesem
        /// Ergebnis mitgegebenen geschrieben werden?
        /// </summary>
        public bool DropDocumentsIfExist { get; set; }
        
        /// <summary>
        /// Laborrückrufcode (bzw. Rückruf-Nummer).
        /// </summary>
        public string RetrievalCode { get; set; }
        
        /// <summary>
        /// Ursprache der Ergebnisse.
        /// </summary>
        [MaxLength(5)]
        public string SourceLanguageCode { get; set; }
        
        /// <summary>
        /// Zielsprache in der die Ergebnisse erscheinen sollen (z.B. "en").
        /// </summary>
        [MaxLength(5)]
        public string DestinationLanguageCode { get; set; }
        
        /// <summary>
        /// Patientennummer.
        /// </summary>
        /// <remarks>
        /// Unbekanntes zusätzliches Feld.
        /// </remarks>
        [MaxLength(32)]
        public string PatientNumber { get; set; }
        
        /// <summary>
        /// Fallnummer.
        /// </summary>
        /// <remarks>
        /// Unbekanntes zusätzliches Feld.
        /// </remarks>
        [MaxLength(32)]
        public string VisitNumber { get; set; }
        
        /// <summary>
        /// KIS-Identifikation.
        /// </summary>
        /// <remarks>
        /// Unbekanntes zusätzliches Feld.
        /// </remarks>
        [MaxLength(32)]
        public string KisIdent { get; set; }

        /// <summary>
        /// Laborergebnis muss bestätigt werden.
        /// </summary>
        public bool MustBeConfirmed { get; set; } = false;
    }
}
