/*
 * Holds one xDT record as raw text plus its parsed lines, and reads the record type (8000) and
 * length (8100) fields. Lines can be inserted or removed. AddLine and ToString recompute Record
 * and the 8100 length from the lines. RemoveLine only replaces Lines, so Record stays stale until
 * the next ToString or AddLine. Clone copies each line through XdtLine.Clone but shares the Record
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.LDT.BL.Processing
{
	public class XdtRecord : ICloneable
	{
		public string Satzart
		{
			get
			{
				return this.GetFieldValue("8000", 0);
			}
		}

		public string Satzlänge
		{
			get
			{
				return this.GetFieldValue("8100", 0);
			}
		}

		public string Record { get; private set; }

		public XdtLine[] Lines { get; private set; }

		public XdtRecord(string record, XdtLine[] lines)
		{
			this.Record = record ?? throw new ArgumentNullException("record");
			this.Lines = lines ?? throw new ArgumentNullException("lines");
		}

		/// <summary>
		/// The new line is placed right after the first run of lines with the same field, compared
		/// case-insensitively. For fields A,B,B,C, adding B gives A,B,B,B,C. If no such line
		/// exists, or the run ends the record, the line is appended at the end.
		/// </summary>
		public void AddLine(XdtLine line)
		{
			bool inserted = false;
			XdtLine[] lines = new XdtLine[this.Lines.Length + 1];
			int sourceIndex = 0;
			int targetIndex = 0;
			while (sourceIndex < this.Lines.Length)
			{
				if (!inserted && targetIndex > 0 && lines[targetIndex - 1].Field.Equals(line.Field, StringComparison.OrdinalIgnoreCase) && !this.Lines[sourceIndex].Field.Equals(line.Field, StringComparison.OrdinalIgnoreCase))
				{
					lines[targetIndex++] = line;
					inserted = true;
				}


				lines[targetIndex] = this.Lines[sourceIndex];
				sourceIndex++;
				targetIndex++;
			}
			if (!inserted)
			{
				lines[lines.Length - 1] = line;
			}
			this.Lines = lines;

			UpdateRecordContentAndSatzlänge();
		}

		/// <summary>
		/// The copy is one element shorter, so the line is expected to be present. A matching line
		/// is skipped by stepping targetIndex back before the shared increment.
		/// </summary>
		public void RemoveLine(XdtLine line)
		{
			XdtLine[] lines = new XdtLine[this.Lines.Length - 1];
			int sourceIndex = 0;
			int targetIndex = 0;
			while (sourceIndex < this.Lines.Length)
			{
				if (this.Lines[sourceIndex] == line)
				{
					targetIndex--;
				}
				else
				{
					lines[targetIndex] = this.Lines[sourceIndex];
				}
				sourceIndex++;
				targetIndex++;
			}
			this.Lines = lines.ToArray<XdtLine>();
		}

		/// <summary>
		/// The 8100 value is first set to 00000 so that the joined text already has its final
		/// width. The length is then measured and written back as five digits. For a 250-character
		/// record, 8100 becomes 00250 and the total length stays 250. More than one 8100 line makes
		/// SingleOrDefault throw.
		/// </summary>
		protected virtual void UpdateRecordContentAndSatzlänge()
		{
			XdtLine xdtLine = this.Lines.SingleOrDefault((XdtLine line) => line.Field.Equals("8100", StringComparison.OrdinalIgnoreCase));
			if (xdtLine != null)
			{
				xdtLine.SetValue(0.ToString("d5"));
			}
			string record = string.Join("\r\n", this.Lines.Select(line => line.ToString())) + "\r\n";
			int length = record.Length;
			if (xdtLine != null)
			{
				string oldValue = xdtLine.ToString();
				xdtLine.SetValue(length.ToString("d5"));
				record = record.Replace(oldValue, xdtLine.ToString());
			}
			this.Record = record;
		}

		protected virtual string GetFieldValue(string field, int index = 0)
		{
			// The match is searched only after skipping index lines. A second match there makes
			// SingleOrDefault throw.
			XdtLine xdtLine = this.Lines.Skip(index).SingleOrDefault((XdtLine line) => line.Field.Equals(field, StringComparison.OrdinalIgnoreCase));
			string text = (xdtLine != null) ? xdtLine.Value : null;
			// A missing field yields an empty string, because null + "" is "".
			return text + "" ?? "";
		}

		protected virtual string[] GetMultipleFieldValue(string field, int index = 0)
		{
			return (from line in this.Lines.Skip(index)
					where line.Field.Equals(field, StringComparison.OrdinalIgnoreCase)
					select line.Value).ToArray<string>();
		}

		/// <summary>
		/// The search starts after index and returns the first match found before any stop field,
		/// otherwise "". The field is compared case-insensitively and the stop fields
		/// case-sensitively. Because the match is checked first, a field that is also a stop field
		/// is still returned.
		/// </summary>
		protected virtual string GetFieldValueAfterIndex(int index, string field, params string[] stopFields)
		{
			foreach (XdtLine xdtLine in this.Lines.Skip(index + 1))
			{
				if (xdtLine.Field.Equals(field, StringComparison.OrdinalIgnoreCase))
				{
					return xdtLine.Value;
				}
				if (stopFields != null && stopFields.Contains(xdtLine.Field))
				{
					break;
				}
			};
			return "";
		}

		/// <summary>
		/// Lazily yields every match after index until the first stop field that is not itself a
		/// match.
		/// </summary>
		protected virtual IEnumerable<string> GetMultipleFieldValueAfterIndex(int index, string field, params string[] stopFields)
		{
            foreach(XdtLine line in Lines.Skip(index + 1))
            {
                if(line.Field.Equals(field, StringComparison.OrdinalIgnoreCase))
                {
                    yield return line.Value;
                }
                else if(stopFields != null && stopFields.Contains(line.Field))
                {
                    break;
                }
            }
		}

		public object Clone()
		{
			XdtLine[] lines = new XdtLine[this.Lines.Length];
			for (int i = 0; i < this.Lines.Length; i++)
			{
				lines[i] = (XdtLine)this.Lines[i].Clone();
			}
			return new XdtRecord(this.Record, lines);
		}

		/// <summary>
		/// Recomputes Record first, so stale text left by RemoveLine or by changes to lines is
		/// never returned.
		/// </summary>
		public override string ToString()
		{
			this.UpdateRecordContentAndSatzlänge();
			return this.Record;
		}
	}
}
