using com.telvenor.KVConnectClient.Csr;
using com.telvenor.KVConnectClient.LDAP;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Mime;
using com.telvenor.KVConnectClient.System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace com.telvenor.KVConnectClient.Provider
{
    /// <summary>
    /// Interface für den Provider
    /// </summary>
    public interface IKVConnectProvider
    {
        /// <summary>
        /// KVC-System
        /// </summary>
        IKVConnectSystem KVCSystem { get; set; }

        /// <summary>
        /// Accountinformationen des eingeloggten Accounts. Null, wenn niemand eingeloggt ist.
        /// </summary>
        AccountInfo AccountInfo { get; }

        /// <summary>
        /// Abruf der Serverversion vom KVConnect-System.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<string> GetServerVersionAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Connects with the account credentials. mailkeystoreFile and pin name the keystore and
        /// its password. Returns the account info of the connected user.
        /// </summary>
        Task<AccountInfo> ConnectAsync(string username, string password, string mailkeystoreFile, string pin, CancellationToken cancellationToken);

        /// <summary>
        /// Ends the connection made by ConnectAsync.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Logs in the given username and returns its account info.
        /// </summary>
        Task<AccountInfo> LoginAsync(string username, CancellationToken cancellationToken);

        /// <summary>
        /// Looks up one account matching searchString.
        /// </summary>
        Task<AccountInfo> GetAccountInfoAsync(string searchString, CancellationToken cancellationToken);

        /// <summary>
        /// Abfragen der MimeFactory
        /// </summary>
        /// <returns></returns>
        KVCMimeFactory GetMimeFactory();

        /// <summary>
        /// Abruf des öffentlichen Schlüssels des angegebenen Benutzers.
        /// </summary>
        /// <param name="account"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<X509Certificate> GetCertificateAsync(AccountInfo account, CancellationToken cancellationToken);
        

        /// <summary>
        /// Senden einer Nachricht
        /// </summary>
        /// <param name="message"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<Message> SendMessageAsync(Message message, bool generateNewMessageId, CancellationToken cancellationToken);

        /// <summary>
        /// Abruf von einigen Elementen zur Nachricht vom Server.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<MessageShortMetaInfo>> GetMessageShortMetaDataListAsync(int from, int to, CancellationToken cancellationToken);

        /// <summary>
        /// Abruf von einigen Elementen zur Nachricht vom Server.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<MessageMetaInfo>> GetMessageMetaDataListAsync(int from, int to, CancellationToken cancellationToken);

        /// <summary>
        /// Abruf einer Nachricht vom Server.
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="unsign"></param>
        /// <param name="decrypt"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<Message> GetMessageAsync(string messageId, bool unsign, bool decrypt, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the message with the given ID on the server.
        /// </summary>
        Task DeleteMessageAsync(string messageId, CancellationToken cancellationToken);

        /// <summary>
        /// Suche nach Names
        /// </summary>
        /// <param name="searchOption"></param>
        /// <param name="searchString"></param>
        /// <returns></returns>
        List<AccountInfo> SearchUser(AccountSearchOption searchOption, string searchString);

        /// <summary>
        /// Submits an encoded certification request and returns the CSR ID string that
        /// GetCsrStatusInfoAsync expects.
        /// </summary>
        Task<string> SendCSRAsync(byte[] csr, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the status entries for csrId. Codes follow CsrStatusCode: from 900 the request
        /// is finished, and 999 means success.
        /// </summary>
        Task<CsrStatusInfo> GetCsrStatusInfoAsync(string csrId, CancellationToken cancellationToken);

        /// <summary>
        /// Changes the password of kvcUserName. passwordOld must be the current password.
        /// </summary>
        Task ChangePasswordAsync(string kvcUserName, string passwordOld, string passwordNew, CancellationToken cancellationToken);
    }
}
