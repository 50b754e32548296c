using System;

namespace fenlaNex.Core.Api.V2.Request.InsuranceCoreData
{
    /// <summary>
    /// Each ident has its own validity window, separate from the carrier's ValidUntil. Either bound
    /// may be null.
    /// </summary>
    public class ImportInsuranceCoreDataRequestInsuranceIdent
    {
        /// <summary>
        /// Versicherungsart (KVK Nummer oder vereinbarte Schlüssel)
        /// </summary>
        public string InsuranceIdent { get; set; }

        /// <summary>
        /// Unverschlüsselter Klartext zur Versicherungsart; z.B. der vollständige Kassenname
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gibt das Datum an, zudem eine Versicherungsart gültig wird
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Gibt das Datum an, bis wann eine Versicherungsart gültig ist.
        /// </summary>
        public DateTime? ValidUntil { get; set; }
    }
}
