/*
 * An application attachment that accepts only names ending in ".pdf", giving application/pdf.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// PDF-Datei
	/// </summary>
	public class PDFAttachment : ApplicationAttachment
	{
		#region Konstruktor
		/// <summary>
		/// The base constructor reads the file first, then the name is checked without regard to
		/// case, so "x.PDF" passes.
		/// </summary>
		public PDFAttachment (string  filename) : base(filename)
		{
			if(!filename.ToLower().EndsWith(".pdf"))
			{
				throw new FormatException("Keine PDF Datei!");
			}
		}

		public PDFAttachment(string filename, byte[] content) : base(filename, content)
		{
			if (!filename.ToLower().EndsWith(".pdf"))
			{
				throw new FormatException("Keine PDF Datei!");
			}
		}
		#endregion

	}
}
