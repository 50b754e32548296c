/*
 * Represents one XDT line as length, field and value, with Line holding their concatenation. The
 * two-argument constructor and SetValue derive Length and Line from the value, while the
 * four-argument constructor stores all parts as given.
 */
using System;
using System.Diagnostics;

namespace fenlaNex.Connect.Xdt.Infrastructure
{
    public class XdtLine : ICloneable
    {
        public static XdtLine Empty = new XdtLine(string.Empty, string.Empty);

        public string Length { get; private set; }

        public string Field { get; private set; }

        public string Value { get; private set; }

        public string Line { get; private set; }

        public XdtLine(string field, string value)
        {
            Field = field ?? throw new ArgumentNullException(nameof(field));
            SetValue(value);
        }

        public XdtLine(
                string length,
                string field,
                string value,
                string line)
        {
            Length = length;
            Field = field;
            Value = value;
            Line = line;
        }

        public void SetValue(string newValue)
        {
            Debug.Assert(newValue != null);

            Value = newValue ?? "";
            // Length is the character count of Value plus 9, written as three digits. E.g. value
            // "ABC" gives "012", so Line becomes "012" + Field + "ABC"; in release builds a null
            // value is stored as "".
            Length = (Value.Length + 9).ToString("d3");
            Line = Length + Field + Value;
        }

        public object Clone() => new XdtLine(Length, Field, Value, Line);

        public override string ToString() => Line;
    }
}
