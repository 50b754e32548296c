using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über den Einsender/Auftraggeber.
    /// </summary>
    public class ImportResultRequestSender
    {
        /// <summary>
        /// Akademischer Titel.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Vorname.
        /// </summary>
        public string Firstname { get; set; }
        
        /// <summary>
        /// Nachname.
        /// </summary>
        public string Lastname { get; set; }
        
        /// <summary>
        /// Lebenslange Arztnummer.
        /// </summary>
        public string LANR { get; set; }
        
        /// <summary>
        /// Betriebsstättennummer.
        /// </summary>
        public string BSNR { get; set; }
        
        /// <summary>
        /// Standortbezeichnung.
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// Freies Feld.
        /// </summary>
        public string SpecialField { get; set; }

        /// <summary>
        /// Anschrift des Einsenders.
        /// </summary>
        public Address Address { get; set; }
        
        /// <summary>
        /// Kundennummer im externen System.
        /// </summary>
        public string CustomerNumber { get; set; }
        
        /// <summary>
        /// E-Mail.
        /// </summary>
        public string EMail { get; set; }
        
        /// <summary>
        /// Telefonnummer.
        /// </summary>
        public string Phone { get; set; }
        
        /// <summary>
        /// Mobiltelefonnummer.
        /// </summary>
        public string Mobile { get; set; }
        
        /// <summary>
        /// Faxnummer.
        /// </summary>
        public string Fax { get; set; }
        
        /// <summary>
        /// KBV-Checksumme.
        /// </summary>
        public string KBVChecksum { get; set; }
        
        /// <summary>
        /// Kassen-Laborgemeinschaft.
        /// </summary>
        public bool? HealthInsuranceCollaborativeLaboratory { get; set; }
        
        /// <summary>
        /// Privat-Laborgemeinschaft.
        /// </summary>
        public bool? PrivateCollaborativeLaboratory { get; set; }
        
        /// <summary>
        /// Teilnahme an der Hausarztzentrierten Versorgung (HZV).
        /// </summary>
        public bool? IsHzvParticipant { get; set; }
        
        /// <summary>
        /// PVS-Zertifizierung.
        /// </summary>
        public bool? HasPvsApproval { get; set; }
        
        /// <summary>
        /// Befundübermittlung für IGeL im privaten Labor gewünscht.
        /// </summary>
        public bool? WouldLikeToIgelInPrivateLg { get; set; }
        
        /// <summary>
        /// Pathologische Werte im Vorbefund anzeigen.
        /// </summary>
        public bool? ShowPathoValuesLastResult { get; set; }
        
        /// <summary>
        /// Verwendung digitaler Muster.
        /// </summary>
        public bool? UsesDigitalPatterns { get; set; }
    }
}
