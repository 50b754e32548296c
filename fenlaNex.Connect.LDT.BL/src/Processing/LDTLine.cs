/*
 * Reads and writes single LDT lines, each made of a three-digit length, a four-character field
 * code and the field content. TryCreateFromRaw splits a raw line into an LdtLine, and ToString
 * rebuilds the line with a new length prefix.
 */
using System;


namespace fenlaNex.Connect.LDT.BL.Processing {
    public class InvalidLineFormatException : Exception {
        public string Content { get; private set; }

        public InvalidLineFormatException(string content)
            :base($"Ungültiges Zeilenformat: '{content}'") {
            Content = content;
        }
    }

    public class LdtLine {
        public string Field { get; set; }
        public string Value { get; set; }
        public LdtLine(string field, string value = "", bool trimValue = true) {
            Field = field;
            Value = trimValue ? value?.Trim() : value;
        }

        public static LdtLine TryCreateFromRaw(string line) {
            if(line is null) {
                throw new ArgumentNullException(nameof(line));
            }

            // A line shorter than seven characters or without a numeric three-character prefix
            // gives null rather than an exception.
            if(line.Length >= 7 && int.TryParse(line.Substring(0, 3), out int parsedSequenceValue)) {
                string feldkennung = line.Substring(3, 4);
                string feldinhalt = "";
                if(line.Length > 7) {
                    // The content starts at index 7. Trailing CR/LF is cut here, and the
                    // constructor then trims any other surrounding whitespace.
                    feldinhalt = line.Substring(7).TrimEnd(new[] { '\r', '\n' });
                }

                return new LdtLine(feldkennung, feldinhalt);
            }

            return null;
        }

        public override string ToString() {
            if (string.IsNullOrWhiteSpace(Value)) {
                // LDT-Felder, welche keinen Wert bzw. nur eine Leerstelle im Feldinhalt haben,
                // werden nach dem LDT-Standard bei der Übertragung weggelassen.
                // Siehe LDT 3.0, Abschnitt 2.6, "Felder mit leerem Feldinhalt"
                return "";
            }

            var line = $"{Field:0000}{Value}\r\n";
            // The length counts its own three digits plus the code, the value and CRLF. For
            // example, "8000" with "8220" gives a 10-character line, so the prefix is "013".
            return $"{3 + line.Length:000}{line}";
        }
    }
}
