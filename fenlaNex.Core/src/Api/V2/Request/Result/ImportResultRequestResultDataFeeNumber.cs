using fenlaNex.Core.Common;
using fenlaNex.Core.Common.ResultData;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über eine Leistung der Einzelergebnisabrechnung
    /// (Gebührenordnungsziffern).
    /// </summary>
    public class ImportResultRequestResultDataFeeNumber
    {
        /// <summary>
        /// Gebührenordnungsziffer.
        /// </summary>
        public string FeeNumber { get; set; }
        
        /// <summary>
        /// Kostenbetrag in Cent.
        /// </summary>
        public int? CostsInCent { get; set; }

        /// <summary>
        /// Art der Untersuchung (bei Abweichung von normalen Leistungen)
        /// </summary>
        public string TypeOfExamination { get; set; }
        
        /// <summary>
        /// Multiplikator für die Gebührenziffer.
        /// </summary>
        public int? Multiplier { get; set; }

        /// <summary>
        /// Kostenübernahmequelle.
        /// </summary>
        public ResponsibleForBilling BillingThrough { get; set; }

        /// <summary>
        /// Erläuterungen.
        /// </summary>
        public string Explanation {get; set; }
    }
}
