/*
 * Adapts an Attachment to IAttachmentValueAccess, deriving its content type and passing through
 * its description.
 */
using System;
using System.Linq;

using MimeKit;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Messages.Attachments
{
	/// <summary>
	/// Value-Access für Attachments (BouncyCastle-Internas)
	/// </summary>
	public class AttachmentValueAccess : IAttachmentValueAccess
	{
		public Attachment Attachment { get; private set; }

		public AttachmentValueAccess(Attachment attachment)
		{
			Attachment=attachment;
		}

		public string ContentType 
		{
			get  
			{ 
				// A MediaType that already contains "/" is used unchanged. Otherwise the Format is
				// appended: PDFAttachment gives "application" + "/" + "pdf" = "application/pdf".
				return Attachment.MediaType.Contains("/") ? Attachment.MediaType : Attachment.MediaType+"/"+Attachment.Format ; 
			}
		}
		
		public string ContentDescription 
		{
			get
			{
				return Attachment.Description;
			}
		}
	}
}
