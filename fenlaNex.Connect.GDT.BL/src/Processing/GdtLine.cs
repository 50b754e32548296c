using System;
using static System.String;

namespace fenlaNex.Connect.GDT.BL.Processing
{
    public class GdtLine
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public GdtLineSpecialMeaningType SpecialMeaning { get; set; }
        public bool ForceWrite { get; set; } = false;

        public GdtLine(string field, string value = "", GdtLineSpecialMeaningType specialMeaning = GdtLineSpecialMeaningType.None)
        {
            Field = field;
            Value = value?.Trim();
            SpecialMeaning = specialMeaning;
        }
        
        public GdtLine(string field, GdtLineSpecialMeaningType specialMeaning) : this(field, "", specialMeaning)
        {
        }

        public static GdtLine TryCreateFromRaw(string line)
        {
            if (line == null) throw new ArgumentNullException(nameof(line));

            int length;
            // The first three characters are the length prefix; it is parsed only to reject lines
            // whose prefix is not numeric, and its value is never compared with the line length.
            if (line.Length >= 7 && int.TryParse(line.Substring(0, 3), out length))
            {
                var field = line.Substring(3, 4);
                var value = "";
                // Seven characters hold only length and field; anything after them is the value.
                if (line.Length > 7)
                {
                    value = line.Substring(7).TrimEnd('\r', '\n');
                }

                return new GdtLine(field, value);
            }

            return null;
        }

        public override string ToString()
        {
            // Lines with an empty field or value are skipped unless ForceWrite is set.
            if (!ForceWrite && (string.IsNullOrWhiteSpace(Field) || IsNullOrWhiteSpace(Value))) return "";
            var data = $"{Field:0000}{Value}\r\n"; //According to some sources you the sender shouldn't add \r\n at the last line but the receiver should check for the existance of \r\n and if not there then add it.
            // The length counts its own three digits plus field, value and CRLF: field "6228" with
            // value "A1" gives "0116228A1\r\n".
            return $"{3 + data.Length:000}{data}";
        }
    }
}
