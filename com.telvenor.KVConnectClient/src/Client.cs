using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient.Base;
using com.telvenor.KVConnectClient.Csr;
using com.telvenor.KVConnectClient.LDAP;
using com.telvenor.KVConnectClient.Mime;
using com.telvenor.KVConnectClient.Provider;
using com.telvenor.KVConnectClient.Provider.Rest;
using System.Security.Cryptography.X509Certificates;
using com.telvenor.KVConnectClient.System;
using com.telvenor.KVConnectClient.Messages;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Telvenor.Core.Logging;
using com.telvenor.KVConnectClient.Validate;

namespace com.telvenor.KVConnectClient
{
    /// <summary>
    /// Created only through CreateAsync, which resolves the provider first. Holds login and CSR
    /// state, so one instance serves one user session at a time.
    /// </summary>
    public class Client
    {
        private ILogger Logger = LoggingFactory.GetLogger(typeof(Client));

        public IKVConnectProvider Provider { get; private set; }
        
        public AccountInfo LoginAccount { get; private set; }
        
        public string SenderSystem { get; private set; }

        public string UserName { get; private set; }

        private string csrId = null;
        private StringBuilder csrStatusInfo;
        private Task csrCreatorThread;

         /// <summary>
		/// Konstruktor
		/// </summary>
        private Client(IKVConnectProvider provider, string senderSystem)
        {
            // Both checks run before anything is stored, so a client never exists without a
            // provider and a sender system id.
            this.SenderSystem = senderSystem ?? throw new ArgumentNullException("senderSystem");
            this.Provider = provider ?? throw new ArgumentNullException("provider");
        }

        /// <summary>
        /// Erstellt einen CLient für KV-Connect
        /// </summary>
        /// <param name="system">zu verwendendes Fachsystem</param>
        /// <param name="senderSystem">sender systemkennung</param>
        /// <param name="cancellationToken">Abbruchtoken</param>
        /// <returns>client oder null</returns>
		public static async Task<Client> CreateAsync(IKVConnectSystem system, string senderSystem, CancellationToken cancellationToken)
        {
            // Provider lookup is asynchronous, which is why construction goes through this factory
            // instead of a public constructor.
            IKVConnectProvider myProvider = await RestProviderFactory.FindProviderAsync(system, cancellationToken)
                                                .ConfigureAwait(false);

            return new Client(myProvider, senderSystem);
        }

        /// <summary>
        /// Anmelden am KVCServer
        /// </summary>
        /// <param name="username">username bzw. empfängeradresse (inkl. @kv-connect.de)</param>
        /// <param name="password">user password</param>
        /// <param name="mailkeystoreFile">passwort geschützter keystore</param>
        /// <param name="pin">passord für keystore</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>AccountInfos des Adressenverzeichnisses, wenn ok</returns>
        public async Task<AccountInfo> ConnectAsync(string username, string password, string mailkeystoreFile, string pin, CancellationToken cancellationToken)
        {
            // LoginAccount is assigned only if the provider call returns; when it throws, the
            // previous login state stays.
            LoginAccount = await this.Provider.ConnectAsync(username, password, mailkeystoreFile, pin, cancellationToken)
                                        .ConfigureAwait(false);
            // UserName is set after a successful connect; SendCsrAsync refuses to run while it is
            // empty.
            UserName = username;

            return LoginAccount;
        }


        /// <summary>
        /// Anmelden am KVCServer
        /// </summary>
        /// <param name="username">username bzw. empfängeradresse (inkl. @kv-connect.de)</param>
        /// <param name="password">user password</param>
        /// <param name="mailkeystoreFile">passwort geschützter keystore</param>
        /// <param name="pin">passord für keystore</param>
        /// <returns>AccountInfos des Adressenverzeichnisses, wenn ok</returns>
        public Task<AccountInfo> ConnectAsync(string username, string password, string mailkeystoreFile, string pin)
                    => ConnectAsync(username, password, mailkeystoreFile, pin, CancellationToken.None);

        /// <summary>
        /// Abmelden
        /// </summary>
        public void Disconnect()
        {
            // Clears CSR state as well, so a later user cannot read or poll the previous user's
            // certificate request. LoginAccount is left as it was.
            this.Provider.Disconnect();

            csrId = null;
            UserName = null;

            csrStatusInfo = null;
            // Only the reference is dropped; a worker that is still running is not stopped here.
            csrCreatorThread = null;
        }

        /// <summary>
        /// Abfrage der Serverversion
        /// </summary>
        /// <returns>Server Version, wenn leerer String dann fehler</returns>
        public Task<string> GetServerVersionAsync(CancellationToken cancellationToken) => Provider.GetServerVersionAsync(cancellationToken);

        /// <summary>
        /// Abfrage der Serverversion
        /// </summary>
        /// <returns>Server Version, wenn leerer String dann fehler</returns>
        public Task<string> GetServerVersionAsync() => GetServerVersionAsync(CancellationToken.None);
        
        /// <summary>
		/// Sucht im Adressverzeichnis
		/// </summary>
		/// <param name="searchString">Adresse; auch teilweise unter berücksichtigung von "*"</param>
		/// <param name="cancellationToken">abbruchtoken</param>
		/// <returns>gefundene AccountInfo</returns>
        public async Task<AccountInfo> GetAccountInfoAsync(string searchString, CancellationToken cancellationToken) 
        {
            string sString = searchString;
            // The directory is searched by the local part only, so an address is cut at the first
            // "@". Example: "dr.x@kv-connect.de" is searched as "dr.x". Null and empty are passed
            // on unchanged.
            if (string.IsNullOrEmpty(sString) == false ) 
            {
                int indexOfAt = sString.IndexOf("@");
                if (indexOfAt > -1)
                {
                    sString = sString.Substring(0, indexOfAt);
                }
            }

            return await this.Provider.GetAccountInfoAsync(sString, cancellationToken).ConfigureAwait(false);
        }  

        /// <summary>
        /// Sucht im Adressverzeichnis
        /// </summary>
        /// <param name="searchString">Adresse; auch teilweise unter berücksichtigung von "*"</param>
        /// <returns>gefundene AccountInfo</returns>
        public Task<AccountInfo> GetAccountInfoAsync(string searchString) => GetAccountInfoAsync(searchString, CancellationToken.None);

        /// <summary>
        /// Holt ein Zertifikat
        /// </summary>
        /// <param name="account">adressverzeichnis - account</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>oeffentlicher schluessel</returns>
        public Task<X509Certificate> GetCertificateAsync(AccountInfo account, CancellationToken cancellationToken) => Provider.GetCertificateAsync(account, cancellationToken);
        
        /// <summary>
		/// Holt ein Zertifikat
		/// </summary>
		/// <param name="account">oeffentlicher schluessel des account holen</param>
		/// <returns>oeffentlicher schluessel</returns>
		public Task<X509Certificate> GetCertificateAsync(AccountInfo account) => GetCertificateAsync(account, CancellationToken.None);
        
        /// <summary>
        /// Liefert die MIME Factory des Providers
        /// </summary>
        public KVCMimeFactory GetMimeFactory() => Provider.GetMimeFactory();

        /// <summary>
        /// Versendet eine Nachricht an den Server
        /// </summary>
        /// <param name="message">zu versendende nachricht</param>
        /// <param name="generateNewMessageId">neue MessageId erzeugen</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Nachricht mit neuer MessageId</returns>
        public Task<Message> SendMessageAsync(Message message, bool generateNewMessageId, CancellationToken cancellationToken)
        {
            // Always overwrites any sender system already set on the message with the client's
            // own.
            message.SenderSystem = SenderSystem;
            // From is filled from the logged-in account only when it is blank, so an explicit
            // sender is kept.
            if (string.IsNullOrWhiteSpace(message.From) && LoginAccount != null)
            {
                message.From = LoginAccount.MailAddress;
            }

            return Provider.SendMessageAsync(message, generateNewMessageId, cancellationToken);
        }

        /// <summary>
        /// Versendet eine Nachricht an den Server
        /// </summary>
        /// <param name="message">zu versendende nachricht</param>
        /// <param name="generateNewMessageId">neue MessageId erzeugen</param>
        /// <returns>Nachricht mit neuer MessageId</returns>
        public Task<Message> SendMessageAsync(Message message, bool generateNewMessageId) => SendMessageAsync(message, generateNewMessageId, CancellationToken.None);

        /// <summary>
        /// Versendet eine Nachricht an den Server
        /// </summary>
        /// <param name="message">zu versendende nachricht</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Nachricht mit neuer MessageId</returns>
        public Task<Message> SendMessageAsync(Message message, CancellationToken cancellationToken) => SendMessageAsync(message, true, cancellationToken);
        
        /// <summary>
        /// Versendet eine Nachricht an den Server
        /// </summary>
        /// <param name="message">zu versendende nachricht</param>
        /// <returns>Nachricht mit neuer MessageId</returns>
        public Task<Message> SendMessageAsync(Message message) => SendMessageAsync(message, CancellationToken.None);
        
        /// <summary>
        /// Liefert die Meta Informationen aller eingegange Nachrichten
        /// </summary>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(CancellationToken cancellationToken) => GetMessageShortMetaDataListAsync(0, 0, cancellationToken);

        /// <summary>
        /// Liefert die Meta Informationen aller eingegange Nachrichten
        /// </summary>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync() => GetMessageShortMetaDataListAsync(CancellationToken.None);

        /// <summary>
        /// Liefert die Meta Informationen der eingegange Nachrichten im Bereich
        /// </summary>
        /// <param name="from">index des 1. elements (1..n)</param>
        /// <param name="to">index des letzten elements</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(int from, int to, CancellationToken cancellationToken) => Provider.GetMessageShortMetaDataListAsync(from, to, cancellationToken);

        /// <summary>
        /// Liefert die Meta Informationen der eingegange Nachrichten im Bereich
        /// </summary>
        /// <param name="from">index des 1. elements (1..n)</param>
        /// <param name="to">index des letzten elements</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(int from, int to) => GetMessageShortMetaDataListAsync(from, to, CancellationToken.None);
        
        /// <summary>
        /// Liefert die Meta Informationen aller eingegange Nachrichten incl About-Meta Felder
        /// </summary>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(CancellationToken cancellationToken) => GetMessageMetaDataListAsync(0, 0, cancellationToken);

        /// <summary>
        /// Liefert die Meta Informationen aller eingegange Nachrichten incl About-Meta Felder
        /// </summary>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync() => GetMessageMetaDataListAsync(CancellationToken.None);
        
        /// <summary>
        /// Liefert die Meta Informationen der eingegange Nachrichten im Bereich incl About-Meta Felder
        /// </summary>
        /// <param name="from">index des 1. elements (1..n)</param>
        /// <param name="to">index des letzten elements</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(int from, int to, CancellationToken cancellationToken) => Provider.GetMessageMetaDataListAsync(from, to, cancellationToken);

        /// <summary>
        /// Liefert die Meta Informationen der eingegange Nachrichten im Bereich incl About-Meta Felder
        /// </summary>
        /// <param name="from">index des 1. elements (1..n)</param>
        /// <param name="to">index des letzten elements</param>
        /// <returns>Liste der neuen Nachrichten</returns>
        public Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(int from, int to) => GetMessageMetaDataListAsync(from, to, CancellationToken.None);
        
        /// <summary>
        /// Holt eine Nachricht
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>geholte Nachricht</returns>
        public Task<Message> GetMessageAsync(string messageId, CancellationToken cancellationToken) => GetMessageAsync(messageId, true, true, cancellationToken);

        /// <summary>
        /// Holt eine Nachricht
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        /// <returns>geholte Nachricht</returns>
        public Task<Message> GetMessageAsync(string messageId) => GetMessageAsync(messageId, CancellationToken.None);
        
        /// <summary>
        /// Holt eine Nachricht
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        /// <param name="unsign">message vom server unsignieren</param>
        /// <param name="decrypt">message vom server entschlüsseln</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        /// <returns>geholte Nachricht</returns>
        public Task<Message> GetMessageAsync(string messageId, bool unsign, bool decrypt, CancellationToken cancellationToken) => Provider.GetMessageAsync(messageId, unsign, decrypt, cancellationToken);

        /// <summary>
        /// Holt eine Nachricht
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        /// <param name="unsign">message vom server unsignieren</param>
        /// <param name="decrypt">message vom server entschlüsseln</param>
        /// <returns>geholte Nachricht</returns>
        public Task<Message> GetMessageAsync(string messageId, bool unsign, bool decrypt) => GetMessageAsync(messageId, unsign, decrypt, CancellationToken.None);

        /// <summary>
        /// Löscht eine Nachricht vom Server
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        /// <param name="cancellationToken">abbruchtoken</param>
        public Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken) => Provider.DeleteMessageAsync(messageId, cancellationToken);

        /// <summary>
        /// Löscht eine Nachricht vom Server
        /// </summary>
        /// <param name="messageId">id der nachricht</param>
        public Task DeleteMessageAsync(string messageId) => DeleteMessageAsync(messageId, CancellationToken.None);
        
        /// <summary>
        /// Validiert eine MIME Nachricht
        /// </summary>
        /// <param name="mimeMessage">die validierte nachricht</param>
        /// <returns>validierungsergebnis</returns>
        public ValidateResult ValidateMessage(byte[] mimeMessage) => GetMimeFactory().Validate(mimeMessage);

        /// <summary>
        /// Validiert eine MIME Nachricht
        /// </summary>
        /// <param name="message">die validierte nachricht</param>
        /// <returns>validierungsergebnis</returns>
        public ValidateResult ValidateMessage(Message message) => GetMimeFactory().Validate(message);

        /// <summary>
        /// Prüft die Adresse auf Validität
        /// </summary>
        /// <param name="adresse">zu prüfende adresse</param>
        /// <returns>ob adresse ok ist</returns>
        public ValidateResult CheckAdress(string adresse)
        {
            // A new validator is built per call, bound to the current provider.
            AddressValidator nachrichtenValidator = new AddressValidator(Provider);
            return nachrichtenValidator.Validate(adresse);
        }

        /// <summary>
        /// sucht user im verzeichnisdienst
        /// </summary>
        /// <param name="searchOption">verzeichnisdienst (directory) oder zertifikat (certificate)</param>
        /// <param name="searchString">searchstring</param>
        /// <returns>gefundene AccountInfos</returns>
        public List<AccountInfo> SearchUser(AccountSearchOption searchOption, string searchString) => Provider.SearchUser(searchOption, searchString);

        /// <summary>
		/// Erstellt eine Zertifikatsanforderung (CSR) und sendet sie an den Server
		/// </summary>
		/// <param name="mailKeyStore">passwort geschützter keystore</param>
		/// <param name="pin">passwort für keystore</param>
		/// <param name="cancellationToken">abbruchtoken</param>
		/// <returns>die CSR Id</returns>
		public async Task<string> SendCsrAsync(string mailKeyStore, string pin, CancellationToken cancellationToken)
        {
            // The key alias and the certificate subject are built from UserName, so a login must
            // have happened first.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                throw new KVConnectException("nicht angemeldet");
            }

            // Starts a fresh status log; any text from an earlier request is discarded.
            this.csrStatusInfo = new StringBuilder();
            
            Org.BouncyCastle.Pkcs.Pkcs12Store mailKS;
            if (File.Exists(mailKeyStore)==false) 
			{
				// wenn nicht vorhanden, neuen Keystore anlegen
				Logger.Debug("Keystore anlegen:" + mailKeyStore);
				csrStatusInfo.AppendLine($"{DateTime.Now} Keystore anlegen: {mailKeyStore}");
				mailKS = CryptoUtil.CreatePkcs12Store(mailKeyStore, pin);
			} 
			else 
			{
				// vorhandenen Keystore laden
				try
				{
					using (FileStream fs = new FileStream(mailKeyStore, FileMode.Open))
					{
						// pin must not be null here, or ToCharArray throws outside the try.
						mailKS = CryptoUtil.LoadPkcs12Store(fs, pin.ToCharArray());
					}
				}
				catch (Exception e) 
				{
					// A keystore that cannot be read is replaced by an empty one and later
					// overwritten, so its old entries are lost.
					Logger.Error("Fehler beim laden des KeyStore: " + e.ToString());
					mailKS = new Pkcs12StoreBuilder().Build();
				}
				
				// alle Zertifkate löschen, bis keins mehr vorhanden ist
				while (mailKS.Count> 0) 
				{
					// A new enumerator is taken on every pass because DeleteEntry changes the
					// alias collection; deleting while iterating one enumerator would fail.
					global::System.Collections.IEnumerator eAlias = mailKS.Aliases.GetEnumerator();
					if (eAlias.MoveNext())
					{
						String delAlias = eAlias.Current.ToString();
						mailKS.DeleteEntry(delAlias);
					}
				}
			}

			
			Logger.Debug($"Schluesselpaar generieren fuer {UserName}");
			// Logs the keystore path again although this step generates the key pair.
			csrStatusInfo.AppendLine($"{DateTime.Now} Keystore anlegen: {mailKeyStore}");
			// RSA key of 2048 bits, signed below with SHA256withRSA.
			AsymmetricCipherKeyPair keyPair = CryptoUtil.GenerateKeyPair("RSA", 2048);
			
			// Alias combines user and local time to the second. Example: user "abc" at 14:05:09 on
			// 3 March 2024 gives "abc_20240303_140509".
			string alias = $"{UserName}_{DateTime.Now:yyyyMMdd_HHmmss}";

			Logger.Debug("Zertifikatsanforderung CSR erstellen");
			csrStatusInfo.AppendLine($"{DateTime.Now} Zertifikatsanforderung CSR erstellen");
			Dictionary<DerObjectIdentifier, string> dictNames = new Dictionary<DerObjectIdentifier, string>();
			// The subject holds only the user name as unique identifier.
			dictNames.Add(X509Name.UniqueIdentifier, UserName);

			Pkcs10CertificationRequest csrReq = X509Util.GenerateCSR(dictNames, keyPair, "SHA256withRSA");
			byte[] scrData;
			using (MemoryStream csrOut = new MemoryStream()) 
			{
				// The request is sent as PEM text bytes, not as raw DER.
				X509Util.SavePEM(csrOut, csrReq);
				scrData = csrOut.ToArray();
			}

            // csrId is set only after the server accepted the request; on failure the previous id
            // stays.
            csrId = await this.Provider.SendCSRAsync(scrData, cancellationToken).ConfigureAwait(false);

            csrStatusInfo.AppendLine($"{DateTime.Now} CSR ID: {csrId}");
            
			Logger.Debug("Thread fuer Fertigstellung initalisieren");
			
			// The worker receives the emptied keystore, the new key pair and the shared status
			// builder, so its progress appears in GetCsrStatusText.
			CsrWorker worker = new CsrWorker( mailKS, mailKeyStore,
				pin,
				keyPair,
				this,
				alias,
				csrStatusInfo);

			// Not awaited: the method returns the id while the worker keeps running, and the same
			// token can cancel it.
			this.csrCreatorThread = worker.RunAsync(cancellationToken);

			return csrId;
		}

        /// <summary>
		/// Erstellt eine Zertifikatsanforderung (CSR) und sendet sie an den Server
		/// </summary>
		/// <param name="mailKeyStore">passwort geschützter keystore</param>
		/// <param name="pin">passwort für keystore</param>
		/// <returns>die CSR Id</returns>
		public Task<string> SendCsrAsync(string mailKeyStore, string pin) => SendCsrAsync(mailKeyStore, pin, CancellationToken.None);

        /// <summary>
        /// True once a request was sent in this session, also after its worker has finished.
        /// </summary>
        public bool HasCsrId() => !string.IsNullOrEmpty(csrId);

        /// <summary>
        /// gibt an, ob die CSR-Anfrage bearbeitet wird
        /// </summary>
        public bool IsCsrRequestAtWork()
        { 
            if (this.csrCreatorThread != null)
            {
                // True only while the worker task is neither canceled, completed nor faulted.
                return !csrCreatorThread.IsCanceled && !csrCreatorThread.IsCompleted && !csrCreatorThread.IsFaulted;
            }
            return false;
        }

        /// <summary>
		/// Liefert den Status in TEXT-Form
		/// </summary>
		/// <returns>Text für die Statusinfo zu csr anforderung</returns>
		public string GetCsrStatusText()
        {
            // Without a request id the text is empty, even if a request failed before sending.
            if (string.IsNullOrEmpty(csrId)) return "";
            return csrStatusInfo?.ToString() ?? "";
        }
        
        /// <summary>
		/// Holt Informationen zum Zertifikat bzw. des Status zum Zertifikats-CSR
		/// </summary>
		/// <param name="cancellationToken">abbruchtoken</param>
		/// <returns>Infos zum Zertifikat / Zertifikats-CSR</returns>
		public Task<CsrStatusInfo> GetCsrStatusInfoAsync(CancellationToken cancellationToken) => Provider.GetCsrStatusInfoAsync(csrId, cancellationToken);

        /// <summary>
        /// Holt Informationen zum Zertifikat bzw. des Status zum Zertifikats-CSR
        /// </summary>
        /// <returns>Infos zum Zertifikat / Zertifikats-CSR</returns>
        public Task<CsrStatusInfo> GetCsrStatusInfoAsync() => GetCsrStatusInfoAsync(CancellationToken.None);

        public Task ChangePasswordAsync(string kvcUserName, string passwordOld, string passwordNew, CancellationToken cancellationToken) => 
            Provider.ChangePasswordAsync(kvcUserName, passwordOld, passwordNew, cancellationToken);
        
        /// <summary>
        /// Unlike the other overloads this one calls the provider directly rather than the
        /// cancellable overload.
        /// </summary>
        public Task ChangePasswordAsync(string kvcUserName, string passwordOld, string passwordNew) => 
            Provider.ChangePasswordAsync(kvcUserName, passwordOld, passwordNew, CancellationToken.None);
    }
}
