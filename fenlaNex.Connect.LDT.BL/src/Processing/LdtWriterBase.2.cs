/*
 * Holds the sender, laboratory and character-set settings shared by the LDT writers and turns a
 * subclass's line list into encoded bytes on disk. SaveToFile calls the subclass's GetLines, joins
 * the lines, converts them to the encoding chosen by CharacterSet and either overwrites or appends
 * to the file. GetValidFilename and GetEncoding derive the file-name letter and the encoding from
 * the same setting. Subclasses call CalculatePacketSizesAndTotalSize at the end of GetLines to
 * fill the size fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public abstract class LdtWriterBase<T> where T : class
    {
        public LdtCharacterSet CharacterSet { get; set; } = LdtCharacterSet.Iso8859_1;

        protected abstract List<LdtLine> GetLines(params T[] data);

        public string Bsnr { get; set; }                     //Betriebsstättennummer (BSNR)
        public string BsnrBezeichnung { get; set; }       //Bezeichnung zur Betriebsstättennummer
        public string BsnrStrasse { get; set; }          //Strassenbezeichnung zur BSNR
        public string BsnrPostleitzahl { get; set; }                //Postleitzahl zur BSNR
        public string BsnrOrt { get; set; }              //Ortsbezeichnung zur BSNR
        public string Lanr { get; set; }              //Arztnummer/LANR
        public string Arztname { get; set; }    //Name des Arztes
        public string Labor { get; set; }       // Kundennummer Labor
        public string Laborname { get; set; }    // Name des Labors
        public string LaborStrasse { get; set; }       //Strasse des Labors
        public string LaborPostleitzahl { get; set; }           // Postleitzahl des Labors
        public string LaborOrt { get; set; }           // Ort des Labors
        public string KbvPruefnummer { get; set; }     // KBV-Pruefnummer
        public string Arztnummer { get; set; } //Arztnummer 7-stellig
        /// <summary>
        /// Internal setter: only code in the same assembly chooses between overwriting and
        /// appending.
        /// </summary>
        public LdtWriteBackFileOptions WriteBackFileOptions { get; internal set; }

        public LdtFieldIdentificators FieldIdentificators { get; set; } = new LdtFieldIdentificators();

        /// <summary>
        /// A packet runs from one 8000 line to the next, and lines before the first 8000 form their
        /// own packet. Each 8100 line gets its packet's summed string length as five digits, e.g.
        /// lines of 10, 12 and 20 characters give "00042"; each 9202 line then gets the length of
        /// all lines as eight digits. Placeholders must already have the final width, because
        /// lengths are measured before they are overwritten.
        /// </summary>
        protected void CalculatePacketSizesAndTotalSize(List<LdtLine> lines)
        {
            int packetSize = 0,
                totalSize = 0;
            List<LdtLine> packet = new List<LdtLine>();
            // Calculate packet sizes: Set current packet size for every packet
            foreach (LdtLine line in lines)
            {
                if (line.Field == "8000" && packet.Count > 0)
                {
                    packetSize = packet.Sum(x => x.ToString().Length);
                    foreach (var peek in packet)
                    {
                        if (peek.Field == "8100") peek.Value = packetSize.ToString("d5");
                    }
                    packet.Clear();
                }
                packet.Add(line);
            }
            // Closes the last packet, which has no following 8000 line to trigger it.
            if (packet.Count > 0)
            {
                packetSize = packet.Sum(x => x.ToString().Length);
                foreach (var peek in packet.Where(x => x.Field == "8100"))
                {
                    peek.Value = packetSize.ToString("d5");
                }
                packet.Clear();
            }

            // Calculate total size: Set total packet size for end line (FK 9202)
            totalSize = lines.Sum(x => x.ToString().Length);
            foreach (var endLine in lines.Where(x => x.Field == "9202"))
            {
                endLine.Value = totalSize.ToString("d8");
            }
        }

        /// <summary>
        /// Returns only the bytes converted in this call, even when they are appended to an
        /// existing file.
        /// </summary>
        public byte[] SaveToFile(string filename, params T[] data)
        {
            var lines = GetLines(data);
            string content = string.Join("", lines.Select(x => x.ToString()));

            // Characters the target encoding cannot represent are replaced by its fallback during
            // the conversion.
            byte[] rawdata = Encoding.Default.GetBytes(content);
            var enc = GetEncoding();
            var converted = Encoding.Convert(Encoding.Default, enc, rawdata);

            if (WriteBackFileOptions == LdtWriteBackFileOptions.PerOrder)
            {
                System.IO.File.WriteAllBytes(filename, converted);
                return converted;
            }
            else 
            {
                // OpenWrite creates a missing file and the seek to the end makes each call append,
                // so repeated calls accumulate output in one file.
                using (var stream = System.IO.File.OpenWrite(filename))
                {
                    stream.Seek(0, System.IO.SeekOrigin.End);
                    stream.Write(converted, 0, converted.Length);
                }
                return converted;
            }
        }

        /// <summary>
        /// Example: Iso8859_1 with counter 42 gives "A0100042.ldt", made of the letter, the fixed
        /// number 1 as two digits and the counter as five digits.
        /// </summary>
        public string GetValidFilename(int counter = 0)
        {
            char cs;
            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii: cs = 'S'; break;
                case LdtCharacterSet.Ibm: cs = 'X'; break;
                case LdtCharacterSet.Iso8859_1: cs = 'A'; break;
                case LdtCharacterSet.Iso8859_15: cs = 'Z'; break;
                default:
                    throw new InvalidOperationException("Character set not implemented!");
            }

            return string.Format("{0}{1:d2}{2:d5}.ldt", cs, 1, counter);       // Filename is always 1 char (cs) and 2 char (header +d2)
        }

        /// <summary>
        /// Must agree with the 9106 code the writers emit for the same CharacterSet.
        /// </summary>
        protected Encoding GetEncoding()
        {
            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    return Encoding.ASCII;
                case LdtCharacterSet.Ibm:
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
