using System.Collections.Generic;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Result of <see cref="LdtAggregator.ParseAndGroupAsync"/>: the groups in order of their first
	/// message, and the sources that could not be read as LDT.
	/// </summary>
	public sealed class LdtProcessingSummary
	{
		public List<LdtGroup> Groups { get; } = new List<LdtGroup>();

		public List<ILdtSource> InvalidSources { get; } = new List<ILdtSource>();
	}
}
