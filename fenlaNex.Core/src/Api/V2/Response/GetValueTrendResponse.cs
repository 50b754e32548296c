using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;
using System;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt eines Ergebniswertes.
    /// </summary>
    public class GetValueTrendResponse
    {
        /// <summary>
        /// Id des Ergebniswertes.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id des Ergebnisses.
        /// </summary>
        public int ResultId { get; set; }

        /// <summary>
        /// numerisches Ergebniss.
        /// </summary>
        public Double? Value { get; set; }

        /// <summary>
        /// Textergebniss.
        /// </summary>
        public string ValueText { get; set; }

        /// <summary>
        /// Einheit des Ergebnisses.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Zusatz- oder Ergänzungstext zum Wert.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Unterer Grenzwert des Referenzbereichs.
        /// </summary>
        public Double? NormalLow { get; set; }

        /// <summary>
        /// Oberer Grenzwert des Referenzbereichs.
        /// </summary>
        public Double? NormalHigh { get; set; }

        /// <summary>
        /// Normtext des Referenzbereichs.
        /// </summary>
        public string NormalText { get; set; }

        /// <summary>
        /// Kennzeichnung eines pathologischen Wertes.
        /// </summary>
        public string PathoFlag { get; set; }

        /// <summary>
        /// Datum an dem der Wert für den Einsender verfügbar wurde.
        /// </summary>
        public DateTime? ReceiveDateTime { get; set; }

        /// <summary>
        /// Laboratorium in dem die Probe untersucht wurde.
        /// </summary>
        public string LaboratorySection { get; set; }

        /// <summary>
        /// Test des Ergebnisses.
        /// </summary>
        public ResultTest Test { get; set; }
    }
}
