/*
 * Copies files into a configured archive folder under names stamped with the current local time,
 * and later deletes archived files whose stamp is older than a configured number of days.
 * ArchivingFiles hands each file to ArchiveFile, which builds the target name via
 * GetFilePathForArchiveFile and retries failed copies. CleanUpArchiveFolder reads the stamp back
 * out of each name with ArchiveFileFindPattern, so both sides depend on the same 17-digit stamp
 * layout. Both public methods do nothing while ArchivingEnabled is false.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone
{
    /// <summary>
    /// fenlaNex-unabhängige Komponente, die Daten archiviert und Archivdaten, die das Ablaufdatum überschritten haben,
    /// löscht.
    /// </summary>
    public class DataBoxMessageArchiver
    {
        /// <summary>
        /// Number of retries after the first failed copy, so one file gets at most 11 copy attempts
        /// before the IOException escapes.
        /// </summary>
        private const int MaximumFailureCount = 10;

        /// <summary>
        /// Das Muster, das von den Archivdateinamen erfüllt sein muss.
        /// Beispiel: Datum_Zaehler_20170609105829018.mtv
        /// </summary>
        private const string ArchiveFileFindPattern = @"_(?<year>\d{4}?)(?<month>\d{2}?)(?<day>\d{2}?)(?<hour>\d{2}?)(?<minute>\d{2}?)(?<second>\d{2}?)(?<millisecond>\d{3}?)$";

        #region Felder

        /// <summary>
        /// Einstellungen des fenlaNex-unabhängigen Templaters.
        /// </summary>
        private readonly DataBoxSetting databoxSetting;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DataBoxMessageArchiver"/>-Klasse.
        /// </summary>
        /// <param name="databoxSetting">Einstellungen des fenlaNex-unabhängigen Templaters.</param>
        /// <exception cref="ArgumentNullException">
        /// Der Wert des Parameters ist NULL (Nothing in Visual Basic).
        /// </exception>
        public DataBoxMessageArchiver(DataBoxSetting databoxSetting)
        {
            if (databoxSetting == null)
                throw new ArgumentNullException(nameof(databoxSetting));

            // The archive path is required even when archiving is disabled, so a blank path is
            // rejected at construction.
            if (string.IsNullOrWhiteSpace(databoxSetting.ArchivingPath))
                throw new ArgumentException($@"Der Parameter darf nicht null oder leer sein.", nameof(databoxSetting));

            this.databoxSetting = databoxSetting;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Archiviert die übergebenen Dateien im Archivverzeichnis.
        /// </summary>
        /// <param name="filesToArchive">Zu archivierende Dateien.</param>
        /// <exception cref="ArgumentNullException">
        /// Der Wert des Parameters ist NULL (Nothing in Visual Basic).
        /// </exception>
        public void ArchivingFiles(string[] filesToArchive)
        {
            if (filesToArchive == null)
                throw new ArgumentNullException(nameof(filesToArchive));

            // A disabled archive or an empty array returns without creating the folder or copying
            // anything.
            if (this.databoxSetting.ArchivingEnabled && filesToArchive.Length > 0)
            {
                Debug.Assert(!string.IsNullOrWhiteSpace(this.databoxSetting.ArchivingPath));

                // This creates ArchivingPath itself, including any missing parent directories.
                string archiveDirectoryPath = this.databoxSetting.ArchivingPath;
                if (!Directory.Exists(archiveDirectoryPath))
                    Directory.CreateDirectory(archiveDirectoryPath);

                // Files are copied, not moved, so the originals stay in place. If one file still
                // fails after all retries, its exception ends the loop and the remaining files are
                // not archived.
                foreach (var fileToArchive in filesToArchive)
                    ArchiveFile(fileToArchive, this.databoxSetting.ArchivingPath);
            }
        }

        /// <summary>
        /// Bereinigt ggf. den Archivordner.
        /// </summary>
        public void CleanUpArchiveFolder()
        {
            if (this.databoxSetting.ArchivingEnabled)
            {
                // The wildcard only preselects names containing an underscore and a dot; the regex
                // below does the real check. The folder must already exist, or
                // Directory.EnumerateFiles throws.
                foreach (var archiveFilePath in Directory.EnumerateFiles(this.databoxSetting.ArchivingPath, "*_*.*"))
                {
                    // Prüfe, ob der Archivdateiname mit einem typischen Zeitstempel endet.
                    Match match = Regex.Match(Path.GetFileNameWithoutExtension(archiveFilePath), ArchiveFileFindPattern);
                    // Files whose name lacks the trailing underscore plus 17 digits are skipped
                    // without a trace message.
                    if (match.Success)
                    {
                        // Zeitstempel im Archivdateinamen ermitteln.
                        string year = match.Groups["year"]?.Value;
                        string month = match.Groups["month"]?.Value;
                        string day = match.Groups["day"]?.Value;
                        string hour = match.Groups["hour"]?.Value;
                        string minute = match.Groups["minute"]?.Value;
                        string second = match.Groups["second"]?.Value;
                        string milliSecond = match.Groups["millisecond"]?.Value;

                        if (!string.IsNullOrWhiteSpace(year) && !string.IsNullOrWhiteSpace(month) && !string.IsNullOrWhiteSpace(day) && !string.IsNullOrWhiteSpace(hour) && !string.IsNullOrWhiteSpace(minute) && !string.IsNullOrWhiteSpace(second) && !string.IsNullOrWhiteSpace(milliSecond))
                        {
                            // Reorders the digits from yyyyMMddHHmmssfff into dd.MM.yyyy
                            // HH:mm:ss.fff so the de-DE culture below can parse them. Digits that
                            // form no valid time, such as month 13, make TryParse fail, and the
                            // file is kept.
                            string timeStamp = $"{day}.{month}.{year} {hour}:{minute}:{second}.{milliSecond}";

                            // Prüfe, ob die Archivdatei kürzer als die Speicheranzahl-Tage existiert.
                            if (DateTime.TryParse(timeStamp, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out DateTime timeStampValue))
                            {
                                // With ArchivingPeriod 30, a file is deleted once its stamp lies
                                // more than 30 days before the current local time. Local time is
                                // also what GetFilePathForArchiveFile writes into the name.
                                if (timeStampValue < DateTime.Now.Subtract(TimeSpan.FromDays(this.databoxSetting.ArchivingPeriod)))
                                {
                                    Trace.WriteLine($@"Archiv-Datei '{archiveFilePath}' wird gelöscht.");
                                    File.Delete(archiveFilePath);
                                }
                            }
                            else
                            {
                                Trace.WriteLine($@"Archiv-Datei '{archiveFilePath}' weist keinen gültigen Zeitstempel im Dateinamen auf ({timeStamp}). Datei wird ignoriert und nicht gelöscht.");
                            }
                        }
                        else
                        {
                            Trace.WriteLine($@"Archiv-Datei '{archiveFilePath}' weist keinen gültigen Zeitstempel im Dateinamen auf. Datei wird ignoriert und nicht gelöscht.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Archiviert die übergebene Datei im Archivverzeichnis.
        /// </summary>
        /// <param name="sourceFilePath">Pfad der zu archivierende Datei.</param>
        private void ArchiveFile(string sourceFilePath, string destinationFolderPath)
        {
            Debug.Assert(!string.IsNullOrWhiteSpace(sourceFilePath));
            Debug.Assert(!string.IsNullOrWhiteSpace(destinationFolderPath));

            // Counts failed attempts for the exception filter below. Once it reaches
            // MaximumFailureCount, the filter no longer matches and the IOException propagates to
            // the caller.
            int failureCount = 0;
            while (true)
            {
                try
                {
                    // The name is rebuilt on every attempt, so a retry gets a fresh timestamp.
                    // File.Copy without overwrite throws IOException if the target already exists,
                    // and the new name lets a retry avoid that.
                    string archiveDataPath = GetFilePathForArchiveFile(sourceFilePath, destinationFolderPath);
                    File.Copy(sourceFilePath, archiveDataPath);
                    break;
                }
                // Kapsele Dateisystemausnahmen.
                catch (IOException) when (failureCount < MaximumFailureCount)
                {
                    // Only IOException and its subclasses are retried. Other exceptions, such as
                    // missing access rights, leave at once.
                    failureCount++;
                    continue;
                }
            }
        }

        /// <summary>
        /// Inserts the current stamp between the file's base name and its extension, for example
        /// "report.xml" becomes "report_" plus 17 digits plus ".xml" inside the destination folder.
        /// This is exactly the shape CleanUpArchiveFolder later matches.
        /// </summary>
        private string GetFilePathForArchiveFile(string sourceFilePath, string destinationFolderPath)
        {
            Debug.Assert(!string.IsNullOrWhiteSpace(sourceFilePath));
            Debug.Assert(!string.IsNullOrWhiteSpace(destinationFolderPath));

            string fileNameWithExtension = Path.GetFileName(sourceFilePath);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(sourceFilePath);
            string extension = Path.GetExtension(sourceFilePath);
            // HH gives 24-hour time and fff gives milliseconds, in the same digit order as the
            // named groups of ArchiveFileFindPattern. Two copies of the same file within one
            // millisecond get the same name.
            string archiveFileName = $"{fileNameWithoutExtension}_{DateTime.Now.ToString(@"yyyyMMddHHmmssfff")}{extension}";
            string archiveFilePath = Path.Combine(destinationFolderPath, archiveFileName);

            return archiveFilePath;
        }

        #endregion
    }
}
