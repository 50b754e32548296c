/*
 * An application attachment that accepts only names ending in ".ppt", giving application/ppt.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// PPT-Datei
	/// </summary>
	public class PPTAttachment : ApplicationAttachment
	{
		#region Konstruktor
		/// <summary>
		/// The file is read by the base constructor before the name check. "x.pptx" fails because
		/// it does not end in ".ppt".
		/// </summary>
		public PPTAttachment (string  filename) : base(filename)
		{
			if(!filename.ToLower().EndsWith(".ppt"))
			{
				throw new FormatException("Keine PPT Datei!");
			}
		}

		public PPTAttachment(string filename, byte[] content) : base(filename, content)
		{
			if (!filename.ToLower().EndsWith(".ppt"))
			{
				throw new FormatException("Keine PPT Datei!");
			}
		}
		#endregion

	}
}
