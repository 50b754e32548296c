/*
 * Holds options for diagnosis handling, each with a default, plus a generic value-and-label pair
 * and the three diagnosis actions.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Configuration
{
    public class ChangeDiagnosesSettings
    {
        public bool ApplyChangeDiagnosisFilter { get; set; } = false;
        public DiagnosesAction DiagnosesAction { get; set; } = DiagnosesAction.PerDialog;
        public bool SplitCommaSeparatedDiagnoses { get; set; } = true;
        public bool ShowDiagnosesWindowInForeground { get; set; } = false;

        /// <summary>
        /// These field codes default to the same values as the filter's FkDiagnosesLongName and
        /// FkDiagnosesIcd10Code properties.
        /// </summary>
        public string FkDiagnosesLongName { get; set; } = "6000";
        public string FkDiagnosesIcd10Code { get; set; } = "6001";
    }

    /// <summary>
    /// Pairs a value with the text shown for it; ToString returns DisplayValue, so anything that
    /// renders the object through ToString shows that text.
    /// </summary>
    public class GenericSelection<T>
    {
        public T Value { get; private set; }
        public string DisplayValue { get; private set; }

        public GenericSelection(T value, string displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        public override string ToString() => DisplayValue;
    }

    public enum DiagnosesAction
    {
        PerDialog,
        ApplyAll,
        RemoveAll
    }
}
