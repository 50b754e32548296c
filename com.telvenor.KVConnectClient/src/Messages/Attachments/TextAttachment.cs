/*
 * An in-memory text/plain attachment, built from a string or from bytes, that records its charset
 * name.
 */
using System;
using System.Text;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Text-Anhang
	/// </summary>
	public class TextAttachment : Attachment
	{
		public override String Description {get;set;}
			
		public String Charset { get; private set; }

		public override String MediaType
		{
			get
			{
				return "text";
			}
		}

		public override String Format
		{
			get
			{ 
				return "plain"; 
			}
		}

		/// <summary>
		/// An unknown charset name makes Encoding.GetEncoding throw ArgumentException before any
		/// property is set.
		/// </summary>
		public TextAttachment(string content, string charset, String name) 
		{
			// Bytes use the encoding named by the Charset passed in.
			Content = Encoding.GetEncoding(charset).GetBytes(content);
			Charset = charset;
			Name=name;
		}

		/// <summary>
		/// The bytes are stored as given; the charset is only recorded and is not checked against
		/// the content.
		/// </summary>
		public TextAttachment(byte[] content, string charset, String name) 
		{
			Content = content;
			Charset = charset;
			Name=name;
		}
	}
}
