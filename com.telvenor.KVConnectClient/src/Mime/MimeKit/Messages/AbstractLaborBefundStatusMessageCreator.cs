using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.LDT3;
using MimeKit;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	public abstract class AbstractLaborBefundStatusMessageCreator<T> : MimeKitMessageCreator<T> where T : AbstractLaborBefundStatus
	{
		/// <summary>
		/// MIME-Message aus der eigentlichen Nachricht erzeugen
		/// </summary>
		public override byte[] CreateMimeMessage(T message)
		{
			//MIME Message holen
			var msg = GetMimeMessage(message);

			//wenn die erste Nachricht, dann steht die TID hier
			if (!string.IsNullOrEmpty(message.OriginalMessageId))
			{
				msg.Headers.Add("In-Reply-To", message.OriginalMessageId);
			}

			var tp = MimeKitHelper.GetOrCreatePart<TextPart>(msg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.SevenBit });
			tp.ContentType.Charset = "UTF-8";
			tp.Text = message.Text;
			msg.Body = tp;

			//OriginalMessageId
			if (!string.IsNullOrEmpty(message.OriginalMessageId))
			{
				msg.Headers.Add("Original-Message-ID", message.OriginalMessageId);
			}

			return msg.ToByteArray();

		}

		/// <summary>
		/// eigentliche Nachricht aus der MIME-Message erstellen
		/// </summary>
		public override T CreateMessage(byte[] mimeMessage)
		{
			//MIME Message holen
			var msg = GetMimeMessage(mimeMessage);

			T message = CreateNewBaseMessage();

			//MessageBase aktualisieren
			UpdateMessageBase(msg, message);

			//Text laden
			var tp = msg.Body as TextPart;
			if (tp == null)
			{
				throw new KVConnectException("Kein Text-Teil gefunden");
			}
			message.Text = tp.Text;

			//Original Message-ID
			if (string.IsNullOrEmpty(message.OriginalMessageId))
			{
				message.OriginalMessageId = MimeKitHelper.GetHeaderValue(msg.Headers, "Original-Message-ID");
			}
			return message;
		}
		public abstract T CreateNewBaseMessage();
	}
}
