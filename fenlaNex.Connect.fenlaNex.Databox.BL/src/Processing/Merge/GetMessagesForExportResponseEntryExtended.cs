using fenlaNex.Core.Api.V2.Response.DataBox;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Export entry that also carries the path of the temporary file holding its data.
	/// </summary>
	public sealed class GetMessagesForExportResponseEntryExtended : GetMessagesForExportResponse.GetMessagesForExportResponseEntry
	{
		/// <summary>
		/// Path of the temporary file holding the data.
		/// </summary>
		public string TemporaryFilePath { get; set; }
	}
}
