/*
 * Carries the total and current counts reported by a mail download progress event.
 */
namespace fenlaNex.Connect.TI.Services.MailService
{
    public class DownloadEmailProgessEventArgs
    {
        public int TotalCount { get; internal set; }
        public int CurrentCount { get; internal set; }
    }
}
