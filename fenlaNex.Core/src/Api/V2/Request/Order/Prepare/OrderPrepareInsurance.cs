using System;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Struktur für Informationen über den Kostenträger.
    /// </summary>
    public class OrderPrepareInsurance
    {
        /// <summary>
        /// Name der Krankenversicherung.
        /// </summary>
        public string HealthInsuranceName { get; set; }
        
        /// <summary>
        /// Eindeutige Kennung der Krankenkasse.
        /// </summary>
        public string HealthInsuranceNumber { get; set; }
        
        /// <summary>
        /// Versichertennummer.
        /// </summary>
        public string InsurantNumber { get; set; }
        
        /// <summary>
        /// Versichertennummer der Krankenkasse.
        /// </summary>
        public string InsurantId { get; set; }
        
        /// <summary>
        /// Versicherungsart der Krankenkasse.
        /// </summary>
        public OrderPrepareInsuranceType InsuranceType { get; set; }
        
        /// <summary>
        /// WOP-Kennzeichen.
        /// </summary>
        public string Wop { get; set; }
        
        /// <summary>
        /// Zahlungsart des Kunden.
        /// </summary>
        public OrderPrepareAccountType AccountType { get; set; }

        /// <summary>
        /// Privattarif
        /// </summary>
        public OrderPreparePrivateTariffType PrivateTariff { get; set; }

        /// <summary>
        /// Kostenträgerkennung (VKNR) für die Abrechnung.
        /// </summary>
        public string BillingVKNR { get; set; }
        
        /// <summary>
        /// Kostenabrechnungsbereich.
        /// </summary>
        public string CostCarrierBillingSection { get; set; }

        /// <summary>
        /// Zeitpunkt der letzten Einsichtnahme in die Versicherungskarte
        /// </summary>
        public DateTime? LastReadTimeOfInsuranceCard { get; set; }

        /// <summary>
        /// Beginndatum des Versicherungsschutzes
        /// </summary>
        public DateTime? InsuranceCoverageBeginning { get; set; }

        /// <summary>
        /// Endedatum des Versicherungsschutzes
        /// </summary>
        public DateTime? InsuranceCoverageEnding { get; set; }
    }
}
