/*
 * Wraps a REST client for the FenlaNex server in a singleton that is created on first use and
 * keeps the login data in memory. SetCredentials must run first, because it stores that data and
 * builds the client. Every read of Core pings the session and logs in again when the ping throws,
 * so a lapsed session is renewed on demand. Documents to sign are fetched for all senders of the
 * account and turned into remote file sources, and the signing results are posted back through
 * FeedbackAsync.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Sender;
using fenlaNex.Core.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Response.Order;
using DocumentFeedbackInfo = fenlaNex.Core.Api.V2.Request.Order.SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public class FenlaNexService
    {
        /// <summary>
        /// Document file names are built as prefix, id and extension; for example, id 42 gives
        /// d_42.pdf.
        /// </summary>
        public const string DocumentPrefix = "d_";
        public const string DocumentFileExtension = ".pdf";
        private static FenlaNexService instance;
        private RestCoreFramework _Core;
        private string Username, Password, DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName;
        /// <summary>
        /// Set only by SetCredentials. The signing worker reads it before sending feedback.
        /// </summary>
        public Uri Uri;

        private FenlaNexService() { }

        /// <summary>
        /// Singleton InstancedCheck
        /// </summary>
        public static FenlaNexService Instance
        {
            get
            {
                // Created on first access and reused for every later access.
                if (instance == null) { instance = new FenlaNexService(); }
                return instance;
            }
        }

        /// <summary>
        /// Setup CoreFramework an session
        /// </summary>
        public RestCoreFramework Core
        {
            get
            {
                // A ping that throws for any reason triggers a login with the stored values. An
                // error from that login goes to the caller of the getter.
                try { _Core.Authentication.Ping(false); }
                catch (Exception) { _Core.Authentication.Login(Username, Password, DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName, ""); }
                return _Core;
            }
        }

        public void SetCredentials(Uri uri, string username, string password, string deviceKey, string operatingSystem, string operatingSystemVersion, string deviceModel, string deviceName)
        {
            Uri = uri;
            // Null values become empty strings, so the later login calls never receive null
            // credentials.
            Username = username ?? "";
            Password = password ?? "";
            DeviceKey = deviceKey ?? "";
            OperatingSystem = operatingSystem ?? "";
            OperatingSystemVersion = operatingSystemVersion ?? "";
            DeviceModel = deviceModel ?? "";
            DeviceName = deviceName ?? "";

            // A failure to build the client is rethrown as a plain Exception carrying the full
            // text of the original error.
            try { _Core = new RestCoreFramework(Uri); }
            catch (Exception ex) { throw new Exception("Fehler beim erstellen des RestCoreFrameworks: " + ex.ToString()); }
        }

        /// <summary>
        /// Check loginsituation, if login been successfully, führe ein authentication.logout durch
        /// </summary>
        /// <returns>true wenn login erfolgreich und passwort nicht abgelaufen</returns>
        public bool Login()
        {
            try
            {
                // Reading Core may already have logged in after a failed ping, in which case this
                // logs in again. The session is closed right away because only the answer is
                // needed.
                LoginResponse login = Core.Authentication.Login(Username, Password, DeviceKey, OperatingSystem, OperatingSystemVersion, DeviceModel, DeviceName, "");
                Core.Authentication.Logout();
                // Returns true only for a password that has not expired, a non-empty token and no
                // second factor. Any exception counts as false.
                return (login.PasswordExpired == false && login.Token != "" && login.RequiresSecondFactor == false);
            }
            catch { return false; }
        }

        /// <summary>
        /// Retrieves unsigned printed document informations from FenlaNex for current sender.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<RemoteSignatureFileSource[]> GetDocumentsAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                GetListResponse senders = await Core.Sender.GetListAsync();
                // Unsigned documents are requested for every sender the account can see.
                int[] senderIds = senders.Entries.Select(x => x.Id).ToArray();

                GetUnsignedSoldaviaDocumentListResponse documentsResult = await Core.Order.GetUnsignedSoldaviaDocumentListAsync(senderIds, cancellationToken);
                // Each source keeps the Core client read at this moment so it can load its content
                // later.
                RemoteSignatureFileSource[] documents = documentsResult.Documents.Select(x => new RemoteSignatureFileSource(Core, id: x.Id, fileName: $"{DocumentPrefix}{x.Id}{DocumentFileExtension}") { KvConnectAddress = x.KvConnectAddress, KimAddress = x.KimAddress, }).ToArray();
                return documents.ToArray();
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception holding the innermost exception's text, so callers
                // see a single exception type for every failure.
                throw new Exception(e.GetBaseException().ToString());
            }

        }

        public Task FeedbackAsync(List<DocumentFeedbackInfo> documentFeedbackInfos, Uri uri, CancellationToken cancellationToken = default)
        {
            // Sends all entries in one call, and reading Core may log in first.
            return Core.Order.SoldaviaDocumentSigningFeedbackAsync(documentFeedbackInfos.ToArray(), cancellationToken);
        }
    }
}
