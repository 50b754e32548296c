using System;
using com.telvenor.KVConnectClient.Messages.LDT3;
using MimeKit;

namespace com.telvenor.KVConnectClient.Mime.MimeKit.Messages
{
	public class LaborBefundLieferungMessageCreator : MimeKitMessageCreator<LaborBefundLieferung>
	{
		/// <summary>
		/// MIME-Message aus der eigentlichen Nachricht erzeugen
		/// </summary>
		public override byte[] CreateMimeMessage(LaborBefundLieferung message)
		{
			//MIME Message holen
			var msg = GetMimeMessage(message);

			//multipart: hier können alle Anhänge an der Nachricht abliegen
			var mp = MimeKitHelper.GetParts(msg);

			// CreateMessage reads the text back through the same GetOrCreatePart call, so the
			// arguments here and there should stay alike.
			var tp = MimeKitHelper.GetOrCreatePart<TextPart>(msg, "", new TextPart(global::MimeKit.Text.TextFormat.Plain) { ContentTransferEncoding = ContentEncoding.EightBit });
			tp.ContentType.Charset = "UTF-8";
			tp.Text = message.Text;

			// Both attachments are optional. A null report adds no part, and CreateMessage then
			// leaves that property null.
			if (message.BefundLDT != null)
			{
				//Anhang: Laborbefund
				var attBefundLDT = MimeKitHelper.CreateAttachmentPart(message.BefundLDT);
				mp.Add(attBefundLDT);
			}

			if (message.BefundPDF != null)
			{
				//Anhang: Laborbefund
				var attBefundPDF = MimeKitHelper.CreateAttachmentPart(message.BefundPDF);
				mp.Add(attBefundPDF);
			}

			return msg.ToByteArray();
		}

		/// <summary>
		/// eigentliche Nachricht aus der MIME-Message erstellen
		/// </summary>
		public override LaborBefundLieferung CreateMessage(byte[] mimeMessage)
		{
			//MIME Message holen
			var msg = GetMimeMessage(mimeMessage);

			LaborBefundLieferung message = new LaborBefundLieferung();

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
				if (ent is TextPart && !ent.IsAttachment)
				{
					//bereits verarbeitet
				}
				else if (ent is MimePart)
				{
					// Attachments are told apart only by Content-Description. A part with any
					// other description is skipped silently, and if two parts share a description,
					// the later one wins.
					string descriptor = MimeKitHelper.GetHeaderValue((MimePart)ent, "Content-Description");

					//Laborbefund strukturiert
					if ("LDT-Labor-Befund".Equals(descriptor))
					{
						message.BefundLDT = MimeKitHelper.GetFileAttatchmentFromPart<BefundLDT>((MimePart)ent);
					}
					//Laborbefund plain
					else if ("PDF-Labor-Befund".Equals(descriptor))
					{
						message.BefundPDF = MimeKitHelper.GetFileAttatchmentFromPart<BefundPDF>((MimePart)ent);
					}

				}
			}

			return message;
		}

	}
}
