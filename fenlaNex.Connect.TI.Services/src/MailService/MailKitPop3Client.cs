/*
 * Wraps a MailKit Pop3Client bound to one host and port, optionally presenting a client
 * certificate during TLS. Callers connect with STARTTLS, then authenticate, and only then may
 * download, read headers or delete. Those operations check the client's state first and throw
 * InvalidOperationException when it is not connected or not authenticated. Downloads fetch a
 * message by zero-based server index, save it as its sanitized Message-ID plus ".eml" in an
 * existing folder, and then raise DownloadEmailProgess. Connect and authenticate failures are
 * logged and rethrown wrapped in the service's own exception types.
 */
using log4net;
using MailKit.Net.Pop3;
using MimeKit;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services.MailService
{
    /// <summary>
    /// Email client implementation based on MailKit that supports POP3 services.
    /// </summary>
    public class MailKitPop3Client : IMailKitPop3Client
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MailKitPop3Client));
        /// <summary>
        /// Applied as the Pop3Client timeout in milliseconds, so 60000 means one minute.
        /// </summary>
        private const int DefaultTimeoutMilliseconds = 60000;

        /// <summary>
        /// Raised once per successful download, after the file has been written; the counts in the
        /// arguments depend on which download overload was called.
        /// </summary>
        public event EventHandler<DownloadEmailProgessEventArgs> DownloadEmailProgess;

        private readonly string _host;
        private readonly int _port;
        /// <summary>
        /// Created once in the constructor and reused for the whole session, so connect,
        /// authenticate and all later calls act on this one connection.
        /// </summary>
        private readonly Pop3Client client;

        /// <summary>
        /// Reports 0 instead of throwing when there is no client.
        /// </summary>
        public int MessageCount => client?.Count ?? 0;

        public MailKitPop3Client(string host, int port, X509Certificate2 clientCertificate = null)
        {
            _host = host;
            _port = port;
            client = new Pop3Client()
            {
                Timeout = DefaultTimeoutMilliseconds
            };
            // The certificate collection is only set when a certificate is given, so without one
            // no client certificate is offered.
            if (clientCertificate != null)
            {
                client.ClientCertificates = new X509CertificateCollection() { clientCertificate };
            }
        }

        public async Task ConnectAsync()
        {
            // Assigned before connecting so the check also covers the certificate the server
            // presents after STARTTLS upgrades the plain connection.
            client.ServerCertificateValidationCallback = SslCertificateValidationCallback;
            try
            {
                await client.ConnectAsync(_host, _port, MailKit.Security.SecureSocketOptions.StartTls);
            }
            catch (Exception e)
            {
                Log.Error(e);
                // Any failure, including a certificate rejected by the validation callback,
                // surfaces as MailServerConnectionFailedException with the original as inner
                // exception.
                throw new MailServerConnectionFailedException(e);
            }
        }

        public void Connect()
        {
            client.ServerCertificateValidationCallback = SslCertificateValidationCallback;
            try
            {
                client.Connect(_host, _port, MailKit.Security.SecureSocketOptions.StartTls);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw new MailServerConnectionFailedException(e);
            }
        }

        public bool IsConnected() => client?.IsConnected ?? false;
        /// <summary>
        /// Checks the connection first, so a dropped connection reports false even if the client
        /// had authenticated before.
        /// </summary>
        public bool IsAuthenticated() => IsConnected() && client.IsAuthenticated;

        public async Task DisconnectAsync()
        {
            // Disconnecting a client that is not connected does nothing rather than throwing.
            if (client.IsConnected)
            {
                // Passing true sends QUIT. In POP3, messages marked by DeleteMessage are only
                // removed when the session ends with QUIT.
                await client.DisconnectAsync(true);
            }
        }

        public void Disconnect()
        {
            if (client.IsConnected)
            {
                client.Disconnect(true);
            }
        }

        public async Task AuthenticateAsync(string username, string password)
        {
            try
            {
                // Credentials are encoded as UTF-8 here, while the synchronous variant uses
                // MailKit's overload without an explicit encoding.
                await client.AuthenticateAsync(Encoding.UTF8, username, password);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw new MailServerAuthenticationFailedException(e);
            }
        }

        public void Authenticate(string username, string password)
        {
            try
            {
                client.Authenticate(username, password);
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw new MailServerAuthenticationFailedException(e);
            }
        }

        /// <summary>
        /// Download the message with specified index to the specified folder.
        /// </summary>
        /// <param name="messageIndex">The message index, zero-based.</param>
        /// <param name="downloadFolder">The folder to download the message.</param>
        /// <returns>The absolute path to the downloaded email file.</returns>
        public string DownloadMessage(int messageIndex, string downloadFolder)
        {
            AssertIsInitialized();
            AssertIsConnected();
            AssertIsAuthenticated();
            AssertExistingDownloadFolder(downloadFolder);

            // Read before the index check: with 3 messages, index 3 throws and index 2 is the last
            // valid one.
            var messageCount = client.Count;

            if (messageCount <= messageIndex)
            {
                throw new InvalidOperationException($"Email kann nicht heruntergeladen werden. Nachrichtenindex {messageIndex} bei insgesamt {messageCount} nicht verfügbar.");
            }

            var message = client.GetMessage(messageIndex);
            // A message without a Message-ID is saved under the name ".eml" alone.
            var downloadFilePath = Path.Combine(downloadFolder, GetMessageFileName(message));
            message.WriteTo(downloadFilePath);

            // CurrentCount is one-based: index 0 of 5 messages reports 1 of 5.
            var eventArgs = new DownloadEmailProgessEventArgs() { TotalCount = messageCount, CurrentCount = messageIndex + 1 };
            DownloadEmailProgess?.Invoke(this, eventArgs);

            return downloadFilePath;
        }

        /// <summary>
        /// Download the message with specified index to the specified folder.
        /// </summary>
        /// <param name="messageIndex">The message index, zero-based.</param>
        /// <param name="downloadFolder">The folder to download the message.</param>
        /// <returns>The absolute path to the downloaded email file.</returns>
        public Task<string> DownloadMessageAsync(int messageIndex, string downloadFolder)
            => DownloadMessageAsync(messageIndex, downloadFolder, totalCount => new DownloadEmailProgessEventArgs() { TotalCount = totalCount, CurrentCount = messageIndex + 1 });

        /// <summary>
        /// As DownloadMessageAsync above, but the progress event reports the caller's counts
        /// (the n-th of the messages it chose to fetch) instead of the server index.
        /// </summary>
        public Task<string> DownloadMessageAsync(int messageIndex, string downloadFolder, int progressCurrent, int progressTotal)
            => DownloadMessageAsync(messageIndex, downloadFolder, totalCount => new DownloadEmailProgessEventArgs() { TotalCount = progressTotal, CurrentCount = progressCurrent });

        /// <summary>
        /// Shared body of both async download overloads. The progress factory receives the server's
        /// message count and builds the event arguments. The first public overload therefore
        /// reports index+1 of that count. The second reports the caller's own numbers, for example
        /// 2 of 3 selected mails even when the server index is 7 of 10.
        /// </summary>
        private async Task<string> DownloadMessageAsync(int messageIndex, string downloadFolder, Func<int, DownloadEmailProgessEventArgs> progress)
        {
            AssertIsInitialized();
            AssertIsConnected();
            AssertIsAuthenticated();
            AssertExistingDownloadFolder(downloadFolder);

            var totalCount = client.Count;

            if (totalCount <= messageIndex)
            {
                throw new InvalidOperationException($"Email kann nicht heruntergeladen werden. Nachrichtenindex {messageIndex} bei insgesamt {totalCount} nicht verfügbar.");
            }

            var message = await client.GetMessageAsync(messageIndex);
            var filePath = Path.Combine(downloadFolder, GetMessageFileName(message));
            await message.WriteToAsync(filePath);

            // Raised only after the write completes; a failed fetch or write throws before this
            // point, so no progress is reported for it.
            DownloadEmailProgess?.Invoke(this, progress(totalCount));

            return filePath;
        }

        /// <summary>
        /// Reads only the headers (POP3 TOP) and returns the Message-ID in the form used for the
        /// file name of a downloaded mail, without ".eml".
        /// </summary>
        public async Task<string> LoadMessageIdAsync(int messageIndex)
        {
            AssertIsInitialized();
            AssertIsConnected();
            AssertIsAuthenticated();

            // Only headers are fetched, which is lighter than a full download; unlike the download
            // and delete methods, there is no index range check before this call.
            var headers = await client.GetMessageHeadersAsync(messageIndex);
            var fileName = GetMessageFileName(new MimeMessage(headers));
            // Strips the four-character ".eml" suffix. For example, Message-ID "a/b@host" becomes
            // "a_b@host", the stem of the file name the download methods would write.
            return fileName.Substring(0, fileName.Length - ".eml".Length);
        }

        public void DeleteMessage(int messageIndex)
        {
            AssertIsInitialized();
            AssertIsConnected();
            AssertIsAuthenticated();

            var messageCount = client.Count;

            if (messageCount <= messageIndex)
            {
                throw new InvalidOperationException($"Email kann nicht gelöscht werden. Nachrichtenindex {messageIndex} bei insgesamt {messageCount} nicht verfügbar.");
            }

            // The message is only marked for deletion here; the server removes it when the session
            // ends with QUIT (see Disconnect).
            client.DeleteMessage(messageIndex);
        }

        public async Task DeleteMessageAsync(int messageIndex)
        {
            AssertIsInitialized();
            AssertIsConnected();
            AssertIsAuthenticated();

            var totalCount = client.Count;

            if (totalCount <= messageIndex)
            {
                throw new InvalidOperationException($"Email kann nicht gelöscht werden. Nachrichtenindex {messageIndex} bei insgesamt {totalCount} nicht verfügbar.");
            }

            await client.DeleteMessageAsync(messageIndex);
        }

        /// <summary>
        /// Runs before the other checks because they dereference the client.
        /// </summary>
        private void AssertIsInitialized()
        {
            if (client == null)
            {
                throw new InvalidOperationException("Der Email-Client ist nicht initialisiert.");
            }
        }

        private void AssertIsConnected()
        {
            if (!client.IsConnected)
            {
                throw new InvalidOperationException("Der Email-Client ist nicht verbunden.");
            }
        }

        private void AssertIsAuthenticated()
        {
            if (!client.IsAuthenticated)
            {
                throw new InvalidOperationException("Der Email-Client ist nicht authentifiziert.");
            }
        }

        private static string GetMessageFileName(MimeMessage message)
        {
            var name = message.MessageId ?? string.Empty;
            // Replaces every character the current platform forbids in file names with '_', so the
            // Message-ID can serve directly as a file name.
            foreach (var invalidChar in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalidChar, '_');
            }
            return name + ".eml";
        }

        private static void AssertExistingDownloadFolder(string downloadFolder)
        {
            if (string.IsNullOrEmpty(downloadFolder))
            {
                // The parameter name is passed as the exception's message text.
                throw new ArgumentException(nameof(downloadFolder));
            }

            if (!Directory.Exists(downloadFolder))
            {
                throw new DirectoryNotFoundException("Folder " + downloadFolder + " doesn't exists.");
            }
        }

        /// <summary>
        /// Accepts the server certificate only when there are no SSL policy errors at all, such as
        /// a name mismatch or an untrusted chain.
        /// </summary>
        private static bool SslCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
    }
}
