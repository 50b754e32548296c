/*
 * A file attachment with media type "text" and a charset that subclasses may set.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Textdatei
	/// </summary>
	public class TextFileAttachment : FileAttachment
	{	
		
		public override String MediaType
		{
			get
			{
				return "text";
			}
		}
		
		/// <summary>
		/// Stays null unless a subclass assigns it, as LDTAttachment does. Format still follows the
		/// extension, so "notes.txt" gives "text/txt".
		/// </summary>
		public String Charset { get; protected set; }

		#region Konstruktor
		public TextFileAttachment (string filename) : base(filename)
		{}

		public TextFileAttachment(string filename, byte[] content) : base(filename, content)
		{ }
		#endregion
	}
}
