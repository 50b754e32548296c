using System;
using System.Collections.Generic;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.ResultData;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Informationen über ein Einzelergebnis.
    /// </summary>
    public class ImportResultRequestResultData
    {
        /// <summary>
        /// Bestimmungsbereichstext.
        /// </summary>
        public string LaboratorySection { get; set; }


        /// <summary>
        /// Kennung der Untersuchung (z.B. "TEAR"). Wenn nicht angegeben, wird
        /// LaboratoryTestIdent verwendet.
        /// </summary>
        public string LaboratoryRequestIdent
        {
            // Falls back to LaboratoryTestIdent while no request ident was set, so a null
            // assignment restores the fallback instead of clearing the value.
            get => _LaboratoryRequestIdent ?? LaboratoryTestIdent;
            // Only the backing field is stored; the getter decides the fallback on each read, so
            // later changes to LaboratoryTestIdent still show through.
            set => _LaboratoryRequestIdent = value;
        }

        /// <summary>
        /// Name der Untersuchung.
        /// </summary>
        public string LaboratoryRequestName
        {
            // Fallback chain: own name, then the test name's backing field, then
            // LaboratoryRequestIdent (itself falling back to LaboratoryTestIdent). With only
            // LaboratoryTestIdent = "TEAR" set, this returns "TEAR".
            get => _LaboratoryRequestName ?? _LaboratoryTestName ?? LaboratoryRequestIdent;
            // Setting null brings back the fallback chain of the getter.
            set => _LaboratoryRequestName = value;
        }

        /// <summary>
        /// Kennung des verwendeten Universaltestes.
        /// </summary>
        public string LaboratoryTestIdent { get; set; }

        /// <summary>
        /// Name des Testes.
        /// </summary>
        public string LaboratoryTestName
        {
            // Returns LaboratoryTestIdent when no test name was set; a null assignment restores
            // that fallback.
            get => _LaboratoryTestName ?? LaboratoryTestIdent;
            set => _LaboratoryTestName = value;
        }

        /// <summary>
        /// Kennung der Einzeluntersuchung.
        /// </summary>
        public string LaboratoryTestMaterialIdent { get; set; }

        /// <summary>
        /// Einzeluntersuchungsname.
        /// </summary>
        public string LaboratoryTestMaterialName
        {
            // Returns LaboratoryTestMaterialIdent when no material name was set.
            get => _LaboratoryTestMaterialName ?? LaboratoryTestMaterialIdent;
            set => _LaboratoryTestMaterialName = value;
        }

        /// <summary>
        /// Reihenfolge.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Numerischer Wert des Einzelergebnisses.
        /// </summary>
        public double? Value { get; set; }

        /// <summary>
        /// Einheit.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Textliche Angabe des Wertes.
        /// </summary>
        public string ValueText { get; set; }
        
        /// <summary>
        /// Kommentar zu diesem Ergebnis.
        /// </summary>
        public string Notes { get; set; }
        
        /// <summary>
        /// Referenzuntergrenze.
        /// </summary>
        public double? NormalLow { get; set; }
        
        /// <summary>
        /// Referenzobergrenze.
        /// </summary>
        public double? NormalHigh { get; set; }

        /// <summary>
        /// Komplette Referenzwertangabe falls obere und untere Grenze nicht
        /// ausreichen.
        /// </summary>
        public string NormalText { get; set; }
        
        /// <summary>
        /// Ergebnisstatus.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Entnahmedatum des Materials.
        /// </summary>
        public DateTime? TakingDate { get; set; }
        
        /// <summary>
        /// Pathokennung.
        /// </summary>
        public string PathoFlag { get; set; }
        
        /// <summary>
        /// Nachweismethode.
        /// </summary>
        public DetectionMethod? DetectionMethod { get; set; }
        
        /// <summary>
        /// Status des Tests.
        /// </summary>
        public TestStatus? TestStatus { get; set; }
        
        /// <summary>
        /// Abrechnungsinformation.
        /// </summary>
        public BillingInformation? BillingInformation { get; set; }
        
        /// <summary>
        /// Attachement-Data, Base64-encoded. (Muss Protokoll von http://en.wikipedia.org/wiki/Data_URI_scheme entsprechen.
        /// </summary>
        /// <example>
        /// Beispiele: data:image/gif;base64,R0lGODlhAQBTAIAAAAAAAP///yH5BAEAAAEALAAAAAABAFMAAAIljI+py+0Po5y0Vgth1JaTjm1h
        /// R3pVJWpTWdlmaTYayanVJ8UAADs=
        ///
        /// data:text/plain;base64,SGVsbG8sIFdvcmxkIQ
        ///
        /// </example>
        public string ValueImage { get; set; }

        /// <summary>
        /// Die Dateinamenserweiterung (z.B. "jpg") für den Anhang aus ValueImage (oben).
        /// </summary>
        public string ValueImageExtension { get; set; }

        /// <summary>
        /// Ist das Feld "Notes" bereits formatiert?
        /// </summary>
        public bool AreNotesFormatted { get; set; }

        /// <summary>
        /// Bemerkungen geändert von.
        /// </summary>
        public int? NotesChangedBy { get; set; }

        /// <summary>
        /// Bemerkungen geändert am.
        /// </summary>
        public DateTime? NotesChangedOn { get; set; }

        /// <summary>
        /// Abrechnungsinformationen (Gebührenordnungsziffern).
        /// </summary>
        public IList<ImportResultRequestResultDataFeeNumber> FeeNumbers { get; set; } = new List<ImportResultRequestResultDataFeeNumber>();

        /// <summary>
        /// Backing fields hold only explicitly set values; null means "use the fallback" in the
        /// matching getter. The request name getter reads _LaboratoryTestName directly, not
        /// LaboratoryTestName, so the test ident fallback only enters there through
        /// LaboratoryRequestIdent.
        /// </summary>
        private string _LaboratoryRequestIdent;

        private string _LaboratoryRequestName;

        private string _LaboratoryTestName;

        private string _LaboratoryTestMaterialName;

    }
}
