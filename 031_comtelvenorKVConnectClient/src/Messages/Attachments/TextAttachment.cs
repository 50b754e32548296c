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

		public TextAttachment(string content, string charset, String name) 
		{
			// Bytes use the system default encoding, which need not match the Charset passed in.
			Content = Encoding.Default.GetBytes(content);
			Charset = charset;
			Name=name;
		}

		public TextAttachment(byte[] content, string charset, String name) 
		{
			Content = content;
			Charset = charset;
			Name=name;
		}
	}
}
