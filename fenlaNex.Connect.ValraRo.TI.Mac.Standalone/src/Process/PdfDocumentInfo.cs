/*
 * Holds one PDF document's row state for the table: its selection, KIM address and sign/send
 * status, with its display name taken from the signature file source.
 */
using fenlaNex.Connect.ValraRo.BL.Services;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	public class PdfDocumentInfo
	{
		public bool IsSelected { get; set; }
		public string DocumentName { get; set; }
		public string KimAddress { get; set; }
		public string SignSendState { get; set; }
		public ISignatureFileSource SignatureFileSource { get; set; }

		public PdfDocumentInfo(ISignatureFileSource signatureFileSource)
		{
			SignatureFileSource = signatureFileSource;
		}

		public override string ToString() => SignatureFileSource.Name;
	}
}
