/*
 * A PDF lab result attachment whose description always reads as LDT3Constants.CD_PDF_LABOR_BEFUND.
 */
using System;

using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.LDT3
{
	/// <summary>
	/// Pdf-BefundAnhang eines LDT-Paket
	/// </summary>
	public class BefundPDF : PDFAttachment
	{
		/// <summary>
		/// Only the getter is overridden. The setter inherited from FileAttachment stores a value
		/// that this getter never returns.
		/// </summary>
		public override String Description {
			get { return LDT3Constants.CD_PDF_LABOR_BEFUND; }
		}
		
		public BefundPDF(string filename):base(filename) {}

		public BefundPDF(string filename, byte[] content) : base(filename, content) { }
	}
}
