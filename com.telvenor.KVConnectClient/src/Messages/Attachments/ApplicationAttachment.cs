/*
 * A file attachment whose content type begins with "application".
 */
using System;
namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Application-Dateien
	/// </summary>
	public class ApplicationAttachment  : FileAttachment
	{		
		/// <summary>
		/// AttachmentValueAccess appends the Format, giving for example "application/pdf".
		/// </summary>
		public override String MediaType
		{
			get
			{
				return "application";
			}
		}
		
		public ApplicationAttachment(string filename) : base(filename) {}

		public ApplicationAttachment(string filename, byte[] content) : base(filename, content) { }
	}
}
