/*
 * Implements the version-independent half of a KV-Connect REST provider and leaves each server
 * call to abstract methods that a version-specific subclass supplies. ConnectAsync must run first:
 * it stores basic credentials, fetches AccountInfo and, given a PKCS#12 keystore, builds
 * MimeFactory from its certificate and private key. The message methods then share that state.
 * Sending builds, validates, signs and encrypts a MIME message before handing its bytes to the
 * abstract send, and reading undoes encryption, then signing. Methods that read AccountInfo.UId or
 * MimeFactory need that connected state in place.
 */
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Org.BouncyCastle.Crypto;
using com.telvenor.KVConnectClient.LDAP;
using com.telvenor.KVConnectClient.Mime;
using Telvenor.Core.Logging;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Pkcs;
using com.telvenor.KVConnectClient.Mime.MimeKit;
using MimeKit;
using com.telvenor.KVConnectClient.Validate;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.System;
using com.telvenor.KVConnectClient.Csr;
using X509Certificates = System.Security.Cryptography.X509Certificates;

namespace com.telvenor.KVConnectClient.Provider.Rest
{
	public abstract class KVCAbstractRestProvider : IKVConnectProvider
	{
		private Telvenor.Core.Logging.ILogger Logger = Telvenor.Core.Logging.LoggingFactory.GetLogger(typeof(KVCAbstractRestProvider));

		public IKVConnectSystem KVCSystem { get; set; }

		public AccountInfo AccountInfo { get; private set; }

		/// <summary>
		/// Replaced by ConnectAsync and ChangePasswordAsync; protected so subclasses can read the
		/// current credentials.
		/// </summary>
		protected IAuthenticator Authorization { get; private set; }

		protected X509Certificate Certificate { get; private set; }

		protected AsymmetricKeyParameter PrivateKey { get; private set; }

		/// <summary>
		/// Built by ConnectAsync only when the keystore yields a private-key alias; the public
		/// setter also lets it be supplied from outside.
		/// </summary>
		public MimeKitFactory MimeFactory { get; set; }



		/// <summary>
		/// Credentials are stored before LoginAsync is awaited, and a required password change
		/// aborts with KVConnectException before the keystore is touched. A blank keystore path
		/// skips key setup and leaves Certificate, PrivateKey and MimeFactory as they were.
		/// </summary>
		public async Task<AccountInfo> ConnectAsync(string username, string password, string mailkeystoreFile, string pin, CancellationToken cancellationToken)
		{
			Logger.Debug("Connect with " + username);
			Authorization = new HttpBasicAuthenticator(username, password);
			Logger.Debug("Login in KVC System " + KVCSystem.Name + " als " + username);
			AccountInfo = await LoginAsync(username, cancellationToken).ConfigureAwait(false);
			if (AccountInfo.PasswordChangeNeeded)
			{
				throw new KVConnectException("Passwort für " + username + " muss geändert werden!");
			}

			if (!String.IsNullOrWhiteSpace(mailkeystoreFile))
			{
				Logger.Debug("KeyStore und Zertifikat laden");

				string alias=null;
				try
				{
					Logger.Debug("KeyStore laden");
					Pkcs12Store keystore = null;
					// The lock is static, so keystore loads from every provider instance run one
					// after another, and the one-second retry pauses happen while it is held.
					lock(lockObject)
					{
						int tryCount = 0;
						// Up to three attempts with a one-second pause between them. After the
						// third failure the exception is rethrown.
						while(keystore == null && tryCount < 3)
						{
							try
							{
								using (FileStream fileStream = new FileStream(mailkeystoreFile, FileMode.Open))
								{
									// A missing file or a null pin fails here too, and those
									// failures go through the same retries as a wrong pin.
									keystore = Base.CryptoUtil.LoadPkcs12Store(fileStream, pin.ToCharArray());
								}
							}
							catch (Exception ex)
							{
								Logger.Error("Fehler laden des Keystores: " + ex.ToString());
								if(tryCount<2)
								{
									Thread.Sleep(1000);
								}
								else
								{
									throw;
								}
							}
							tryCount++;
						}
					}

					Logger.Debug("Alias ermitteln");
					if (keystore != null)
					{
						// Takes the first alias, in the store's enumeration order, that is a key
						// entry with a private key. If none qualifies, alias stays null and no
						// certificate, key or factory is set, with no error raised.
						foreach (string al in keystore.Aliases)
						{
							Logger.Debug("alias:" + al);
							if (keystore.IsKeyEntry(al) && keystore.GetKey(al).Key.IsPrivate)
							{
								alias = al;
								break;
							}
						}
						Logger.Debug("sel alias:" + alias);

						if (!String.IsNullOrEmpty(alias))
						{
							Org.BouncyCastle.Pkcs.X509CertificateEntry cert = keystore.GetCertificate(alias);
							Org.BouncyCastle.Pkcs.AsymmetricKeyEntry key = keystore.GetKey(alias);
							Certificate = cert.Certificate;
							PrivateKey = key.Key;
						}
					}
				}
				catch (Exception e)
				{
					// Any failure above, including the rethrown third load error, becomes a
					// KVConnectProviderException that carries only the exception text, not the
					// exception itself.
					throw new KVConnectProviderException("Fehler beim Laden der Sicherheitsschluessel: " + e.ToString());
				}

				// These checks apply only once an alias was chosen, so MimeFactory is never built
				// from a null certificate or key.
				if (alias != null)
				{
					if (Certificate == null)
					{
						throw new KVConnectProviderException("Zertifikat konnte nicht geladen werden!");
					}

					if (PrivateKey == null)
					{
						throw new KVConnectProviderException("Private-Key konnte nicht geladen werden!");
					}

					MimeFactory = new MimeKitFactory(Certificate, PrivateKey);
				}
			}

			Logger.Debug("Connect erfolgreich uid=" + AccountInfo.UId);
			return AccountInfo;
		}

		/// <summary>
		/// Clears only AccountInfo; credentials, key material and MimeFactory stay, and the
		/// uid-based overloads need another ConnectAsync before use.
		/// </summary>
		public void Disconnect()
		{
			AccountInfo = null;
		}

		
		/// <summary>
		/// Static, so one lock is shared by every provider instance in the process.
		/// </summary>
		private static object lockObject = new object();


		/// <summary>
		/// Server operations supplied by the version-specific subclass; the public overloads below
		/// add message-id formatting, MIME processing and the connected account's uid.
		/// </summary>
		public abstract Task<string> GetServerVersionAsync(CancellationToken cancellationToken);
		public abstract Task<AccountInfo> LoginAsync(string username, CancellationToken cancellationToken);
		public abstract Task<AccountInfo> GetAccountInfoAsync(string searchString,CancellationToken cancellationToken);
		public abstract Task<byte[]> GetCertificateAsync(string uid,CancellationToken cancellationToken);
		public abstract Task SendMessageAsync(byte[] bytes,CancellationToken cancellationToken);
		public abstract Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(string uid,int from, int to,CancellationToken cancellationToken);
		public abstract Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(string uid, int from, int to, CancellationToken cancellationToken);
		public abstract Task<byte[]> GetMessageAsync(string uid, string messageId, CancellationToken cancellationToken);
		public abstract Task DeleteMessageAsync(string uid, string messageId, CancellationToken cancellationToken);
		public abstract List<AccountInfo> SearchUser(AccountSearchOption searchOption, string searchString);
		public abstract Task<string> SendCSRAsync(byte[] csr, CancellationToken cancellationToken);
		public abstract Task<CsrStatusInfo> GetCsrStatusInfoAsync(string csrId, CancellationToken cancellationToken);
		public abstract Task ChangePasswordAsync(string accountId, string passwordNew, CancellationToken cancellationToken);

		/// <summary>
		/// Returns null when no keystore produced a factory and none was set from outside.
		/// </summary>
		public KVCMimeFactory GetMimeFactory()
		{
			return MimeFactory;
		}

		/// <summary>
		/// Fetches raw bytes through the uid overload and parses them as an X.509 certificate. Any
		/// failure, such as a null account or unparsable bytes, is logged and rethrown as
		/// KVConnectProviderException with only the exception text.
		/// </summary>
		public async Task<X509Certificates.X509Certificate> GetCertificateAsync(AccountInfo account, CancellationToken cancellationToken)
		{
			try
			{
				byte[] certBytes = await GetCertificateAsync(account.UId,cancellationToken).ConfigureAwait(false);
				Logger.Debug("Zertifikat Bytes:" + certBytes.Length);

				X509Certificates.X509Certificate cert = new X509Certificates.X509Certificate(certBytes);
				return cert;
			}
			catch (Exception e)
			{
				Logger.Error("Fehler bei Zertifikatsumfwandlung: " + e.ToString());
				throw new KVConnectProviderException(e.ToString());
			}
		}


		/// <summary>
		/// Mutates the passed message: MessageId, SendDate and Raw are set before transmission, so
		/// they keep these values even if a later step throws. The steps run build, replace,
		/// validate, sign, encrypt, send, and the reading path reverses them.
		/// </summary>
		public async Task<Messages.Message> SendMessageAsync(Messages.Message message, bool generateNewMessageId, CancellationToken cancellationToken)
		{
			try
			{
				string messageId = message.MessageId;
				// A new id is made when requested or when the current one is blank, for example
				// "<guid>@pc01". A failed or blank host lookup gives "<guid>@localhost".
				if (generateNewMessageId|| String.IsNullOrWhiteSpace(messageId))
				{
					Guid gid = Guid.NewGuid();
					string rechnerName = "";
					try
					{
						rechnerName = Dns.GetHostName();
					}
					catch (Exception e)
					{
						Logger.Debug("Hostname:" + e.ToString());

					}
					if (String.IsNullOrWhiteSpace(rechnerName))
					{
						rechnerName = "localhost";
					}
					messageId = gid.ToString() + "@" + rechnerName;
					Logger.Debug("Message ID setzen: " + messageId);
					
				}
				message.MessageId = messageId;

				Logger.Debug("Zeit setzen");
				// Local time, not UTC.
				message.SendDate = DateTime.Now;

				Logger.Debug("Message ertellen");
				var msgBytes = MimeFactory.CreateMimeMessage(message);

				Logger.Debug("String Ersetzungen");
				msgBytes = MimeFactory.DoStringReplace(msgBytes, new KVCStringReplacer(message));

				// Raw keeps the replaced bytes before signing and encryption, not the bytes
				// actually transmitted.
				message.Raw = msgBytes;

				MimeMessage mimeMessage = MimeKitHelper.CreateMessage(msgBytes);

				Logger.Debug("Message validieren");
				// Validation runs before signing, so an invalid message is never signed. The outer
				// catch turns the KVConnectValidateException into a KVConnectProviderException, so
				// callers only see its text.
				var res = MimeFactory.Validate(mimeMessage);
				if (res.HasError)
				{
					throw new KVConnectValidateException(res.Messages?.ToArray() ?? new string[] { });
				}

				Logger.Debug("Messaage signieren");
				mimeMessage = MimeFactory.Sign(mimeMessage);

				Logger.Debug("Mail verschluesseln");
				// The recipient is searched by the To string. If an account is found, its
				// certificate is imported into the secure context before Encrypt; if not, Encrypt
				// is still called without importing anything.
				AccountInfo ai = await GetAccountInfoAsync(message.To,cancellationToken).ConfigureAwait(false);
				if (ai != null)
				{
					X509Certificates.X509Certificate certificate = await GetCertificateAsync(ai,cancellationToken).ConfigureAwait(false);


					// Converts the .NET certificate to the BouncyCastle type that the secure
					// context imports.
					X509Certificate toCert = DotNetUtilities.FromX509Certificate(certificate);
					if (toCert != null)
					{
						Logger.Debug("verschluesseln fuer Mail Empfaenger: " + ai.MailAddress);
						MimeFactory.SecureContext.Import(toCert);
					}
					else
					{
						Logger.Debug("kein Zertifikat fuer " + ai.MailAddress + " ermittelt");
					}
				}


				mimeMessage = MimeFactory.Encrypt(mimeMessage);

				msgBytes = MimeKitHelper.ToByteArray(mimeMessage);
				Logger.Debug("Message senden");
				// Calls the abstract byte overload, which performs the actual transfer.
				await this.SendMessageAsync(msgBytes,cancellationToken).ConfigureAwait(false);
				Logger.Debug("Message gesendet");
				return message;
			}
			catch (Exception ex)
			{
				Logger.Error("Fehler beim senden der Mail: " + ex.ToString());
				throw new KVConnectProviderException(ex.ToString());
			}
		}



		/// <summary>
		/// Needs a prior ConnectAsync for AccountInfo.UId and MimeFactory. Decryption runs before
		/// unsigning, the mirror of SendMessageAsync, which signs before it encrypts.
		/// </summary>
		public async Task<Messages.Message> GetMessageAsync(string messageId, bool unsign, bool decrypt, CancellationToken cancellationToken)
		{
			if (messageId == null)
			{
				throw new ArgumentNullException(nameof(messageId));
			}


			Logger.Debug("Message format " + messageId);
			String newMessageId = messageId;
			// Normalises to angle brackets: "abc@host" becomes "<abc@host>", "<abc@host>" stays
			// unchanged, and an empty id becomes "<>".
			if(!newMessageId.StartsWith("<"))
			{
				newMessageId = "<" + newMessageId;
			}
			if(!newMessageId.EndsWith(">"))
			{
				newMessageId = newMessageId + ">";
			}

			byte[] msgBytes = await GetMessageAsync(AccountInfo.UId,newMessageId,cancellationToken).ConfigureAwait(false);

			Logger.Debug("MimeMessage erstellen");
			MimeMessage mimeMessage = MimeKitHelper.CreateMessage(msgBytes);

			// Decrypts only when asked and when the message is actually encrypted; otherwise the
			// parsed message passes through unchanged.
			if (decrypt && MimeFactory.IsEncrypted(mimeMessage))
			{
				try
				{
					Logger.Debug("MimeMessage Decrypt");
					mimeMessage = MimeFactory.Decrypt(mimeMessage);
				}
				catch (Exception e)
				{
					Logger.Debug("Decrypt Error: " + e.ToString());
					throw new KVConnectProviderException("Decrypt Error: " + e.ToString());
				}
			}

			if (unsign && MimeFactory.IsSigned(mimeMessage))
			{
				Debug.WriteLine("MimeMessage unsignieren");
				Logger.Debug("MimeMessage Certs");

				// Each sender's certificate is imported into the secure context before Unsign;
				// senders with no matching account are skipped silently.
				foreach (MailboxAddress from in mimeMessage.From.Mailboxes)
				{
					var ai = await GetAccountInfoAsync(from.Address,cancellationToken).ConfigureAwait(false);
					if (ai != null)
					{
						X509Certificates.X509Certificate certificate = await GetCertificateAsync(ai,cancellationToken).ConfigureAwait(false);

						
						
							X509Certificate fromCert = DotNetUtilities.FromX509Certificate(certificate);
							if (fromCert != null)
							{
								MimeFactory.SecureContext.Import(fromCert);
							}
						
					}
				}

				try
				{
					Logger.Debug("MimeMessage Unsign");
					mimeMessage = MimeFactory.Unsign(mimeMessage);
				}
				catch (Exception e)
				{
					Logger.Debug("unsign Error: " + e.ToString());
					throw new KVConnectProviderException("unsign Error: " + e.ToString());
				}
			}


			Logger.Debug("Typisierte Message erstellen");
			// Re-serialises the processed message so the factory can build the typed Message from
			// plain bytes.
			msgBytes = MimeKitHelper.ToByteArray(mimeMessage);
			Messages.Message newMessage = MimeFactory.CreateMessage(msgBytes);
			return newMessage;
		}

		/// <summary>
		/// Convenience overload bound to the connected account's uid.
		/// </summary>
		public Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(int from, int to, CancellationToken cancellationToken)
		{
			return GetMessageShortMetaDataListAsync(AccountInfo.UId, from, to, cancellationToken);
		}

		public Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(int from, int to, CancellationToken cancellationToken)
		{
			return GetMessageMetaDataListAsync(AccountInfo.UId, from, to, cancellationToken);
		}
	

		/// <summary>
		/// Applies the same angle-bracket normalisation as GetMessageAsync before deleting from the
		/// connected account.
		/// </summary>
		public async Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken)
		{
			if (messageId == null)
			{
				throw new ArgumentNullException(nameof(messageId));
			}
			string newMessageId = messageId;
			if (!newMessageId.StartsWith("<"))
			{
				newMessageId = "<" + newMessageId;
			}
			if (!newMessageId.EndsWith(">"))
			{
				newMessageId = newMessageId + ">";
			}

			await DeleteMessageAsync(AccountInfo.UId,newMessageId,cancellationToken).ConfigureAwait(false);
		}

		#region Account Methods

		/// <summary>
		/// Works without ConnectAsync: it sets credentials from the old password, resolves the
		/// account by user name and passes its uid to the abstract change. It overwrites
		/// Authorization and AccountInfo, so an existing session afterwards points at this account
		/// with the old password.
		/// </summary>
		public async Task ChangePasswordAsync(string userName, string passwordOld, string passwordNew, CancellationToken cancellationToken)
		{
			Logger.Debug("Passwort aendern für " + userName);

			Authorization = new HttpBasicAuthenticator(userName, passwordOld);

			Logger.Debug("Account-Infos ermitteln");

			AccountInfo = await GetAccountInfoAsync(userName,cancellationToken).ConfigureAwait(false); ;
			// A lookup that finds no account stops here, before any change is requested.
			if (AccountInfo == null)
			{
				throw new KVConnectProviderException("Account-Daten konnten nicht ermittlt werden");
			}
			Logger.Debug("Account UID = " + AccountInfo.UId);

			await ChangePasswordAsync(AccountInfo.UId, passwordNew, cancellationToken).ConfigureAwait(false);

			Logger.Debug("Passwort geändert für " + AccountInfo.UId);
		}

		#endregion

	

	}
}
