/*
 * A file attachment with media type "message"; the subtype comes from the file extension.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Message-Datei
	/// </summary>
	public class MessageAttachment : FileAttachment
	{		
		public override String MediaType
		{
			get{
				return "message";
			}
		}
		
		public MessageAttachment(string filename) : base(filename) {}

		public MessageAttachment(string filename, byte[] content) : base(filename, content) { }
	}
}
