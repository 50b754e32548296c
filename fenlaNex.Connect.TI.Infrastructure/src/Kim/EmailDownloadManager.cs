using fenlaNex.Connect.TI.Services.MailService;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Infrastructure.Kim
{
   /// <summary>
   /// The list starts empty and can be added to, but not replaced.
   /// </summary>
   public class DownloadEmailsEventArgs : EventArgs
   {
      public List<EmailShortInfo> NewEmailEntries { get; } = new List<EmailShortInfo>();
   }

   /// <summary>
   /// Fetches POP3 messages into one folder as "&lt;message id&gt;.eml". It skips a message whose
   /// file already exists there, with or without a read-status postfix.
   /// </summary>
   public class EmailDownloadManager
   {
      private static readonly ILog Log = LogManager.GetLogger(typeof(EmailDownloadManager));

      /// <summary>
      /// Must match the postfix format in EmailShortInfoProvider. The postfix is "_" plus these 14
      /// characters, 15 in all.
      /// </summary>
      private const string ReadStatusPostfix_DateTimeFormat = "yyyyMMddHHmmss";
     
      private readonly string _emailDownloadPath;

      public EmailDownloadManager(string emailDownloadPath)
      {
         _emailDownloadPath = emailDownloadPath ?? throw new ArgumentNullException(nameof(emailDownloadPath));
      }

      /// <summary>
      /// Appends the path of each downloaded file to mailPaths and never removes anything from it.
      /// Connects and authenticates only when the client is not already in that state.
      /// </summary>
      public async Task DownloadEmailsFromServerAsync(List<string> mailPaths, IMailKitPop3Client mailClient, string mailReceiverUsername, string mailReceiverPassword)
      {
         if (mailPaths == null) { throw new ArgumentNullException(nameof(mailPaths)); }
         if (mailClient == null) { throw new ArgumentNullException(nameof(mailClient)); }
         if (mailReceiverUsername == null) { throw new ArgumentNullException(nameof(mailReceiverUsername)); }
         if (mailReceiverPassword == null) { throw new ArgumentNullException(nameof(mailReceiverPassword)); }

         if (!mailClient.IsConnected())
         {
            await mailClient.ConnectAsync();
         }

         if (!mailClient.IsAuthenticated())
         {
            await mailClient.AuthenticateAsync(mailReceiverUsername, mailReceiverPassword);
         }

         // Get all message ids.
         // Check for existence of email messages that are not already in the database.
         // Save them to disk and add short infos to the list.

         // At this point we have an established connection to the server.

         if (mailClient.MessageCount == 0)
         {
            // An empty mailbox returns before the folder is scanned, so mailPaths stays unchanged.
            Log.Debug("Keine neuen E-Mails zum Download gefunden.");
            return;
         }

         // Verbrauchte Zeit der Operation messen
         DateTime startTime = DateTime.Now;

         // Erst alle vorhandenen Email-Dateien in einem Rutsch laden
         List<string> existingEmails = GetExistingEmailPaths();

         // Die verfügbaren E-Mail-Nachrichten prüfen
         int availableMessages = mailClient.MessageCount;
         // Keyed by file name with the server index as value, so a message id listed twice on the
         // server is fetched only once.
         Dictionary<string, int> emailsToDownload = new Dictionary<string, int>();

         for (int i = 0; i < availableMessages; i++)
         {
            // Try to get the message id and check for existence of the email in order not to download the email twice.
            string messageId = await mailClient.LoadMessageIdAsync(i);
            // Compared with the names from GetExistingEmailPaths, which drop the read postfix. A
            // file "<id>_<14 digits>.eml" therefore still counts as "<id>.eml".
            string fileName = messageId + ".eml";
            string mailPath = Path.Combine(_emailDownloadPath, fileName);

            // Diese Mail hat noch nicht im Emailordner gelegen | Und nur in dieser Runde nicht noch einmal geladen werden
            if (!existingEmails.Contains(fileName) && !emailsToDownload.ContainsKey(fileName))
            {
               emailsToDownload.Add(fileName, i);
            }
         }

         // Anzahl erfolgreich verarbeiteter Emails
         int downloadCount = 0;

         // Die neuen Mails vom Server herunterladen
         foreach (KeyValuePair<string, int> emailToDownload in emailsToDownload)
         {
            // Alle 10 Mails die Verbindung zum Server erneuern und weiterarbeiten.
            if (++downloadCount % 10 == 0)
            {
               // Berechnung der aktuell verstrichenen Zeit in s
               double elapsedTimeSeconds = (DateTime.Now - startTime).TotalSeconds;

               Log.Debug($"Es wurden {downloadCount} Nachrichten abgeholt in {elapsedTimeSeconds}s. Verbindung wird erneuert.");

               // downloadCount is incremented before the test, so the reconnect runs before the
               // 10th, 20th, ... download. That is after 9, 19, ... completed ones.
               await mailClient.DisconnectAsync();
               await mailClient.ConnectAsync();
               await mailClient.AuthenticateAsync(mailReceiverUsername, mailReceiverPassword);
            }

            // Die aktuelle Mail im Server holen
            int messageIndex = emailToDownload.Value;
            // downloadCount is the 1-based position of this message out of emailsToDownload.Count.
            string emailPath = await mailClient.DownloadMessageAsync(messageIndex, _emailDownloadPath, downloadCount, emailsToDownload.Count);
            mailPaths.Add(emailPath);
         }
      }

      /// <summary>
      /// Returns bare file names with any read postfix removed. If scanning fails, the names
      /// gathered so far are returned and the rest count as missing, so those messages get
      /// downloaded again.
      /// </summary>
      private List<string> GetExistingEmailPaths()
      {
         List<string> existingEmailFileNames = new List<string>();

         try
         {
            // Scan for already existing emails that need not to be downloaded
            IEnumerable<string> existingEmailPaths = Directory.EnumerateFiles(_emailDownloadPath, "*.eml", SearchOption.TopDirectoryOnly);
            foreach (string existingEmail in existingEmailPaths)
            {

               // Beim Erfassen der Email die Endung _(yyyyMMddHHmmss) aus dem Dateinamen entfernen.
               string emailPath = EmailShortInfoProvider.GetEmailReadDate(existingEmail).HasValue ? RemoveReadStatusFromPath(existingEmail) : existingEmail;

               // Nur der Dateiname ist wichtig für den Download
               string fileName = Path.GetFileName(emailPath);

               existingEmailFileNames.Add(fileName);
            }
         }
         catch (Exception ex)
         {
            Log.Warn("Fehler beim Erfassen der existierenden E-Mails mit Read-Status.", ex);
         }

         return existingEmailFileNames;
      }

      /// <summary>
      /// Drops the trailing "_" plus the 14-character timestamp: a 20-character name keeps its
      /// first 5 characters. A name of 15 characters or fewer is returned unchanged, so the base
      /// name is never empty.
      /// </summary>
      private string RemoveReadStatusFromPath(string emailPath)
      {
         if (!EmailShortInfoProvider.GetEmailReadDate(emailPath).HasValue) return emailPath;

         string directory = Path.GetDirectoryName(emailPath);
         string name = Path.GetFileNameWithoutExtension(emailPath);
         string extension = Path.GetExtension(emailPath);

         if (name.Length > ReadStatusPostfix_DateTimeFormat.Length + 1)
         {
            string originalFileName = name.Substring(0, name.Length - (ReadStatusPostfix_DateTimeFormat.Length + 1));
            return Path.Combine(directory, originalFileName + extension);
         }

         return emailPath;
      }
   }
}
