using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SyneRio
{
    /// <summary>
    /// Stand-in for the external SyneRio order program (a Windows program that is not to be had). The
    /// SyneRio transform writes the orders as an LDT 8218 file and starts it; it answers with an LDT file
    /// that the transform's poller reads back.
    /// Usage: SyneRio.exe &lt;8218 file&gt; &lt;result file&gt; [field=value ...]
    /// For each 8218 record it writes a record 8201 with a new order number (8310), the request's patient
    /// (8405, 3000, 3101, 3102, 3103, gender as 8407), the request's own tests (4205, 8410, 8411) and the
    /// tests chosen in the program, given as field=value arguments (e.g. 4205=NA, or 8410=NA 8411=Natrium),
    /// between a header 8220 and a footer 8221, in the request's character set (9106).
    /// </summary>
    public static class Program
    {
        private static readonly Dictionary<string, int> CodePages = new Dictionary<string, int> { { "1", 20127 }, { "2", 437 }, { "3", 28591 }, { "4", 28605 } };
        private static readonly string[] CopiedFields = { "8405", "3000", "3101", "3102", "3103", "4205", "8410", "8411" };

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Aufruf: SyneRio.exe <8218-Datei> <Ergebnisdatei> [Feld=Wert ...]");
                return 2;
            }

            // 9106 is read byte for byte first; it tells how to read the rest.
            byte[] raw = File.ReadAllBytes(args[0]);
            string charset = Parse(Encoding.GetEncoding(28605).GetString(raw)).FirstOrDefault(l => l.Key == "9106").Value ?? "4";
            Encoding encoding = Encoding.GetEncoding(CodePages.TryGetValue(charset, out int codePage) ? codePage : 28605);
            var lines = Parse(encoding.GetString(raw));
            var tests = args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToList();

            var result = new List<KeyValuePair<string, string>>();
            var header = new List<KeyValuePair<string, string>> { Line("8000", "8220"), Line("8100", ""), Line("9106", charset), Line("9103", DateTime.Now.ToString("yyyyMMdd")) };
            result.AddRange(Sized(header));

            int orderCount = 0;
            var requests = Split(lines).Where(r => r[0].Key == "8000" && r[0].Value == "8218");
            foreach (var request in requests)
            {
                var record = new List<KeyValuePair<string, string>> { Line("8000", "8201"), Line("8100", ""), Line("8310", DateTime.Now.ToString("yyMMddHHmmss") + (++orderCount).ToString("00")) };
                record.AddRange(request.Where(l => CopiedFields.Contains(l.Key)));
                string gender = request.FirstOrDefault(l => l.Key == "3110").Value;
                if (gender == "W" || gender == "M")
                {
                    record.Add(Line("8407", gender == "W" ? "2" : "1"));
                }
                record.AddRange(tests.Select(t => Line(t[0], t[1])));
                result.AddRange(Sized(record));
            }

            result.AddRange(Sized(new List<KeyValuePair<string, string>> { Line("8000", "8221"), Line("8100", ""), Line("9202", "") }));
            int total = result.Sum(LineLength);
            int footer = result.FindLastIndex(l => l.Key == "9202");
            result[footer] = Line("9202", total.ToString("d8"));

            // Written under a temporary name and moved, so the poller never reads half a file.
            string target = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            string temporary = target + ".tmp";
            File.WriteAllBytes(temporary, encoding.GetBytes(string.Concat(result.Select(l => Format(l)))));
            File.Delete(target);
            File.Move(temporary, target);
            Console.WriteLine(orderCount + " Auftrag/Aufträge nach " + target + " geschrieben.");
            return 0;
        }

        private static KeyValuePair<string, string> Line(string field, string value) => new KeyValuePair<string, string>(field, value);

        private static int LineLength(KeyValuePair<string, string> line) => 3 + 4 + line.Value.Length + 2;

        private static string Format(KeyValuePair<string, string> line) => LineLength(line).ToString("d3") + line.Key + line.Value + "\r\n";

        /// <summary>
        /// Sets the record's length (8100, five digits) to the length of all its lines.
        /// </summary>
        private static List<KeyValuePair<string, string>> Sized(List<KeyValuePair<string, string>> record)
        {
            int index = record.FindIndex(l => l.Key == "8100");
            record[index] = Line("8100", "00000");
            record[index] = Line("8100", record.Sum(LineLength).ToString("d5"));
            return record;
        }

        private static List<KeyValuePair<string, string>> Parse(string content) => content
            .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
            .Where(l => l.Length >= 7)
            .Select(l => Line(l.Substring(3, 4), l.Substring(7)))
            .ToList();

        /// <summary>
        /// Cuts the lines into records, each starting at its 8000 line.
        /// </summary>
        private static List<List<KeyValuePair<string, string>>> Split(List<KeyValuePair<string, string>> lines)
        {
            var records = new List<List<KeyValuePair<string, string>>>();
            foreach (var line in lines)
            {
                if (line.Key == "8000" || records.Count == 0)
                {
                    records.Add(new List<KeyValuePair<string, string>>());
                }
                records[records.Count - 1].Add(line);
            }
            return records;
        }
    }
}
