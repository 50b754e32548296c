using global::fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// The header records of an LDT document (0020, 8220, 8230 before the first report) and the
	/// record types of the reports that follow them.
	/// </summary>
	public sealed class LdtHeader
	{
		public XdtRecord[] Records { get; }

		/// <summary>
		/// Distinct record types of the body, e.g. 8201 and 8203.
		/// </summary>
		public string[] ReportTypes { get; }

		public LdtHeader(XdtRecord[] records, string[] reportTypes)
		{
			Records = records;
			ReportTypes = reportTypes;
		}
	}
}
