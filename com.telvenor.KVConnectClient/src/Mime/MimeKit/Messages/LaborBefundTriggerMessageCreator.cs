using com.telvenor.KVConnectClient.Messages.LDT3;
using MimeKit;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	/// <summary>
	/// Creator für LaborBefundTrigger
	/// </summary>
	public class LaborBefundTriggerMessageCreator : MimeKitMessageCreator<LaborBefundTrigger>
	{
		/// <summary>
		/// MIME-Message aus der eigentlichen Nachricht erzeugen
		/// </summary>
		public override byte[] CreateMimeMessage(LaborBefundTrigger message)
		{
			//MIME Message holen
			var msg = GetMimeMessage(message);

			var tp = MimeKitHelper.GetOrCreatePart<TextPart>(msg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.SevenBit });
			tp.ContentType.Charset = "UTF-8";
			tp.Text = message.Text;
			// The text part becomes the whole body, replacing any multipart. CreateMessage relies
			// on this and fails unless the body is a single TextPart.
			msg.Body = tp;

			return msg.ToByteArray();
		}

		/// <summary>
		/// eigentliche Nachricht aus der MIME-Message erstellen
		/// </summary>
		public override LaborBefundTrigger CreateMessage(byte[] mimeMessage)
		{
			//MIME Message holen
			var msg = GetMimeMessage(mimeMessage);

			LaborBefundTrigger message = new LaborBefundTrigger();

			//MessageBase aktualisieren
			UpdateMessageBase(msg, message);

			// A body that is a multipart or any other entity is rejected with KVConnectException
			// instead of being searched for text.
			var tp = msg.Body as TextPart;
			if (tp == null)
			{
				throw new KVConnectException("kein Text-Teil gefunden");
			}
			message.Text = tp.Text;

			return message;
		}
	}
}
