/*
 * Mutable settings for diagnosis handling during import; every property has a default, so a new
 * instance works without setting anything.
 */
using fenlaNex.Connect.GDT.BL.Import.Configuration;

namespace fenlaNex.Connect.GDT.BL.Import
{
    public class ChangeDiagnosesSettings
    {
        public bool ApplyChangeDiagnosisFilter { get; set; } = false;
        public string FieldIdentifier { get; set; } = "6000";
        /// <summary>
        /// By default the user decides per dialog instead of all diagnoses being applied or
        /// removed.
        /// </summary>
        public DiagnosesAction DiagnosesAction { get; set; } = DiagnosesAction.PerDialog;
        public bool SplitCommaSeparatedDiagnoses { get; set; } = true;
        public bool ShowDiagnosesWindowInForeground { get; set; } = false;
    }
}
