using fenlaNex.Connect.Xdt.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace fenlaNex.Connect.LDT.BL
{
    public static class XdtRecordExtensions
    {
        /// <summary>
        /// Maps each supported encoding to the character-set code written into field 9106; any
        /// other encoding is rejected.
        /// </summary>
        private static readonly Dictionary<Encoding, string> LdtEncodingLookup = new Dictionary<Encoding, string>()
        {
            { Encoding.ASCII, "1" }, { Encoding.GetEncoding(437), "2" }, { Encoding.GetEncoding("ISO-8859-1"), "3" }, { Encoding.GetEncoding("ISO-8859-15"), "4" }
        };

        /// <summary>
        /// Eine Anfügung von Revisions-Datensätzen, bei der die im Ankündigungssatz angegebene Datensatzlänge nicht mehr mit
        /// der effektiven Datensatzlänge übereinstimmt, muss hinsichtlich aller Revisions-Änderungen geöffnet werden, die
        /// Länge geändert und eine neue Prüfsumme gebildet werden.
        /// Das Ändern der Länge der Datensätze muss in einem zweiten Schritt bearbeitet werden, da das anpassen der Längenfelder
        /// ggf. die Werte in diesem Kontext beeinflussen würde.
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        public static string GetAsFileContent(this IEnumerable<XdtRecord> records, Encoding encoding)
        {
            if (encoding == null)
            {
                throw new ArgumentNullException(nameof(encoding));
            }

            if (!LdtEncodingLookup.TryGetValue(encoding, out string ldtEncoding))
            {
                throw new InvalidOperationException($@"Zeichensatz {encoding.BodyName} wird vom LDT-Standard nicht unterstützt.");
            }
            var contentBuilder = new StringBuilder();

            //Erzeuge den Content aus den Datensätzen
            foreach (var record in records)
            {
                //Arbeitskopie erstellen...
                var workingRecord = (XdtRecord)record.Clone();

                //Set Zeichensatz
                var kz = workingRecord.Lines.Where(line => line.Field.Equals("9106", StringComparison.OrdinalIgnoreCase));
                foreach (var line in kz)
                {
                    line.SetValue(ldtEncoding);
                }

                //Set Prüfsumme
                var pz = workingRecord.Lines.Where(line => line.Field.Equals("9202", StringComparison.OrdinalIgnoreCase));
                foreach (var line in pz)
                {
                    // The check value is replaced by zeros of the same width, so the line length
                    // stays unchanged.
                    string checksum = "".PadLeft(line.Value.Length, '0');
                    line.SetValue(checksum);
                }

                // ToString recalculates field 8100 of the working copy, after the 9106 and 9202
                // values above have been set.
                contentBuilder.Append(workingRecord.ToString());
            }
            string content = contentBuilder.ToString();

            // Patched only after all records are joined, because the total length spans the
            // complete content.
            content = PatchTotalSizeFields(content);

            return content;
        }

        /// <summary>
        /// Patcht die Gesamtsatzlängenfelder 9202
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string PatchTotalSizeFields(string content)
        {
            // Gesamtsatzlänge
            var contentLength = content.Length;
            // Matches at any line start: three length digits, field 9202, then the value up to the
            // line end.
            content = Regex.Replace(content, @"^\d{3}9202(?<Value>[^\r|^\n|^\r\n]*)", match =>
            {
                var nValue = match.Groups["Value"].Value;
                // The total is zero-padded to the old width, e.g. 1234 into a 6-digit value gives
                // "001234". A longer number widens the line.
                return match.Value.Replace(nValue, contentLength.ToString($"d{nValue.Length}"));
            }, RegexOptions.Multiline);
            return content;
        }

        /// <summary>
        /// Returns True, when any record contains a given SatzArt.
        /// </summary>
        public static bool SatzartExists(this IEnumerable<XdtRecord> records, string satzart)
            => records.Any(record => record.Satzart.Equals(satzart, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Unlike SatzartExists, this comparison is case-sensitive.
        /// </summary>
        public static bool AnySatzartExists(this IEnumerable<XdtRecord> records, string[] satzart)
            => records.Any(record => satzart.Contains(record.Satzart));

        public static bool FieldWithValueExists(this IEnumerable<XdtRecord> records, string satzart, string field, string value)
            => records.Any(
                record =>
                {
                    return record.Satzart.Equals(satzart, StringComparison.OrdinalIgnoreCase) 
                        && record.Lines.Any(
                            line => line.Field.Equals(field, StringComparison.Ordinal) 
                                                    && line.Value.Equals(value, StringComparison.Ordinal));
                });
    }
}
