using System;
using System.Collections.Generic;
using fenlaNex.Core.Common.Result;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über ein Untersuchungsmaterial, für das Ergebnisse
    /// geliefert werden (siehe auch ImportResultRequestResultData).
    /// </summary>
    public class ImportResultRequestMaterial
    {
        /// <summary>
        /// Behältnisidentifikationskennung (Barcode).
        /// </summary>
        public string ContainerIdent { get; set; }
        
        /// <summary>
        /// Index-Nummer des Materials.
        /// </summary>
        public int? Index { get; set; }
        
        /// <summary>
        /// Kennung des Materials.
        /// </summary>
        public string Ident { get; set; }
        
        /// <summary>
        /// Name des Materials.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Probenspezifikation.
        /// </summary>
        public string Specification { get; set; }
        
        /// <summary>
        /// Extra Untersuchungsmaterialinformationsfeld.
        /// </summary>
        public string Localization { get; set; }
        
        /// <summary>
        /// Untersuchungsmaterialtyp.
        /// </summary>
        public MaterialType Type { get; set; }
        
        /// <summary>
        /// Extra Hinweisfeld in dem die komplette Bedeutung des "Type"
        /// angegeben werden kann
        /// </summary>
        public string TypeNote { get; set; }
        
        /// <summary>
        /// Mahlzeit zur Zeit der Probenentnahme.
        /// </summary>
        public string FoodIntakeAtTimeOfMaterialCollection { get; set; }
        
        /// <summary>
        /// Menge (ml bei BloodSerum zum Beispiel)
        /// </summary>
        public decimal? Quantity { get; set; }
        
        /// <summary>
        /// Einnahme von Arzneimitteln, die das Testergebnis gegebenenfalls
        /// beeinflusst.
        /// </summary>
        public ICollection<ImportResultRequestDrug> Drugs { get; set; }
        
        /// <summary>
        /// Maßeinheit der Menge (Quantity)
        /// </summary>
        public string Unit { get; set; }
        
        /// <summary>
        /// Sammelzeitraum des Materials (z.B für den 24h-Urin)
        /// </summary>
        public TimeSpan? CollectionPeriod { get; set; }
        
        /// <summary>
        /// Sammelzeitpunkt des Materials.
        /// </summary>
        public DateTime? CollectionTime { get; set; }
        
        /// <summary>
        /// Zeitpunkt des Eingangs der Probe im externen Labor.
        /// </summary>
        public DateTime? SampleReceived { get; set; }
        
        /// <summary>
        /// Fehlermeldung oder Hinweis für nicht geliefertes Ergebnis.
        /// </summary>
        public string ErrorOrAttentionMessage { get; set; }
        
        /// <summary>
        /// Anhänge zum Material.
        /// </summary>
        public ICollection<ImportResultRequestAttachment> Attachements { get; set; }
    }
}
