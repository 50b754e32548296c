using System.Collections.Generic;
using System.Text;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Represents a group of LDT documents that can be merged together.
	/// </summary>
	public sealed class LdtGroup
	{
		/// <summary>
		/// Gets the LDT version/type for all documents in this group.
		/// </summary>
		public LdtVersion Version { get; }

		/// <summary>
		/// Gets the target encoding for the merged output.
		/// </summary>
		public Encoding TargetEncoding { get; }

		/// <summary>
		/// Gets the collection of documents in this group.
		/// </summary>
		public List<LdtDocument> Documents { get; } = new List<LdtDocument>();

		/// <summary>
		/// Gets or sets the final header to use for the merged document.
		/// </summary>
		public LdtHeader FinalHeader { get; internal set; }

		/// <summary>
		/// Documents starts empty and is filled by the caller. FinalHeader stays null until code in
		/// this assembly sets it.
		/// </summary>
		public LdtGroup(LdtVersion version, Encoding targetEncoding)
		{
			Version = version;
			TargetEncoding = targetEncoding;
		}
	}
}
