using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request.InsuranceCoreData
{
    /// <summary>
    /// One insurance carrier record. It can hold several insurance idents and several billing
    /// areas.
    /// </summary>
    public class ImportInsuranceCoreDataRequestCoreData
    {
        /// <summary>
        /// Liste der Versicherungsarten
        /// </summary>
        public List<ImportInsuranceCoreDataRequestInsuranceIdent> InsuranceIdents { get; set; }

        /// <summary>
        /// Template für Druckerzeuigungsnamen und Bundleabrechnungsbereich
        /// </summary>
        public List<ImportInsuranceCoreDataRequestBillingArea> BillingAreas { get; set; }

        /// <summary>
        /// KVNR (Vertragsarztnummer)
        /// </summary>
        public string BillingVknr { get; set; }

        /// <summary>
        /// Bezeichnung des Versicherungsträgers
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Kurzbezeichnung des Versicherungsträgers
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Verfallsdatum des Versicherungsträgers
        /// </summary>
        public DateTime? ValidUntil { get; set; }

        /// <summary>
        /// Abweichende Abrechnung
        /// </summary>
        public string FollowerInsuranceBillingVknr { get; set; }

        /// <summary>
        /// Gebührenregelungsart (1: Control: Kreis - 2: Control: KBV)
        /// </summary>
        public int? FeeRegulations { get; set; }

        /// <summary>
        /// Versichertengruppe 
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// Daten zum Vertragsstatus der Krankenkasse
        /// </summary>
        public string ContractKv { get; set; }
    }
}
