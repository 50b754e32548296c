/*
 * A file attachment with media type "image"; the subtype comes from the file extension.
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Bilddatei
	/// </summary>
	public class ImageAttachment : FileAttachment
	{
		public override String MediaType
		{
			get{
				return "image";
			}
		}
		
		public ImageAttachment(string filename) : base(filename) {}

		public ImageAttachment(string filename, byte[] content) : base(filename, content) { }
	}
}
