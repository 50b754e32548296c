/*
 * The common base of the SoldaVia form PDFs that SoldaViaLieferung.Muster holds; it keeps the .pdf
 * name check.
 */
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.SoldaVia
{
	/// <summary>
	/// Pdf-Anhang Muster
	/// </summary>
	public abstract class MusterPDF : PDFAttachment
	{
		public MusterPDF(string filename):base(filename){}

		public MusterPDF(string filename, byte[] content) : base(filename, content) { }
	}
}
