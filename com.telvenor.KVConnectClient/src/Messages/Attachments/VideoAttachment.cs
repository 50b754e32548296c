/*
 * A file attachment with media type "video"; the subtype comes from the file extension.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Video-Datei
	/// </summary>
	public class VideoAttachment : FileAttachment
	{
		public override String MediaType
		{
			get{
				return "video";
			}
		}
		
		public VideoAttachment(string filename) : base(filename) {}

		public VideoAttachment(string filename, byte[] content) : base(filename, content) { }
	}
}
