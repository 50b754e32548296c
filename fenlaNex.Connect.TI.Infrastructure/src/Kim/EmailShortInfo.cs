/*
 * Builds and stores short summaries of saved emails: each .eml file is parsed with MimeKit and
 * each .xml file is deserialized into an EmailShortInfo, and GetEmailShortInfos collects them for
 * one folder, newest first. The read state is not kept inside the file but in its name, as a
 * trailing "_" plus a 14-digit timestamp before the extension. GetEmailReadDate parses that
 * suffix. MarkEmailAsRead renames the file to add or refresh the suffix and updates FilePath and
 * Read on the object it is given. Because marking changes the file name, callers must use the
 * updated FilePath afterwards.
 */
using log4net;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace fenlaNex.Connect.TI.Infrastructure.Kim
{
   /// <summary>
   /// Flat, XML-serializable summary of one email. The XmlElement attributes set the element names,
   /// so TextBody is written as "Body" and SentSuccessfully as "Success".
   /// </summary>
   public class EmailShortInfo
   {
      [XmlElement("From")]
      public string From { get; set; }

      [XmlElement("To")]
      public string To { get; set; }

      [XmlElement("Subject")]
      public string Subject { get; set; }

      [XmlElement("Body")]
      public string TextBody { get; set; }

      [XmlElement("Date")]
      public string Date { get; set; }

      [XmlElement("MessageId")]
      public string MessageId { get; set; }

      [XmlElement("FilePath")]
      public string FilePath { get; set; }

      /// <summary>
      /// Each file name is written as its own repeated "Attachment" element, not inside a wrapping
      /// list element.
      /// </summary>
      [XmlElement("Attachment")]
      public List<string> Attachments { get; set; }

      [XmlElement("Headers")]
      public string Headers { get; set; }

      [XmlElement("DeliveryNotificationDate")]
      public string DeliveryNotificationDate { get; set; }

      [XmlElement("ServiceIdentifier")]
      public string ServiceIdentifier { get; set; }

      /// <summary>
      /// On load this is set to true when the file name has a read suffix; a true value
      /// deserialized from XML is kept even when the name has no suffix.
      /// </summary>
      [XmlElement("Read")]
      public bool Read { get; set; }

      [XmlElement("Success")]
      public bool SentSuccessfully { get; set; } = false;

      [XmlElement("RequestDeliveryNotification")]
      public bool RequestDeliveryNotification { get; set; } = false;

      [XmlElement("DeliveryNotificationReceived")]
      public bool DeliveryNotificationReceived { get; set; } = false;

      /// <summary>
      /// The same format writes Date in GetShortInfo and parses it again when sorting, so any Date
      /// in another format sorts as DateTime.MinValue.
      /// </summary>
      public static string DateFormat = "dd.MM.yyyy HH:mm:ss";
   }

   public static class EmailShortInfoProvider
   {
      private static readonly ILog Log = LogManager.GetLogger(typeof(EmailShortInfoProvider));

      /// <summary>
      /// The suffix is "_" plus 14 digits, 15 characters in all, placed before the extension:
      /// "msg.eml" becomes "msg_" followed by the 14-digit timestamp and ".eml".
      /// </summary>
      private const string EmailFile_ReadStatusPostfix_DateTimeFormat = "yyyyMMddHHmmss";

      /// <summary>
      /// fileExtension is passed as a search pattern such as "*.eml" and only the top folder is
      /// searched. A file that fails to load is logged and skipped, so one broken file does not
      /// stop the listing. An empty folder gives an empty list.
      /// </summary>
      public static List<EmailShortInfo> GetEmailShortInfos(string emailFolderPath, string fileExtension)
      {
         List<EmailShortInfo> emailShortInfos = new List<EmailShortInfo>();

         foreach (string file in Directory.EnumerateFiles(emailFolderPath, fileExtension, SearchOption.TopDirectoryOnly))
         {
            try
            {
               emailShortInfos.Add(GetEmailShortInfo(file));
            }
            catch (Exception x)
            {
               Log.Warn($"Fehler beim Erstellen der Emailinformation für {file}. Datei wird ignoriert.", x);
               continue;
            }
         }

         // Sorts newest first by Date, parsed with the invariant culture. A null or unparseable
         // Date becomes DateTime.MinValue, so those entries come last.
         emailShortInfos = emailShortInfos
                           .OrderByDescending(x => { return (DateTime.TryParseExact(x.Date, EmailShortInfo.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)) ? date : DateTime.MinValue; })
                           .ToList();
                        
         return emailShortInfos;
      }

      /// <summary>
      /// StreamWriter(path) replaces any existing file at filePath.
      /// </summary>
      public static void SaveToXmlFile(EmailShortInfo emailInfo, string filePath)
      {
         XmlSerializer xmlSerializer = new XmlSerializer(typeof(EmailShortInfo));
         using (StreamWriter streamWriter = new StreamWriter(filePath))
         {
            xmlSerializer.Serialize(streamWriter, emailInfo);
         }
      }

      /// <summary>
      /// Maps the message fields to plain strings. Headers are flattened into "Field: Value" pairs
      /// joined with ", ". FilePath and Read are left unset here; the callers set them from the
      /// file path.
      /// </summary>
      public static EmailShortInfo GetShortInfo(MimeMessage mimeMessage)
      {
         var shortInfo = new EmailShortInfo()
         {
            MessageId = mimeMessage.MessageId,
            From = mimeMessage.From.ToString(),
            To = mimeMessage.To.ToString(),
            Subject = mimeMessage.Subject,
            TextBody = mimeMessage.TextBody,
            Date = mimeMessage.Date.ToString(EmailShortInfo.DateFormat),
            Headers = string.Join(", ", mimeMessage.Headers.Select(x => x.Field + ": " + x.Value).ToList()),
            ServiceIdentifier = GetKimServiceIdentifierFromHeaders(mimeMessage),
            Attachments = mimeMessage.Attachments.Select(x => x.ContentDisposition.FileName).ToList()
         };

         return shortInfo;
      }

      private static string GetKimServiceIdentifierFromHeaders(MimeMessage mimeMessage)
      {
         return mimeMessage?.Headers["X-KIM-Dienstkennung"];
      }

      /// <summary>
      /// The whole message is parsed with MimeKit, and the read flag comes only from the file name.
      /// </summary>
      public static EmailShortInfo LoadFromEmlFile(string filePath)
      {
         // Parse .eml file
         MimeMessage mimeMessage = MimeMessage.Load(filePath);
         EmailShortInfo shortInfo = GetShortInfo(mimeMessage);

         shortInfo.FilePath = filePath;

         if (IsEmailRead(filePath))
         {
            shortInfo.Read = true;
         }

         return shortInfo;
      }

      /// <summary>
      /// Chooses the loader by extension, ignoring case. Anything other than .eml or .xml throws,
      /// and GetEmailShortInfos catches that and logs it.
      /// </summary>
      private static EmailShortInfo GetEmailShortInfo(string filePath)
      {
         if (filePath == null)
         {
            throw new ArgumentNullException(nameof(filePath));
         }

         if (filePath.Trim().Length == 0)
         {
            throw new ArgumentException("Ungültiger Dateipfad.", nameof(filePath));
         }

         if (!File.Exists(filePath))
         {
            throw new FileNotFoundException("Die Datei unter dem angegebenen Pfad wurde nicht gefunden.", filePath);
         }

         if (filePath.EndsWith(".eml", StringComparison.OrdinalIgnoreCase))
         {
            return LoadFromEmlFile(filePath);
         }
         else if (filePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
         {
            return LoadFromXmlFile(filePath);
         }

         throw new InvalidOperationException("Dateityp wird nicht unterstützt. " + filePath);
      }

      private static EmailShortInfo LoadFromXmlFile(string filePath)
      {
         XmlSerializer xmlSerializer = new XmlSerializer(typeof(EmailShortInfo));
         using (StreamReader streamReader = new StreamReader(filePath))
         {
            EmailShortInfo emailInfo = (EmailShortInfo)xmlSerializer.Deserialize(streamReader);
            // The FilePath stored in the XML is replaced by the path the file was actually loaded
            // from.
            emailInfo.FilePath = filePath;

            if (IsEmailRead(filePath))
            {
               emailInfo.Read = true;
            }

            return emailInfo;
         }
      }

      private static bool IsEmailRead(string filePath)
      {
         return GetEmailReadDate(filePath).HasValue;
      }

      /// <summary>
      /// Invalid input or a missing file is only logged, and nothing is thrown. An unread file gets
      /// a suffix added; a read file has its old suffix swapped for the current time. If the rename
      /// fails, the error is logged and the object keeps its old FilePath and Read values.
      /// </summary>
      public static void MarkEmailAsRead(EmailShortInfo emailToRead)
      {
         if(emailToRead == null || string.IsNullOrWhiteSpace(emailToRead.FilePath) || !File.Exists(emailToRead.FilePath))
         {
            Log.Error($"Ungültige Emaildaten übergeben oder Datei existiert nicht {emailToRead?.FilePath}. Email kann nicht als gelesen markiert werden.");
            return;
         }

         string filePath = null;

         try
         { 
            if (IsEmailRead(emailToRead.FilePath))
            {
               // Bereits als gelesen markiert. Datei umbenennen aktualisiert den Zeitstempel. 
               filePath = ActualizeEmailReadDate(emailToRead.FilePath);               
            }
            else
            {
               filePath = AddReadStatusToFileName(emailToRead.FilePath);
            }

            // Work with actualized file path
            if(filePath != emailToRead.FilePath)
            {
               // The two paths are equal only when a refresh falls in the same second as the old
               // timestamp; the move is skipped then.
               File.Move(emailToRead.FilePath, filePath);
               emailToRead.FilePath = filePath;
            }

            emailToRead.Read = true;

            Log.Info("Email wurde als gelesen markiert: " + filePath);
         }
         catch (Exception ex)
         {
            Log.Error("Fehler beim Markieren der Email als gelesen: " + filePath, ex);            
         }  
      }

      /// <summary>
      /// Looks at the name without its extension. The last 15 characters must be "_" followed by 14
      /// digits that parse exactly in the suffix format; otherwise the result is null. Example:
      /// "msg_" plus 14 valid digits plus ".eml" gives that timestamp, while "msg.eml" gives null
      /// because the name is too short.
      /// </summary>
      public static DateTime? GetEmailReadDate(string filePath)
      {
         if (string.IsNullOrWhiteSpace(filePath))
         {
            return null;
         }

         var filenameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);

         if (filenameWithoutExtension.Length < EmailFile_ReadStatusPostfix_DateTimeFormat.Length + 1)
         {
            return null;
         }

         var extensionDateTime = filenameWithoutExtension.Substring(filenameWithoutExtension.Length - (EmailFile_ReadStatusPostfix_DateTimeFormat.Length + 1));

         if (!extensionDateTime.StartsWith("_"))
         {
            return null;
         }

         extensionDateTime = extensionDateTime.Substring(1);

         if (DateTime.TryParseExact(extensionDateTime, EmailFile_ReadStatusPostfix_DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDateTime))
         {
            return parsedDateTime;
         }

         return null;
      }

      /// <summary>
      /// Strips the old suffix, then appends a new one with the current local time.
      /// </summary>
      private static string ActualizeEmailReadDate(string filePath)
      {
         string filePathWithoutReadStatus = RemoveReadStatusFromFileName(filePath);

         return AddReadStatusToFileName(filePathWithoutReadStatus);
      }

      private static string AddReadStatusToFileName(string filePath)
      {
         var directory = Path.GetDirectoryName(filePath);
         var name = Path.GetFileNameWithoutExtension(filePath);
         var extension = Path.GetExtension(filePath);

         // Local time at one-second resolution, so two renames within the same second produce the
         // same name.
         string extensionDateTime = DateTime.Now.ToString(EmailFile_ReadStatusPostfix_DateTimeFormat);
         string newFileName = name + "_" + extensionDateTime + extension;

         return Path.Combine(directory, newFileName);
      }

      private static string RemoveReadStatusFromFileName(string filePath)
      {
         // The IsEmailRead guard means the name has at least 15 characters, so the Substring below
         // cannot go out of range.
         if (!IsEmailRead(filePath)) return filePath;

         var directory = Path.GetDirectoryName(filePath);
         var name = Path.GetFileNameWithoutExtension(filePath);
         var extension = Path.GetExtension(filePath);

         var read_status_charCount = EmailFile_ReadStatusPostfix_DateTimeFormat.Length + 1;
         var originalFileName = name.Substring(0, name.Length - read_status_charCount);

         return Path.Combine(directory, originalFileName + extension);
      }
   }
}
