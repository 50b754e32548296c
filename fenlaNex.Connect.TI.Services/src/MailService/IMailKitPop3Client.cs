/*
 * Declares a POP3 mailbox client that connects, authenticates, reads message counts and IDs,
 * downloads messages into a folder and deletes them by index, with an event for download progress.
 */
using System;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services.MailService
{
    public interface IMailKitPop3Client
    {
        event EventHandler<DownloadEmailProgessEventArgs> DownloadEmailProgess;

        int MessageCount { get; }

        Task ConnectAsync();
        bool IsConnected();
        bool IsAuthenticated();
        Task DisconnectAsync();
        Task AuthenticateAsync(string username, string password);
        /// <summary>
        /// The caller supplies the current progress position and total, rather than the client
        /// counting them.
        /// </summary>
        Task<string> DownloadMessageAsync(int messageIndex, string downloadFolder, int progressCurrent, int progressTotal);
        Task<string> LoadMessageIdAsync(int messageIndex);
        Task DeleteMessageAsync(int messageIndex);
    }
}
