/*
 * Converts SoldaVia deliveries between the message object and MIME bytes. Building starts from the
 * base MIME message, fills a UTF-8 plain text part inside the multipart body and appends one
 * attachment per Muster entry. Parsing reverses this: it reads the text part and turns each
 * non-text part into a Muster06, Muster10 or Muster10A by its Content-Description header.
 */
using System;
using com.telvenor.KVConnectClient.Validate;
using MimeKit;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Messages.SoldaVia;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	public class SoldaViaLieferungMessageCreator : MimeKitMessageCreator<SoldaViaLieferung>
	{
		/// <summary>
		/// MIME-Message aus der eigentlichen Nachricht erzeugen
		/// </summary>
		public override byte[] CreateMimeMessage(SoldaViaLieferung message)
		{
			//MIME Message holen
			var msg = GetMimeMessage(message);

			//multipart: hier können alle Anhänge an der Nachricht abliegen
			var mp = MimeKitHelper.GetParts(msg);	

			var tp = MimeKitHelper.GetOrCreatePart<TextPart>(msg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
			tp.ContentType.Charset = "UTF-8";
			// A null text becomes an empty string, so the text part always gets a body.
			tp.Text = message.Text ?? string.Empty;

			// Without a Muster list the message carries only the text part.
			if (message.Muster != null)
			{
				//Anhang: Muster
				foreach (var anh in message.Muster)
				{
					var attBefund = MimeKitHelper.CreateAttachmentPart(anh);
					mp.Add(attBefund);
				}
			}

			return msg.ToByteArray();
		}

		/// <summary>
		/// UpdateMessageBase fills the common fields before the text and attachments are read.
		/// </summary>
		public override SoldaViaLieferung CreateMessage(byte[] mimeMessage)
		{
			//MIME Message holen
			var msg = GetMimeMessage(mimeMessage);

			SoldaViaLieferung message = new SoldaViaLieferung();

			//MessageBase aktualisieren
			UpdateMessageBase(msg, message);

			//Text laden
			var tp = MimeKitHelper.GetOrCreatePart<TextPart>(msg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
			message.Text = tp.Text;

			//Parts holen
			Multipart parts = MimeKitHelper.GetParts(msg);

			//Anhänge durchgehen
			foreach (MimeEntity ent in parts)
			{
				//Text
				if (ent is TextPart)
				{
					//bereits verarbeitet
				}
				else if (ent is MimePart)
				{
					// Reached only for non-text parts; every TextPart, even one marked as an
					// attachment, was skipped above.
					string descriptor = MimeKitHelper.GetHeaderValue((MimePart)ent, "Content-Description");

					//Muster 06
					if ("Muster06".Equals(descriptor))
					{
						// Parts are appended in body order, and parts with any other description
						// are ignored.
						message.Muster.Add(MimeKitHelper.GetFileAttatchmentFromPart<Muster06>((MimePart)ent));
					}
					//Muster 10
					else if ("Muster10".Equals(descriptor))
					{
						message.Muster.Add(MimeKitHelper.GetFileAttatchmentFromPart<Muster10>((MimePart)ent));
					}
					//Muster 10A
					else if ("Muster10A".Equals(descriptor))
					{
						message.Muster.Add(MimeKitHelper.GetFileAttatchmentFromPart<Muster10A>((MimePart)ent));
					}
				}
			}

			return message;
		}
	}
}
