using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Detaillierte Informationen über das Labor, das das Ergebnis erstellt
    /// hat. Andere Labore werden akzeptiert, landen aber unter normalen
    /// Umständen nicht in der Auftragsdatenbank und die Ergebnisse sind nicht
    /// für den Auftraggeber sichtbar (siehe ImportResultRequestResult.Sender
    /// für die Informationen die für das fenlaNex essentiell sind).
    /// </summary>
    public class ImportResultRequestLaboratory
    {
        /// <summary>
        /// Laborkennung.
        /// </summary>
        public string Ident { get; set; }
        
        /// <summary>
        /// Laborname.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Laboranschrift.
        /// </summary>
        public Address Address { get; set; }
        
        /// <summary>
        /// Laborwebsite.
        /// </summary>
        public string Website { get; set; }
        
        /// <summary>
        /// Laborkontakt-E-Mail-Adresse.
        /// </summary>
        public string Email { get; set; }
        
        /// <summary>
        /// Laborkontakt-Telefonnummer.
        /// </summary>
        public string Phone { get; set; }
        
        /// <summary>
        /// Laborkontakt-Faxnummer.
        /// </summary>
        public string Fax { get; set; }
        
        /// <summary>
        /// Sprachcode (ISO 639-2 Code).
        /// </summary>
        public string Language { get; set; }
        
        /// <summary>
        /// Auftragsnummern Format (die Anzahl der # zeigt die Anzahl der
        /// Stellen an).
        /// </summary>
        public string OrderNoFormat { get; set; }
        
        /// <summary>
        /// Länge der Auftragsnummern. Wenn nicht angegeben wird der Wert aus
        /// den Stellen von OrderNoFormat übernommen.
        /// </summary>
        /// <remarks>
        /// Der Parameter OrderNoLength wurde im Zusammenhang mit externen
        /// Systeme eingeführt, deren Auftragsnummern eine zu OrderNoFormat
        /// abweichende Stellenzahl haben.
        /// </remarks>
        public int? OrderNoLength { get; set; }
        
        /// <summary>
        /// Standort des Laborteils (muss bei bereits im fenlaNex vorhandenen
        /// Laboren angegeben werden).
        /// </summary>
        public string LocationIdent { get; set; }

        /// <summary>
        /// Der Schlüssel des Laborbereichs, der unter (mindestens) den im Result gelisteten Testcodes im Laborverzeichnis hinterlegt ist (LaboratoryRequest.LaboratorySection)
        /// </summary>
        public string DefaultLaboratorySection { get; set; }
    }
}
