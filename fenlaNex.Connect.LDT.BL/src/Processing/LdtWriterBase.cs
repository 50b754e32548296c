using fenlaNex.Connect.Core.Transform;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    /// <summary>
    /// Holds the practice and lab settings shared by both writers, computes record and file sizes,
    /// and writes the file in the chosen character set.
    /// </summary>
    public abstract class LdtWriterBase<T> where T : class
    {
        #region Properties

        /// <summary>
        /// BSNR
        /// </summary>
        public string Bsnr { get; set; }

        /// <summary>
        /// BSNR Bezeichnung
        /// </summary>
        public string BsnrBezeichnung { get; set; }

        /// <summary>
        /// BSNR Strasse
        /// </summary>
        public string BsnrStrasse { get; set; }

        /// <summary>
        /// BSNR Postleitzahl
        /// </summary>
        public string BsnrPostleitzahl { get; set; }

        /// <summary>
        /// BSNR Ort
        /// </summary>
        public string BsnrOrt { get; set; }

        /// <summary>
        /// LANR
        /// </summary>
        public string Lanr { get; set; }

        /// <summary>
        /// Name des Arztes
        /// </summary>
        public string Arztname { get; set; }

        /// <summary>
        /// Laborbezeichnung (Fixfeld)
        /// </summary>
        public string Labor { get; set; }

        /// <summary>
        /// Laboname
        /// </summary>
        public string Laborname { get; set; }

        /// <summary>
        /// Laborstrasse
        /// </summary>
        public string LaborStrasse { get; set; }

        /// <summary>
        /// Laborpostleitzahl
        /// </summary>
        public string LaborPostleitzahl { get; set; }

        /// <summary>
        /// Laborort
        /// </summary>
        public string LaborOrt { get; set; }

        /// <summary>
        /// KBV-Prüfnummer (Mandatory Field)
        /// </summary>
        public string KbvPruefnummer { get; set; }

        /// <summary>
        /// Arztnummer (Mandatory Field)
        /// </summary>
        public string Arztnummer { get; set; }

        /// <summary>
        /// Character set of file. Default is ISO-8859-1 ("Latin-1")
        /// </summary>
        public LdtCharacterSet CharacterSet { get; set; } = LdtCharacterSet.Iso8859_1;

        public LdtFieldIdentificators FieldIdentificators { get; set; } = new LdtFieldIdentificators();

        public LdtWriteBackFileOptions WriteBackFileOptions { get; set; }

        #endregion

        protected abstract List<LdtLine> GetLines(params T[] data);

        /// <summary>
        /// Splits the lines into records at each 8000 line; lines before the first 8000 form a
        /// record of their own. Each record's character count is written into its 8100 lines as
        /// five digits, for example 123 becomes "00123". The count of all lines is written into
        /// 9202 as eight digits.
        /// </summary>
        protected void CalculatePacketSizesAndTotalSize(List<LdtLine> lines)
        {
            // Begin of Dataset
            var packetLength = 0;
            var packetLines = new List<LdtLine>();

            foreach (var t in lines)
            {
                if (t.Field == "8000" && packetLines.Count > 0)
                {
                    // Lengths are counted in characters. All four supported encodings use one byte
                    // per character, so this equals the byte count.
                    packetLength = packetLines.Sum(x => x.ToString().Length);

                    foreach (var line in packetLines)
                    {
                        if (line.Field == "8100")
                        {
                            line.Value = packetLength.ToString("d5");
                        }
                    }

                    packetLines.Clear();
                }

                packetLines.Add(t);
            }

            // Set the Packet size of the last package
            if (packetLines.Count > 0)
            {
                packetLength = packetLines.Sum(x => x.ToString().Length);
                foreach (var line in packetLines.Where(x => x.Field == "8100"))
                {
                    line.Value = packetLength.ToString("d5");
                }

                packetLines.Clear();
            }

            var ldtFileTotalSize = lines.Sum(x => x.ToString().Length);

            foreach (var line in lines.Where(x => x.Field == "9202"))
            {
                line.Value = ldtFileTotalSize.ToString("d8");
            }
        }

        /// <summary>
        /// Save a LDT file.
        /// </summary>
        /// <param name="fileName">The file name and full path (e.g. C:\TEMP\SXXYYZZZZ.LDT)</param>
        /// <param name="data">(2nd+) import packets to be included in the LDT file</param>
        public byte[] SaveToFile(string fileName, params T[] data)
        {
            var lines = GetLines(data);

            var fileContent = string.Join("", lines.Select(x => x.ToString()));

            var bytes = GetEncoding().GetBytes(fileContent);

            var encoding = GetEncoding();

            // With SingleFile the content is appended to an existing file; otherwise the file is
            // overwritten. The 9202 total covers only the content of this call.
            using (var streamWriter = new StreamWriter(fileName, WriteBackFileOptions == LdtWriteBackFileOptions.SingleFile, encoding))
            {
                streamWriter.Write(fileContent);
            }

            return bytes;
        }

        /// <summary>
        /// Generates the valid file name according to the DAK LDT-File Definition 
        /// </summary>
        /// <param name="counter">The current ldt record number for a StatusSatz (0-99)</param>
        public string GetValidFilename(int counter = 0)
        {
            char statusatzIndikator;

            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    statusatzIndikator = 'S';
                    break;
                case LdtCharacterSet.Ibm:
                    statusatzIndikator = 'X';
                    break;
                case LdtCharacterSet.Iso8859_1:
                    statusatzIndikator = 'A';
                    break;
                case LdtCharacterSet.Iso8859_15:
                    statusatzIndikator = 'Z';
                    break;
                default:
                    throw new InvalidOperationException("Character set not implemented!");
            }

            int statusatzEmpfaengerId = 1; // The recipient identification code of the status set opening header

            return $"{statusatzIndikator}{statusatzEmpfaengerId:d2}{counter:d5}.ldt";
        }

        protected Encoding GetEncoding()
        {
            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    return Encoding.ASCII;
                case LdtCharacterSet.Ibm:
                    // Code page 850 corresponds to 9106 value "2" and file-name letter 'X'.
                    return Encoding.GetEncoding(850);
                case LdtCharacterSet.Iso8859_1:
                    return Encoding.GetEncoding("ISO-8859-1");
                case LdtCharacterSet.Iso8859_15:
                    return Encoding.GetEncoding("ISO-8859-15");
                default:
                    throw new InvalidOperationException("Character set not implemented!");
            }
        }
    }
}
