/*
 * Talks to a KV-Connect server over REST for one configured system. Each REST operation builds a
 * fresh RestSharp client through GetRestClient, sends one request (two for login), logs the
 * request and the resulting status, and throws KVConnectProviderException when the response is not
 * successful. Results are deserialized into model types, returned as raw bytes or text, or, for
 * the CSR upload, parsed for an identifier that GetCsrStatusInfoAsync takes later. User search is
 * the one path that uses LDAP instead of REST, through a client the provider creates lazily and
 * then keeps. The XML-mapped classes at the end describe message header entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.telvenor.KVConnectClient.Csr;
using com.telvenor.KVConnectClient.LDAP;
using com.telvenor.KVConnectClient.Messages;
using RestSharp;
using Telvenor.Core.Logging;

namespace com.telvenor.KVConnectClient.Provider.Rest.Impl_2_5
{
    public class KVCRestProvider : KVCAbstractRestProvider
    {
        private ILogger Logger = LoggingFactory.GetLogger(typeof(KVCRestProvider));

        /// <summary>
        /// Path templates relative to KVCSystem.RestUrl, filled with string.Format: {0} is the
        /// account uid or account id and {1} the message id.
        /// </summary>
        private const string URL_ADD_SERVER_VERSION = "/server/version";
        private const string URL_ADD_LOGIN = "/login/{0}";
        private const string URL_ADD_MAILS = "/accounts/{0}/mails/{1}";
        private const string URL_ADD_MAILS_ROOT = "/mails";
        private const string URL_ADD_CERTIFICATE = "/accounts/{0}/certificate";
        private const string URL_ADD_ACCOUNTS = "/accounts";
        private const string URL_ADD_SEARCH = "/?search";
        private const string URL_ADD_SEARCH_LOGIN = "/?&login";
        private const string URL_ADD_HEADERS_SHORT = "/accounts/{0}/headers(short)";
        private const string URL_ADD_HEADERS = "/accounts/{0}/headers";
        private const string URL_ADD_PASSWORD = "/accounts/{0}/password";

        private const string URL_ADD_CSR = "/csr";
        private const string URL_ADD_CSR_ID = "/csr/{0}";


        /// <summary>
        /// Stays null until the first SearchUser call, which creates it; later calls reuse the same
        /// instance.
        /// </summary>
        private LdapClient ldapClient;

        /// <summary>
        /// Builds a new client on every call from the system's REST URL and the authenticator held
        /// by the base class. Redirects are switched off so that LoginAsync receives the 303 reply
        /// itself and can read its Location header. The Accept header of '*' is added as a default
        /// parameter and so goes out with every request of this client.
        /// </summary>
        private IRestClient GetRestClient()
        {
            var restClient = new RestClient(this.KVCSystem.RestUrl)
            {
                Authenticator = this.Authorization,
                FollowRedirects = false
            };
            restClient.DefaultParameters.Add(new Parameter("Accept", "*", ParameterType.HttpHeader));
            return restClient;
        }

        /// <summary>
        /// Returns the response body text unchanged. RestSharp does not throw on HTTP errors, so
        /// IsSuccessful, which requires a completed transfer and a 2xx status, is the only check.
        /// Anything else becomes a KVConnectProviderException carrying the status description and
        /// the body.
        /// </summary>
        public override async Task<string> GetServerVersionAsync(CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(URL_ADD_SERVER_VERSION);
            this.Logger.Debug($"GetServerVersionAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken).ConfigureAwait(false);
            this.Logger.Debug($"GetServerVersionAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Server-Versionsabfrage nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (response.Content);
        }

        /// <summary>
        /// Login needs two requests on the same client. GET /login/{username} must answer 303 See
        /// Other, and the path in its Location header is then fetched and deserialized into
        /// AccountInfo. Any other first status, including 200, throws, because the account data is
        /// only reached through the redirect.
        /// </summary>
        public override async Task<AccountInfo> LoginAsync(string username, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();
            var restRequest = new RestRequest(string.Format(URL_ADD_LOGIN, username));
            this.Logger.Debug($"LoginAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var redirectResponse = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"LoginAsync > {redirectResponse.StatusCode} ({(int)redirectResponse.StatusCode}) - {redirectResponse.StatusDescription} - OK: {redirectResponse.IsSuccessful} - Content: {redirectResponse.Content}");
            if (redirectResponse.StatusCode != global::System.Net.HttpStatusCode.SeeOther)
            {
                throw (new KVConnectProviderException($"Weiterleitung nach Anmeldung nicht erfolgreich! {redirectResponse.StatusDescription} {redirectResponse.Content}"));
            }
            // SingleOrDefault throws InvalidOperationException if the reply carries more than one
            // Location header, and the name comparison is case-sensitive.
            var locationHeader = redirectResponse.Headers.SingleOrDefault(x => x.Name.Equals("Location"));
            if (locationHeader?.Value == null)
            {
                throw (new KVConnectProviderException($"Keine Weiterleitungs-Adresse nach Anmeldung erhalten! {redirectResponse.StatusDescription} {redirectResponse.Content}"));
            }
            // The Location value becomes the resource of the second request. Because the same
            // client is reused, the follow-up request carries the same authenticator.
            restRequest = new RestRequest(locationHeader.Value.ToString());
            this.Logger.Debug($"LoginAsync - Redirect [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}] - {restClient.Authenticator}");
            var userResponse = await restClient.ExecuteTaskAsync<AccountInfo>(restRequest, cancellationToken);
            this.Logger.Debug($"LoginAsync - Redirect > {userResponse.StatusCode} ({(int)userResponse.StatusCode}) - {userResponse.StatusDescription} - OK: {userResponse.IsSuccessful} - Content: {userResponse.Content}");
            if (!userResponse.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfruf von Benutzerinformationen nach Anmeldung nicht erfolgreich! {userResponse.StatusDescription} {userResponse.Content}"));
            }
            return (userResponse.Data);
        }

        /// <summary>
        /// Looks up an account through GET /accounts?login=…, sending only the part before the
        /// first '@', so 'ab@cd' queries 'ab'. Null or empty input is passed on unchanged. The
        /// server answers with a list; the first entry is returned, or null when the list is empty
        /// or could not be deserialized.
        /// </summary>
        public override async Task<AccountInfo> GetAccountInfoAsync(string searchString, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            IRestRequest restRequest = new RestRequest(URL_ADD_ACCOUNTS);
            string sString = searchString;
            if (!String.IsNullOrEmpty(sString))
            {
                if (sString.IndexOf("@") > -1)
                {
                    sString = sString.Substring(0, sString.IndexOf("@"));
                }
            }

            restRequest = restRequest.AddQueryParameter("login", sString);

            this.Logger.Debug($"GetAccountInfoAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync<List<AccountInfo>>(restRequest, cancellationToken);
            this.Logger.Debug($"GetAccountInfoAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Data-Count: {response.Data?.Count}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfrage der Account-Informationen nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (response.Data?.FirstOrDefault());
        }

        /// <summary>
        /// Posts the already built message bytes unchanged to /mails. For a RequestBody parameter
        /// RestSharp uses the parameter name as the content type, so the body is sent as
        /// text/plain;charset=UTF-8. Only the status is checked; the reply body is logged by length
        /// alone.
        /// </summary>
        public override async Task SendMessageAsync(byte[] byteMessage, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(URL_ADD_MAILS_ROOT, Method.POST);

            restRequest.AddParameter("text/plain;charset=UTF-8", byteMessage, ParameterType.RequestBody);
            this.Logger.Debug($"SendMessageAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"SendMessageAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Sender der Nachricht fehlgeschlagen! {response.StatusDescription} {response.Content}"));
            }
        }

        /// <summary>
        /// Reads the account certificate as a Certificate object and returns its Body string
        /// converted with Encoding.Default, the platform default encoding. The bytes are therefore
        /// the encoded text of Body, not the raw bytes of the HTTP response.
        /// </summary>
        public override async Task<byte[]> GetCertificateAsync(string uid, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(string.Format(URL_ADD_CERTIFICATE, uid));
            this.Logger.Debug($"GetCertificateAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync<Certificate>(restRequest, cancellationToken);
            this.Logger.Debug($"GetCertificateAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Data-Id: {response.Data?.Id}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfrage des Benutzerzertifikates nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (Encoding.Default.GetBytes(response.Data?.Body));
        }

        /// <summary>
        /// GET /accounts/{uid}/headers(short), deserialized into MessageShortMetaInfo entries and
        /// returned exactly as RestSharp produced the list.
        /// </summary>
        public override async Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(string uid, int from, int to, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();
            var restRequest = new RestRequest(string.Format(URL_ADD_HEADERS_SHORT, uid));
            this.Logger.Debug($"GetMessageShortMetaDataListAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync<List<MessageShortMetaInfo>>(restRequest, cancellationToken);
            this.Logger.Debug($"GetMessageShortMetaDataListAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Data-Count: {response.Data?.Count}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfrage der einfachen Nachrichtenliste nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (response.Data);
        }


        /// <summary>
        /// Works like the short variant but against /accounts/{uid}/headers, deserializing the full
        /// MessageMetaInfo type.
        /// </summary>
        public override async Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(string uid, int from, int to, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();
            var restRequest = new RestRequest(string.Format(URL_ADD_HEADERS, uid));
            this.Logger.Debug($"GetMessageMetaDataListAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync<List<MessageMetaInfo>>(restRequest, cancellationToken);
            this.Logger.Debug($"GetMessageMetaDataListAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Data-Count: {response.Data?.Count}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfrage der Nachrichtenliste nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (response.Data);
        }

        /// <summary>
        /// Sends DELETE /accounts/{uid}/mails/{messageId}. Any 2xx status counts as success, and
        /// the reply body is only logged by its length.
        /// </summary>
        public override async Task DeleteMessageAsync(string uid, string messageId, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(string.Format(URL_ADD_MAILS, uid, messageId), Method.DELETE);
            this.Logger.Debug($"DeleteMessageAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"DeleteMessageAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Löschen der Nachricht fehlgeschlagen! {response.StatusDescription} {response.Content}"));
            }
        }

        /// <summary>
        /// Returns the raw response bytes of GET /accounts/{uid}/mails/{messageId} without
        /// decoding, so the caller gets the message exactly as the server sent it.
        /// </summary>
        public override async Task<byte[]> GetMessageAsync(string uid, string messageId, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(string.Format(URL_ADD_MAILS, uid, messageId));
            this.Logger.Debug($"GetMessageAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"GetMessageAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfrage der Nachricht nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
            return (response.RawBytes);
        }

        /// <summary>
        /// Posts the new password as the whole request body to /accounts/{accountId}/password. Only
        /// the status is checked, and no data is returned.
        /// </summary>
        public override async Task ChangePasswordAsync(string accountId, string passwordNew, CancellationToken cancellationToken)
        {
            var restClient = this.GetRestClient();

            var restRequest = new RestRequest(string.Format(URL_ADD_PASSWORD, accountId), Method.POST);
            // passwordNew must not be null: Encoding.UTF8.GetBytes throws ArgumentNullException
            // before any request is sent. The parameter name doubles as the body content type.
            restRequest.AddParameter("text/plain;charset=UTF-8", Encoding.UTF8.GetBytes(passwordNew), ParameterType.RequestBody);
            this.Logger.Debug($"ChangePasswordAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            var response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"ChangePasswordAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Änderung des Passwortes nicht erfolgreich! {response.StatusDescription} {response.Content}"));
            }
        }

        /// <summary>
        /// Runs synchronously, unlike the REST methods. The LdapClient is built from the same
        /// KVCSystem on the first call and kept in ldapClient for later calls.
        /// </summary>
        public override List<AccountInfo> SearchUser(AccountSearchOption searchOption, string searchString)
        {
            this.ldapClient = this.ldapClient ?? new LdapClient(this.KVCSystem);           
            return this.ldapClient.FindAccount(searchOption, searchString);
        }

        /// <summary>
        /// Uploads a certificate signing request and returns the id the server assigned to it; a
        /// null csr is sent as an empty body. The id is read from the last path segment of the
        /// Location header, or from the text after the last '/' in the body when no usable Location
        /// is present. If neither source yields an id, the method throws. The returned id is the
        /// key GetCsrStatusInfoAsync expects.
        /// </summary>
        public override async Task<string> SendCSRAsync(byte[] csr, CancellationToken cancellationToken)
        {
            var restClient = GetRestClient();

            var restRequest = new RestRequest(URL_ADD_CSR, Method.POST);
            restRequest.AddParameter("text/plain", csr ?? new byte[0], ParameterType.RequestBody);

            this.Logger.Debug($"SendCSRAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            IRestResponse response = await restClient.ExecuteTaskAsync(restRequest, cancellationToken);
            this.Logger.Debug($"SendCSRAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Senden des Certificate Signing Request ist fehlgeschlagen! {response.StatusDescription} {response.Content}"));
            }

            // Den Wert von Location verarbeiten um die csrId zu ermitteln => bei erneuter Abfrage erforderlich 
            string location = response.Headers.FirstOrDefault(x => x.Name == "Location")?.Value?.ToString();
            string csrId = null;
            // Uri.TryCreate resolves a relative Location against the base URL, and an absolute
            // Location is used as it stands. For a Location of '/csr/42' the segments are '/',
            // 'csr/' and '42', so the id becomes '42'.
            if(location != null && Uri.TryCreate(restClient.BaseUrl, location, out Uri locationUri))
            {
                // Wert von Location aufbereiten
                csrId = locationUri.Segments.LastOrDefault();
            }
            else if(response.RawBytes != null && response.RawBytes.Length > 0)
            {
                // Wert von Location leer => die ID steht am Ende des Inhalts
                var content = (response.RawBytes == null || response.RawBytes.Length == 0 ? "" : Encoding.UTF8.GetString(response.RawBytes));
                // A body ending in '…/csr/17' gives '17'. A body without any '/' or ending in '/'
                // leaves csrId null and leads to the exception below.
                if(content.IndexOf("/") > -1 && !content.EndsWith("/"))
                {
                    csrId = content.Substring(content.LastIndexOf("/") + 1);
                }
            }

            if(csrId == null)
            {
                throw (new KVConnectProviderException($"Verarbeiten des Ergebnisses des Certificate Signing Request ist fehlgeschlagen!"));
            }
            return csrId;
        }

        /// <summary>
        /// Queries /csr/{csrId} with the id returned by SendCSRAsync and returns the deserialized
        /// status object. A non-2xx status throws instead.
        /// </summary>
        public override async Task<CsrStatusInfo> GetCsrStatusInfoAsync(string csrId, CancellationToken cancellationToken)
        {
            var restClient = GetRestClient();

            var restRequest = new RestRequest(string.Format(URL_ADD_CSR_ID, csrId));
            this.Logger.Debug($"GetCsrStatusInfoAsync [BaseUrl: {restClient.BaseUrl}] [Resource: {restRequest.Resource}]");
            IRestResponse<CsrStatusInfo> response = await restClient.ExecuteTaskAsync<CsrStatusInfo>(restRequest, cancellationToken);
            this.Logger.Debug($"GetCsrStatusInfoAsync > {response.StatusCode} - {response.StatusDescription} - OK: {response.IsSuccessful} - Bytes-Count: {response.RawBytes?.Length}");
            if (!response.IsSuccessful)
            {
                throw (new KVConnectProviderException($"Abfragen des Certificate Signing Request-Status ist fehlgeschlagen! {response.StatusDescription} {response.Content}"));
            }
            return (response.Data);
        }
    }

    /// <summary>
    /// XML root 'headers' holding repeated 'header' elements. The XmlElement name on the list, not
    /// ShortHeaderType's own XmlRoot name, decides the element name of each entry inside this root.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot(ElementName = "headers")]
    public class ShortHeadersType
    {
        [global::System.Xml.Serialization.XmlElement(ElementName = "header")]
        public List<ShortHeaderType> Headers { get; set; }
    }

    /// <summary>
    /// Maps one header entry by its lowercase header names. The first eight properties carry
    /// RestSharp DeserializeAs names and the last three carry XmlSerializer XmlElement names, so
    /// which names apply depends on the deserializer that reads the data. MimeVersion is a float,
    /// so a value such as '1.0' is read as the number 1.
    /// </summary>
    [RestSharp.Deserializers.DeserializeAs(Name = "header")]
    public class HeaderType
    {
        [RestSharp.Deserializers.DeserializeAs(Name = "message-id")]
        public string MessageId { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "from")]
        public string From { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "to")]
        public string To { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "subject")]
        public string Subject { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "date")]
        public string Date { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "x-kvc-sendersystem")]
        public string KVCSenderSystem { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "x-kvc-dienstkennung")]
        public string KVCDienstkennung { get; set; }
        [RestSharp.Deserializers.DeserializeAs(Name = "mime-version")]
        public float MimeVersion { get; set; }
        [global::System.Xml.Serialization.XmlElement(ElementName = "content-transfer-encoding")]
        public string ContentTransferEncoding { get; set; }
        [global::System.Xml.Serialization.XmlElement(ElementName = "content-disposition")]
        public string ContentDisposition { get; set; }
        [global::System.Xml.Serialization.XmlElement(ElementName = "content-type")]
        public string ContentType { get; set; }
    }

    /// <summary>
    /// Holds only the message id, the sender and the subject of a header, as used in the 'headers'
    /// list above.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot(ElementName = "headerType")]
    public class ShortHeaderType
    {
        [global::System.Xml.Serialization.XmlElement(ElementName = "message-id")]
        public string MessageId { get; set; }
        [global::System.Xml.Serialization.XmlElement(ElementName = "from")]
        public string From { get; set; }
        [global::System.Xml.Serialization.XmlElement(ElementName = "subject")]
        public string Subject { get; set; }
    }
}
