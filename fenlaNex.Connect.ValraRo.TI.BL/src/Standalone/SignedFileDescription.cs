/*
 * Loads and saves SignedFileDescription records, each pairing a KimAddress with a FileName, as XML
 * files. GetDescriptions reads every top-level *.xml file in a folder through GetDescription and
 * LoadFromXmlFile. A file that fails to load is logged as a warning and skipped, so one bad file
 * does not stop the scan. SaveToXmlFile writes with the same XmlSerializer type that the load path
 * reads back.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    public static class SignedFileDescriptionProvider
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SignedFileDescriptionProvider));

        /// <summary>
        /// Liefert die Beschreibungen der signierten Dateien im angegebenen Verzeichnis
        /// </summary>
        /// <param name="pathOfSignedFiles"></param>
        /// <returns></returns>
        public static List<SignedFileDescription> GetDescriptions(string pathOfSignedFiles)
        {
            List<SignedFileDescription> descriptions = new List<SignedFileDescription>();

            // An empty folder gives an empty list, but a missing folder makes EnumerateFiles
            // throw, and this enumeration sits outside the try block.
            foreach (string xmlfile in Directory.EnumerateFiles(pathOfSignedFiles, "*.xml", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    descriptions.Add(GetDescription(xmlfile));
                }
                catch (Exception ex)
                {
                    Log.Warn($"Fehler beim Laden der Beschreibung für {xmlfile}. Datei wird ignoriert.", ex);
                }
            }

            return descriptions;
        }

        public static void SaveToXmlFile(SignedFileDescription description, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SignedFileDescription));
            // StreamWriter with a path replaces any existing file rather than appending to it.
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, description);
            }
        }

        private static SignedFileDescription GetDescription(string filePath)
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

            // The comparison ignores case, so a name ending in ".XML" is loaded too.
            if (filePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                return LoadFromXmlFile(filePath);
            }
            else throw new InvalidOperationException("Dateityp wird nicht unterstützt. " + filePath);
        }

        private static SignedFileDescription LoadFromXmlFile(string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SignedFileDescription));

            using (StreamReader xmlReader = new StreamReader(filePath))
            {
                SignedFileDescription infos = (SignedFileDescription)serializer.Deserialize(xmlReader);

                return infos;
            }
        }
    }

    public class SignedFileDescription
    {
        /// <summary>
        /// The XML element name "KimAdress" differs from the property name; changing it would stop
        /// existing files from filling KimAddress.
        /// </summary>
        [XmlElement("KimAdress")]
        public string KimAddress { get; set; } = null;

        [XmlElement("FileName")]
        public string FileName { get; set; } = null;
    }
}
