/*
 * Implements the client's MIME handling with MimeKit: it registers each message type with two
 * identifying strings, a creator and a validator, and offers S/MIME signing, verification,
 * encryption and decryption, plus header inspection and text replacement. Each byte[] entry point
 * parses the bytes with MimeMessage.Load, delegates to a MimeMessage overload and serializes the
 * result again. The SecureMimeContext set up in the constructor is shared by every cryptographic
 * step, so its certificates and key decide what can be signed and decrypted. Validate picks the
 * validator through the registered pair of X-KVC-Dienstkennung header and subject.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509;
using System;
using System.IO;
using System.Linq;
using MimeKit;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Validate;
using System.Net.Mail;
using MimeKit.Cryptography;
using Telvenor.Core.Logging;
using com.telvenor.KVConnectClient.Messages.RAW;
using com.telvenor.KVConnectClient.Messages.ENachricht;
using com.telvenor.KVConnectClient.Messages.SoldaVia;
using com.telvenor.KVConnectClient.Mime.MimeKit.Messages;
using com.telvenor.KVConnectClient.Messages.LDT3;

namespace com.telvenor.KVConnectClient.Mime.MimeKit
{
	public class MimeKitFactory : KVCMimeFactory
	{
		private Telvenor.Core.Logging.ILogger Logger = LoggingFactory.GetLogger(typeof(MimeKitFactory));

		/// <summary>
		/// Shared by Sign, Unsign, Encrypt and Decrypt; only the constructors assign it.
		/// </summary>
		public SecureMimeContext SecureContext { get; private set; }

		/// <summary>
		/// Both constructors call init, so the type registrations exist whichever way the factory
		/// is built.
		/// </summary>
		public MimeKitFactory()
		{
			this.SecureContext = new MimeSecureContext();
			init();
		}

		public MimeKitFactory(X509Certificate certificate, AsymmetricKeyParameter privateKey)
		{
			this.SecureContext = new MimeSecureContext(certificate, privateKey);
			// Import adds the certificate to the context's certificate store, in addition to
			// handing it to the MimeSecureContext constructor.
			this.SecureContext.Import(certificate);
			init();
		}

		// creator und validator initialisieren
		public void init()
		{
			// RAWMessage is registered with null identifying strings, only a creator and a
			// validator.
			this.RegisterMessageTyp(typeof(RAWMessage), null, null, new RAWMessageMessageCreator(), new RAWMessageValidator());

			this.RegisterMessageTyp(typeof(ENachrichtLieferung), "eNachricht;Lieferung;V2.0", "eNachricht", new ENachrichtLieferungMessageCreator(), new ENachrichtLieferungValidator());
			// Receipts use the generic MDNMessageCreator, specialised only by its type parameter.
			this.RegisterMessageTyp(typeof(ENachrichtEingangsbestaetigung), "eNachricht;Eingangsbestaetigung;V2.0", "eNachricht-Eingangsbestaetigung", new MDNMessageCreator<ENachrichtEingangsbestaetigung>(), new ENachrichtEingangsbestaetigungValidator());

			this.RegisterMessageTyp(typeof(SoldaViaLieferung), "SoldaVia;Lieferung;V1.0", "SoldaVia", new SoldaViaLieferungMessageCreator(), new SoldaViaLieferungValidator());
			this.RegisterMessageTyp(typeof(SoldaViaEingangsbestaetigung), "SoldaVia;Eingangsbestaetigung;V1.0", "SoldaVia-Eingangsbestaetigung", new MDNMessageCreator<SoldaViaEingangsbestaetigung>(), new SoldaViaEingangsbestaetigungValidator());

			this.RegisterMessageTyp(typeof(LaborBefundTrigger), "LDT-Befund;Trigger;V1.0", "LDT-Laborbefund-Befundabruf", new LaborBefundTriggerMessageCreator(), new LaborBefundTriggerValidator());
			// The three status types share the same first string and differ only in the second, so
			// the pair, not either string alone, must be unique per type.
			this.RegisterMessageTyp(typeof(LaborBefundStatus1), "LDT-Befund;Status;V1.0", "LDT-Laborbefund-Status-nicht-unterstuetzt", new LaborBefundStatus1MessageCreator(), new LaborBefundStatus1Validator());
			this.RegisterMessageTyp(typeof(LaborBefundStatus2), "LDT-Befund;Status;V1.0", "LDT-Laborbefund-Status-keine-Sendung-vorhanden", new LaborBefundStatus2MessageCreator(), new LaborBefundStatus2Validator());
			this.RegisterMessageTyp(typeof(LaborBefundStatus3), "LDT-Befund;Status;V1.0", "LDT-Laborbefund-Status-Sendung-in-Arbeit", new LaborBefundStatus3MessageCreator(), new LaborBefundStatus3Validator());
			this.RegisterMessageTyp(typeof(LaborBefundLieferung), "LDT-Befund;Lieferung;V1.0", "LDT-Laborbefund", new LaborBefundLieferungMessageCreator(), new LaborBefundLieferungValidator());
			this.RegisterMessageTyp(typeof(LaborBefundEingangsbestaetigung), "LDT-Befund;Eingangsbestaetigung;V1.0", "LDT-Laborbefund-Eingangsbestaetigung", new MDNMessageCreator<LaborBefundEingangsbestaetigung>(), new LaborBefundEingangsbestaetigungValidator());
		}

		/// <summary>
		///  holt die Meta-Informationen aus der MIME-Message
		/// </summary>
		public override MessageMetaInfo GetMessageMetaInfo(byte[] mimeMessage)
		{
			Logger.Debug("GetMessageMetaInfo load");
			MimeMessage mm = null;
			using (var ms = new MemoryStream(mimeMessage))
			{
				mm = MimeMessage.Load(ms);
			}
			Logger.Debug("GetMessageMetaInfo new MessageMetaData");
			var mmd = new MessageMetaInfo()
			{
				MessageId = mm.MessageId,
				Subject = mm.Subject
			};
			// Only display names are joined and addresses are dropped; Distinct collapses repeats,
			// so two mailboxes both named Lab give just "Lab".
			mmd.From = string.Join(", ", mm.From.Mailboxes.Select(x => x.Name).Distinct());
			mmd.To = string.Join(", ", mm.To.Mailboxes.Select(x => x.Name).Distinct());

			// Date is a DateTimeOffset, so zzz appends its offset, as in "+01:00".
			mmd.Date = mm.Date.ToString("yyyy-MM-dd HH:mm:ss zzz");

			mmd.KVCDienstkennung = MimeKitHelper.GetHeaderValue(mm, "X-KVC-Dienstkennung");
			mmd.KVCSenderSystem = MimeKitHelper.GetHeaderValue(mm, "X-KVC-Sendersystem");
			Logger.Debug("GetMessageMetaInfo return");
			return mmd;
		}

		/// <summary>
		/// Runs the replacer over every top-level header, every header of each body part and the
		/// text of inline text parts, then re-serializes the message.
		/// </summary>
		public override byte[] DoStringReplace(byte[] mimeMessage, KVCStringReplacer replacer)
		{
			//Load message
			MimeMessage msg = MimeMessage.Load(new MemoryStream(mimeMessage));
			//replace in headers
			foreach (var header in msg.Headers)
			{
				string current = header.Value;
				string rep = replacer.Replace(current);
				// A null or empty replacement keeps the original value, so a header is never
				// blanked here.
				if (!string.IsNullOrEmpty(rep) && !rep.Equals(current))
				{
					header.Value = rep;
				}
			}
			//replace in body (textparts only)
			if (msg.BodyParts != null)
			{
				foreach (var part in msg.BodyParts)
				{
					foreach (var partheader in part.Headers)
					{
						string current = partheader.Value;
						string rep = replacer.Replace(current);
						if (!string.IsNullOrEmpty(rep) && !rep.Equals(current))
						{
							partheader.Value = rep;
						}
					}
					// Text parts marked as attachments keep their content; only inline text bodies
					// are rewritten.
					if (part is TextPart && !part.IsAttachment)
					{
						var tpart = (TextPart)part;
						tpart.Text = replacer.Replace(tpart.Text);
					}
				}
			}
			//Save
			return msg.ToByteArray();
		}

		public override ValidateResult Validate(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				return this.Validate(msg);
			}
		}

		/// <summary>
		/// Lookup is an exact match on the pair of header and subject; a missing header or subject
		/// counts as an empty string.
		/// </summary>
		public ValidateResult Validate(MimeMessage mimeMessage)
		{
			string subject = mimeMessage.Subject ?? "";
			string dienstkennung = MimeKitHelper.GetHeaderValue(mimeMessage, "X-KVC-Dienstkennung") ?? "";

			Type type = null;

			//specific type check
			var t = new Tuple<string, string>(dienstkennung, subject);
			if (MappingDienstkennungSubjectType.ContainsKey(t))
			{
				type = MappingDienstkennungSubjectType[t];
			}
			if (type == null)
			{
				// An unknown pair throws rather than returning a failed ValidateResult.
				throw new NotImplementedException("Type für Dienstkennung: '" + dienstkennung + "' und Betreff '" + subject + "' nicht registiert!");
			}

			//check validator
			MessageValidator val = null;
			// A type can be mapped and still lack a validator, which also throws.
			if (MappingTypeMessageValidator.ContainsKey(type))
			{
				val = MappingTypeMessageValidator[type];
			}

			if (val == null)
			{
				throw new NotImplementedException("Validator für Type " + type.Name + " nicht registiert!");
			}

			//validate
			var mva = new Messages.MimeMessageValueAccess(mimeMessage);
			// The validator sees the message only through MimeMessageValueAccess.
			return val.Validate(mva);
		}

		public override byte[] Sign(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				msg = this.Sign(msg);
				return msg.ToByteArray();
			}
		}

		/// <summary>
		/// Signs in place with SHA-256; MimeMessage.Sign replaces the body with a signed form of
		/// the old body and the same instance is returned.
		/// </summary>
		public MimeMessage Sign(MimeMessage mimeMessage)
		{
			var ctx = this.SecureContext;
			{
				/* sign the original message */
				mimeMessage.Sign(ctx, DigestAlgorithm.Sha256);

				// Added as a top-level header after signing, so it lies outside the signed body
				// content.
				mimeMessage.Headers.Add("Content-Description", "S/MIME Cryptographic Signature");
			}

			return mimeMessage;
		}

		public override bool IsSigned(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				return IsSigned(msg);
			}
		}

		public bool IsSigned(MimeMessage mimeMessage)
		{
			// Two forms count as signed: a body whose content type contains multipart/signed, or
			// an application/pkcs7-mime body holding SignedData.
			if (IsMimeType(mimeMessage, "multipart/signed"))
				return true;
			else
			if (((mimeMessage.Body as ApplicationPkcs7Mime)?.SecureMimeType == SecureMimeType.SignedData))
				return true;

			return false;
		}

		public override byte[] Unsign(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				msg = this.Unsign(msg);
				return msg.ToByteArray();
			}
		}

		/// <summary>
		/// Removes a signature by replacing the body with the signed content; a message IsSigned
		/// rejects comes back unchanged. For pkcs7 and MultipartSigned bodies, a failed or missing
		/// signature throws.
		/// </summary>
		public MimeMessage Unsign(MimeMessage mimeMessage)
		{
			MimeEntity unsigned = null;

			var ctx = this.SecureContext;
			{
				if (IsSigned(mimeMessage))
				{
					// Get the application/pkcs7-mime part of the message
					var part = mimeMessage.Body as ApplicationPkcs7Mime;

					MultipartSigned signed = null;

					// Without a pkcs7 body the signed form is multipart. For a Multipart that is
					// not MultipartSigned, the loop keeps overwriting, so the last multipart/mixed
					// child becomes the new body.
					if (part == null)
					{
						Logger.Debug("msg.Body Type:" + mimeMessage.Body.GetType().Name);
						if (mimeMessage.Body is MultipartSigned)
						{
							signed = (MultipartSigned)mimeMessage.Body;
						}
						else
						if (mimeMessage.Body is Multipart)
						{
							var parts = (Multipart)mimeMessage.Body;
							foreach (var ent in parts)
							{
								if (ent is Multipart && ent.ContentType.IsMimeType("multipart", "mixed"))
								{
									unsigned = (Multipart)ent;
								}
							}
						}
					}

					if (part != null && part.SecureMimeType == SecureMimeType.SignedData)
					{
						// Verify the digital signatures and get the original, unsigned content
						MimeEntity ct;
						var signatures = part.Verify(ctx, out ct);
						// Starts false when there are no signatures, so an empty signer list
						// fails; then every signer must verify, and a
						// DigitalSignatureVerifyException counts as a failure instead of
						// propagating.
						bool isSignatureValid = signatures.Count > 0;
						foreach (var signature in signatures)
						{
							try
							{
								isSignatureValid = isSignatureValid && signature.Verify();
							}
							catch (DigitalSignatureVerifyException ex)
							{
								Logger.Debug("Fehler bei Unsign:" + ex.ToString());
								isSignatureValid = false;
							}
						}
						// ct is the content Verify extracted; both valid signatures and content
						// are needed.
						if (isSignatureValid && ct != null)
						{
							unsigned = ct;
						}
						else
						{
							throw new Exception("Fehler bei Signaturprüfung!");
						}
					}

					if (signed != null)
					{
						//verify signatures, then fetch inner, unsigned part
						var signatures = signed.Verify(ctx);
						bool isSignatureValid = signatures.Count > 0;
						foreach (var signature in signatures)
						{
							try
							{
								isSignatureValid = isSignatureValid && signature.Verify();
							}
							catch (DigitalSignatureVerifyException ex)
							{
								Logger.Debug("Fehler bei Unsign:" + ex.ToString());
								isSignatureValid = false;
							}
						}
						// The first child that is not the pkcs7-signature part is taken as the
						// signed content; later children are ignored.
						MimeEntity ct = null;
						foreach (var ent in (Multipart)signed)
						{
							if (ct == null && !ent.ContentType.MediaSubtype.Equals("pkcs7-signature"))
							{
								ct = ent;
							}
						}
						if (isSignatureValid && ct != null)
						{
							unsigned = ct;
						}
						else
						{
							throw new Exception("Fehler bei Signaturprüfung!");
						}
					}

					if (unsigned != null)
					{
						// Only the body is replaced; the top-level headers stay as they were.
						mimeMessage.Body = unsigned;
					}
				}
			}

			return mimeMessage;
		}

		public override byte[] Encrypt(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				msg = this.Encrypt(msg);
				return msg.ToByteArray();
			}
		}

		public MimeMessage Encrypt(MimeMessage mimeMessage)
		{
			var ctx = this.SecureContext;
			{
				// Encrypts the whole body for the To mailboxes only, so the context must find a
				// certificate for each of them; Cc and Bcc addresses are not used.
				mimeMessage.Body = ApplicationPkcs7Mime.Encrypt(ctx, mimeMessage.To.Mailboxes, mimeMessage.Body);

				// Added after encryption as a top-level header, outside the encrypted content.
				mimeMessage.Headers.Add("Content-Description", "S/MIME Encrypted Message");
			}

			return mimeMessage;
		}

		public override bool IsEncrypted(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				return IsEncrypted(msg);
			}
		}

		public bool IsEncrypted(MimeMessage mimeMessage)
		{
			// Mirrors IsSigned: a multipart/encrypted content type or a pkcs7 body holding
			// EnvelopedData counts as encrypted.
			if (IsMimeType(mimeMessage, "multipart/encrypted"))
				return true;
			else if (((mimeMessage.Body as ApplicationPkcs7Mime)?.SecureMimeType == SecureMimeType.EnvelopedData))
				return true;

			return false;
		}

		public override byte[] Decrypt(byte[] mimeMessage)
		{
			using (MemoryStream ms = new global::System.IO.MemoryStream(mimeMessage))
			{
				var msg = MimeMessage.Load(ms);
				msg = this.Decrypt(msg);
				return msg.ToByteArray();
			}
		}

		public MimeMessage Decrypt(MimeMessage mimeMessage)
		{
			var ctx = this.SecureContext;
			{
				// Find the encrypted entity.
				var encrypted = mimeMessage.Body as ApplicationPkcs7Mime;
				// Only a pkcs7 EnvelopedData body is decrypted; any other body is returned
				// unchanged.
				if (encrypted != null && encrypted.SecureMimeType == SecureMimeType.EnvelopedData)
				{
					// Extract and decrypt the encrypted entity.
					mimeMessage.Body = encrypted.Decrypt(ctx);
				}
			}

			return mimeMessage;
		}

		/// <summary>
		/// A case-insensitive substring test on the full Content-Type text including parameters, so
		/// "Multipart/Signed; protocol=..." matches "multipart/signed"; for a null message the
		/// result is null, and null &gt; -1 is false.
		/// </summary>
		bool IsMimeType(MimeMessage msg, string contentType) => msg?.Body.ContentType.ToString().ToLower().IndexOf(contentType.ToLower()) > -1;
	}
}
