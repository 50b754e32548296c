using fenlaNex.Core.Components;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für das Laden eines Ergebnisses.
    /// </summary>
    public class GetResultDetailResponse
    {
        /// <summary>
        /// Das Labor nach dem das Ergebnis Anfrageabhängig gefiltert wurde.
        /// </summary>
        public GetResultDetailResponseLaboratory Laboratory { get; set; }

        /// <summary>
        /// Die Liste der Materialien die für das Ergebnis verwendet wurden.
        /// </summary>
        public List<GetResultDetailResponseMaterial> UsedMaterials { get; set; }

        /// <summary>
        /// Ergebnisdokumente.
        /// </summary>
        public List<GetResultDetailResponseDocument> Documents { get; set; }

        /// <summary>
        /// Liste der Ergebnissektionen.
        /// </summary>
        public Dictionary<String, Dictionary<String, GetResultDetailResponseTestGroup>> ResultSections { get; set; }

        /// <summary>
        /// Absender.
        /// </summary>
        public SenderInfoResponse Sender { get; set; }
    }

    /// <summary>
    /// Material des Ergebnisses.
    /// </summary>
    public class GetResultDetailResponseMaterial
    {
        /// <summary>
        /// Id des Materials.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Name des Materials.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Ident des Materials.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Specification des Materials.
        /// </summary>
        public string Spezification { get; set; }
    }

    /// <summary>
    /// Antwortobjekt für das Laden eines vorherigen Ergebnisse.
    /// </summary>
    public class GetResultDetailResponsePreviousResult
    {
        /// <summary>
        /// Referenzbereich Grenzwert oben
        /// </summary>
        public Double? NormalHigh { get; set; }

        /// <summary>
        /// Referenzbereich Grenzwert unten
        /// </summary>
        public Double? NormalLow { get; set; }

        /// <summary>
        /// Freier Normtext
        /// </summary>
        public string NormalText { get; set; }

        /// <summary>
        /// Pathoflag-Typ
        /// </summary>
        public string PathoFlag { get; set; }

        /// <summary>
        /// Eventuelles Abnahmedatum oder Berichtsdatum des Ergebnisses.
        /// </summary>
        public DateTime ReportDate { get; set; }

        /// <summary>
        /// Id des Ergebnisses.
        /// </summary>
        public int ResultId { get; set; }

        /// <summary>
        /// Text des Ergebnisses.
        /// </summary>
        public string TextValue { get; set; }

        /// <summary>
        /// Einheit des Ergebnisses.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Ergebniswert.
        /// </summary>
        public Double? Value { get; set; }
    }

    /// <summary>
    /// Test.
    /// </summary>
    public class GetResultDetailResponseTest
    {
        /// <summary>
        /// Id des Tests.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Ident des Tests.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Name des Tests.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Material.
        /// </summary>
        public GetResultDetailResponseMaterial Material { get; set; }
    }

    /// <summary>
    /// Ergebniseintrag des Ergebnis.
    /// </summary>
    public class GetResultDetailResponseResultEntry
    {
        /// <summary>
        /// Id des Eintrags.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Anmerkung.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Wert vom Referenzbereich oben.
        /// </summary>
        public Double? NormalHigh { get; set; }

        /// <summary>
        /// Wert vom Referenzbereich unten.
        /// </summary>
        public Double? NormalLow { get; set; }

        /// <summary>
        /// Normaltext des Eintrags.
        /// </summary>
        public string NormalText { get; set; }

        /// <summary>
        /// Typ der Pathokennzeichnung.
        /// </summary>
        public string PathoFlag { get; set; }

        /// <summary>
        /// Eingangsdatum des Testergebnis.
        /// </summary>
        public DateTime? ReceiveDatetime { get; set; }

        /// <summary>
        /// numerisches Ergebnis.
        /// </summary>
        public Double? Value { get; set; }

        /// <summary>
        /// Textergebnis.
        /// </summary>
        public string ValueText { get; set; }

        /// <summary>
        /// Die Einheit des Wertes.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Cumulative-Count wird dem Einsender in Prozent angezeigt.
        /// </summary>
        public int? CumulativeCount { get; set; }

        /// <summary>
        /// Test des Ergebnis.
        /// </summary>
        public GetResultDetailResponseTest Test { get; set; }

        /// <summary>
        /// Vorherige Ergebnisse.
        /// </summary>
        public IEnumerable<GetResultDetailResponsePreviousResult> PreviousResults { get; set; }

        /// <summary>
        /// Einsender der den letzten Kommentar verfasst hat.
        /// </summary>
        public int? NotesChangedBy { get; set; }

        /// <summary>
        /// Datum an dem der letzte Kommentar am Ergebnis erfasst wurde.
        /// </summary>
        public DateTime? NotesChangedOn { get; set; }
    }

    /// <summary>
    /// Testgruppe des Ergebnis.
    /// </summary>
    public class GetResultDetailResponseTestGroup
    {
        /// <summary>
        /// Name der Testgruppe.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Ergebnisse der Testgruppe.
        /// </summary>
        public List<GetResultDetailResponseResultEntry> Results { get; set; }
    }
}

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Labor des Ergebnisses.
    /// </summary>
    public class GetResultDetailResponseLaboratory
    {
    }

    /// <summary>
    /// Ergebnisdokument.
    /// </summary>
    public class GetResultDetailResponseDocument
    {
    }
}
