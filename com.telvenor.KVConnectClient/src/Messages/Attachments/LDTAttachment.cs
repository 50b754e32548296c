/*
 * A text attachment for LDT files with charset ISO-8859-15 and a fixed content type of text/plain,
 * whatever the extension.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// LDT-Datei
	/// </summary>
	public class LDTAttachment : TextFileAttachment
	{
		public override String MediaType {
			get { return "text"; }
		}
		
		public override String Format {
			get { return "plain"; }
		}
		
		#region Konstruktor
		/// <summary>
		/// The base constructor reads the file before the extension check runs. The check ignores
		/// case, so "a.LDT" passes and "a.txt" throws FormatException.
		/// </summary>
		public LDTAttachment (string  filename) : base(filename)
		{
			Charset = "ISO-8859-15";
			
			if(!filename.ToLower().EndsWith(".ldt"))
			{
				throw new FormatException("Keine LDT Datei!");
			}
		}

		public LDTAttachment(string filename, byte[] content) : base(filename, content)
		{
			Charset = "ISO-8859-15";

			if (!filename.ToLower().EndsWith(".ldt"))
			{
				throw new FormatException("Keine LDT Datei!");
			}
		}
		#endregion

	}
}
