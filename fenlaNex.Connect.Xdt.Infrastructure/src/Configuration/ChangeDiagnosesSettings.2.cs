/*
 * Holds settings with their defaults: the change-diagnosis filter is off, the field identifier is
 * "6000", the action is PerDialog, comma splitting is on, and the diagnoses window is not forced
 * to the foreground.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Configuration
{
	public class ChangeDiagnosesSettings
	{
		public bool ApplyChangeDiagnosisFilter { get; set; } = false;

		public string FieldIdentifier { get; set; } = "6000";
		
		public DiagnosesAction DiagnosesAction { get; set; } = DiagnosesAction.PerDialog;

		public bool SplitCommaSeparatedDiagnoses { get; set; } = true;

		public bool ShowDiagnosesWindowInForeground { get; set; } = false;
	}
}
