namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Which kinds of LDT messages may be combined into one file.
	/// </summary>
	public sealed class LdtProcessorOptions
	{
		/// <summary>
		/// LDT2 messages holding only 8201/8203 reports.
		/// </summary>
		public bool CombineLdt8201AndLdt8203 { get; set; }

		/// <summary>
		/// LDT2 messages holding only 8202 reports.
		/// </summary>
		public bool CombineLdt8202 { get; set; }

		/// <summary>
		/// LDT3 messages holding only 8205 reports.
		/// </summary>
		public bool CombineLdt8205 { get; set; }
	}
}
