/*
 * Models one XDT line as a three-digit length, a field code and a value, with Line being their
 * concatenation. SetValue keeps the three in step, while the four-part constructor and Clone take
 * them as given without checking.
 */
using System;
using System.Diagnostics;

namespace fenlaNex.Connect.Xdt.Infrastructure
{
	public class XdtLine : ICloneable
	{
		public string Length { get; private set; }

		public string Field { get; private set; }

		public string Value { get; private set; }

		public string Line { get; private set; }

		public static XdtLine Empty = new XdtLine(string.Empty, string.Empty);

		public XdtLine(string field, string value)
		{
			this.Field = field ?? throw new ArgumentNullException(nameof(field));
			this.SetValue(value);
		}

		public XdtLine(string length, string field, string value, string line)
		{
			this.Length = length;
			this.Field = field;
			this.Value = value;
			this.Line = line;
		}
		public void SetValue(string newValue)
		{
			System.Diagnostics.Debug.Assert(newValue != null);

			this.Value = newValue ?? "";
			// Example: field "6000" and value "Cough" (5 characters) give Length "014" and Line
			// "0146000Cough". The d3 format only pads, so a value of 991 or more characters
			// produces four digits.
			this.Length = (this.Value.Length + 9).ToString("d3");
			this.Line = this.Length + this.Field + this.Value;
		}

		public object Clone()
		{
			return new XdtLine(this.Length, this.Field, this.Value, this.Line);
		}

		public override string ToString()
		{
			return this.Line;
		}
	}
}
