/*
 * Turns records into the text of one LDT file and offers queries on record types and field values.
 * For each record, a clone gets every 9106 line set to the encoding code and every 9202 line
 * zeroed, and its recomputed text is appended. The 9202 lines are then patched with the total
 * content length, keeping their width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.LDT.BL.Processing
{
	public static class XdtRecordExtensions
	{
		public static string GetAsFileContent(this IEnumerable<XdtRecord> records, Encoding encoding)
		{
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			// The code taken from LdtEncodingLookup is written into every 9106 line.
			string value;
			if (!LdtEncodingLookup.TryGetValue(encoding, out value))
			{
				throw new InvalidOperationException("Zeichensatz " + encoding.BodyName + " wird vom LDT-Standard nicht unterstützt.");
			}
			
			StringBuilder builder = new StringBuilder();
			foreach (XdtRecord record in records)
			{
				XdtRecord cloned = (XdtRecord)record.Clone();

				// Zeichensatz für die Datei setzen
				foreach (XdtLine ldtLine in cloned.Lines.Where(line => line.Field.Equals("9106", StringComparison.OrdinalIgnoreCase)))
				{
					ldtLine.SetValue(value);
				}
				foreach (XdtLine ldtLine in cloned.Lines.Where(line => line.Field.Equals("9202", StringComparison.OrdinalIgnoreCase)))
				{
					// The value is zeroed at its current width, so the measured file length
					// already matches the patched text.
					string defaultValue = "".PadLeft(ldtLine.Value.Length, '0');
					ldtLine.SetValue(defaultValue);
				}

				builder.Append(cloned.ToString());
			};

			string content = builder.ToString();
			content = PatchTotalSizeFields(content);

			return content;
		}

		/// <summary>
		/// Matches lines starting with three digits followed by 9202, in multiline mode. The value
		/// is replaced by the content length, padded to the old width. An 8-character value with a
		/// length of 4321 becomes 00004321.
		/// </summary>
		public static string PatchTotalSizeFields(string content)
		{
			int contentLength = content.Length;
			content = Regex.Replace(content, @"^\d{3}9202(?<Value>[^\r|^\n|^\r\n]*)", match =>
			{
				string replacedValue = match.Groups["Value"].Value;
				return match.Value.Replace(replacedValue, contentLength.ToString("d" + replacedValue.Length.ToString()));
			}, RegexOptions.Multiline);
			return content;
		}

		public static bool SatzartExists(this IEnumerable<XdtRecord> records, string satzart)
		{
			return records.Any(each => each.Satzart.Equals(satzart, StringComparison.OrdinalIgnoreCase));
		}

		public static bool AnySatzartExists(this IEnumerable<XdtRecord> records, string[] satzart)
		{
			// Record types are matched here case-sensitively, unlike SatzartExists.
			return records.Any(each => satzart.Contains(each.Satzart));
		}

		/// <summary>
		/// The record type is compared ignoring case, while the field and value must match exactly.
		/// </summary>
		public static bool FieldWithValueExists(this IEnumerable<XdtRecord> records, string satzart, string field, string value)
		{
			return records.Any(record => 
						record.Satzart.Equals(satzart, StringComparison.OrdinalIgnoreCase) && 
						record.Lines.Any(line => line.Field.Equals(field, StringComparison.Ordinal) && line.Value.Equals(value, StringComparison.Ordinal)));
		}

		/// <summary>
		/// Lists the four encodings accepted by GetAsFileContent together with their 9106 codes.
		/// </summary>
		private static readonly Dictionary<Encoding, string> LdtEncodingLookup = new Dictionary<Encoding, string>
		{
			{
				Encoding.ASCII,
				"1"
			},
			{
				Encoding.GetEncoding(437),
				"2"
			},
			{
				Encoding.GetEncoding("ISO-8859-1"),
				"3"
			},
			{
				Encoding.GetEncoding("ISO-8859-15"),
				"4"
			}
		};

	}
}
