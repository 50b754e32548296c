using MimeKit;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    /// <summary>
    /// Stellt eine reduzierte Darstellung zu einer empfangenen Email dar
    /// </summary>
    public class EmailShortInfo
    {
        /// <summary>
        /// Der Absender der Email
        /// </summary>
        [XmlElement("From")]
        public string From { get; set; }

        /// <summary>
        /// Der Empfänger der Email
        /// </summary>
        [XmlElement("To")]
        public string To { get; set; }

        /// <summary>
        /// Der Betreff der Email
        /// </summary>
        [XmlElement("Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// Der Plaintext der Email
        /// </summary>
        [XmlElement("Body")]
        public string TextBody { get; set; }

        /// <summary>
        /// Liefert das Datum der Email in angegebenem Format <see cref="EmailShortInfo.DateFormat"/>
        /// </summary>
        [XmlElement("Date")]
        public string Date { get; set; }

        /// <summary>
        /// Liefert die MessageId der Email
        /// </summary>
        [XmlElement("MessageId")]
        public string MessageId { get; set; }

        /// <summary>
        /// Liefert den absoluten Dateipfad zu der Email
        /// </summary>
        [XmlElement("FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// Liefert die Anhangsbezeichung
        /// </summary>
        [XmlElement("Attachment")]
        public List<string> Attachments { get; set; }

        /// <summary>
        /// Liefert die Header der kompletten Email als String
        /// </summary>
        [XmlElement("Headers")]
        public string Headers { get; set; }

        /// <summary>
        /// Liefert das Datum der Zustellungsbestätigung in angegebenem Format <see cref="EmailShortInfo.DateFormat"/>
        /// </summary>
        [XmlElement("DeliveryNotificationDate")]
        public string DeliveryNotificationDate { get; set; }

        /// <summary>
        /// Flag der True ist, wenn die Email erfolgreich versendet werden konnte
        /// </summary>
        [XmlElement("Success")]
        public bool SentSuccessfully { get; set; } = false;

        /// <summary>
        /// Liefert <see langword="true"/>, wenn ein Empfangsbestätigung vom Postfachdienst erwartet wird.
        /// </summary>
        [XmlElement("RequestDeliveryNotification")]
        public bool RequestDeliveryNotification { get; set; } = false;

        /// <summary>
        /// Gibt an, ob die Empfangsbestätigung bereits empfangen wurde. Liefert <see langword="true"/>, wenn die Zustellungsbestätigung empfangen wurde, andernfalls <see langword="false"/>
        /// </summary>
        [XmlElement("DeliveryNotificationReceived")]
        public bool DeliveryNotificationReceived { get; set; } = false;

        /// <summary>
        /// "HH" is the 24-hour clock, so 14:05 and 02:05 are written differently; the value is
        /// static and mutable, and changing it breaks parsing of dates already stored.
        /// </summary>
        public static string DateFormat  = "dd.MM.yyyy HH:mm:ss";
    }

    /// <summary>
    /// Builds EmailShortInfo objects from .eml files or from XML files saved earlier, and saves
    /// them as XML.
    /// </summary>
    public static class EmailShortInfoProvider
    {
        /// <summary>
        /// Liefert eine Liste von allen empfangenen Email
        /// </summary>
        /// <returns></returns>
        public static List<EmailShortInfo> GetEmailShortInfos(string emailFolderPath, string fileExtension)
        {
            List<EmailShortInfo> allItems = new List<EmailShortInfo>();

            // fileExtension is used as a search pattern such as "*.eml"; files it matches that are
            // neither .eml nor .xml throw in GetEmailShortInfo and are only logged.
            foreach(string emlFile in Directory.EnumerateFiles(emailFolderPath, fileExtension, SearchOption.TopDirectoryOnly))
            {
                try
                {
                    allItems.Add(GetEmailShortInfo(emlFile));
                }
                catch(Exception ex)
                {
                    Log.Warn($"Fehler beim Erstellen der Emailinformation für {emlFile}. Datei wird ignoriert.", ex);
                }
            }

            // Soirtieren nach letztem Eingang
            allItems = allItems.OrderByDescending(x =>
            {
                // A date that does not parse yields DateTime.MinValue, so such entries sort to the
                // end instead of throwing. Dates stored earlier in 12-hour form can still be
                // ordered wrongly.
                DateTime.TryParseExact(x.Date, EmailShortInfo.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime convertedTime);

                return convertedTime;
            })
            .ToList();

            return allItems;
        }

        public static void SaveToXmlFile(EmailShortInfo emailInfo, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(EmailShortInfo));
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, emailInfo);
            }
        }

        public static EmailShortInfo GetShortInfo(MimeMessage mimeMessage)
        {
            EmailShortInfo emailShortInfo = new EmailShortInfo()
            {
                MessageId = mimeMessage.MessageId,
                From = mimeMessage.From.ToString(),
                To = mimeMessage.To.ToString(),
                Subject = mimeMessage.Subject,
                TextBody = mimeMessage.TextBody,
                Date = mimeMessage.Date.ToString(EmailShortInfo.DateFormat),
                Headers = string.Join(", ", mimeMessage.Headers.Select(x => $"{x.Field}: {x.Value}").ToList()),
                Attachments = mimeMessage.Attachments.Select(x => x.ContentDisposition.FileName).ToList(),
            };

            return emailShortInfo;
        }

        /// <summary>
        /// Lädt die Emailinfo aus der angegebenen mit MimeKit erstellten Email-Datei
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static EmailShortInfo LoadFromEmlFile(string filePath)
        {
            var message = MimeKit.MimeMessage.Load(filePath, CancellationToken.None);
            EmailShortInfo emailInfo = GetShortInfo(message);
            // FilePath is set only for .eml sources; for XML sources it comes from whatever was
            // stored.
            emailInfo.FilePath = filePath;

            return emailInfo;
        }

        private static EmailShortInfo GetEmailShortInfo(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            if (filePath.Trim().Length == 0)
            {
                throw new ArgumentException("Ungültiger Dateipfad.", "filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException($"Die Datei unter dem angegebenen Pfad wurde nicht gefunden.", filePath);
            }

            // Decides the loader by extension, case-insensitive; .eml is checked first.
            if (filePath.EndsWith(".eml", StringComparison.OrdinalIgnoreCase))
            {
                return LoadFromEmlFile(filePath);
            }
            else if (filePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                return LoadFromXmlFile(filePath);
            }
            else throw new InvalidOperationException("Dateityp wird nicht unterstützt. " + filePath);
        }

        private static EmailShortInfo LoadFromXmlFile(string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(EmailShortInfo));

            using (StreamReader xmlReader = new StreamReader(filePath))
            {
                EmailShortInfo infos = (EmailShortInfo)serializer.Deserialize(xmlReader);

                return infos;
            }
        }


        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(EmailShortInfoProvider));
    }
}
