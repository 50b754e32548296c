/*
 * Wraps a MimeKit entity behind IAttachmentValueAccess so validators can read an attachment's MIME
 * type and Content-Description without MimeKit types.
 */
using com.telvenor.KVConnectClient.Messages.Attachments;
using MimeKit;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	public class MimeEntityAttachmentValueAccess : IAttachmentValueAccess
	{
		public MimeEntity MimeEntity { get; private set; }

		public MimeEntityAttachmentValueAccess(MimeEntity mimeEntity)
		{
			this.MimeEntity = mimeEntity;
		}

		public string ContentType
		{
			get
			{
				// MimeType holds only type/subtype, without parameters such as charset.
				return MimeEntity.ContentType.MimeType.ToString();
			}
		}

		public string ContentDescription
		{
			get
			{
				return MimeKitHelper.GetHeaderValue(MimeEntity.Headers, "Content-Description");
			}
		}
	}
}
