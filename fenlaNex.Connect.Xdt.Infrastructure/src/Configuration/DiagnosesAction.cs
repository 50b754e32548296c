/*
 * Three choices for handling determined diagnoses; PerDialog is the settings default.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Configuration
{
	public enum DiagnosesAction
	{
		PerDialog,
		ApplyAll,
		RemoveAll,
	}
}
