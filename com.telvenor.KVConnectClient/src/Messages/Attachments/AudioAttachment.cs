/*
 * A file attachment with media type "audio"; the subtype comes from the file extension.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Audio-Datei
	/// </summary>
	public class AudioAttachment : FileAttachment
	{
		public override String MediaType
		{
			get{
				return "audio";
			}
		}
		
		public AudioAttachment(string filename) : base(filename) {}

		public AudioAttachment(string filename, byte[] content) : base(filename, content) { }
	}
}
