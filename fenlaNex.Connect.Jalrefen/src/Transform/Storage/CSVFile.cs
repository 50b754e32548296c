/*
 * Parses separated text into CSVLine rows held in Lines, from a file, a string or an array of
 * lines. Every load clears Lines first and then adds exactly one CSVLine per input line, so row
 * positions match line positions. Quoting lets a column hold the separator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage
{
	public class CSVFile
	{
		public Collection<CSVLine> Lines { get; private set; }

		public char SeparatorCharacter { get; set; }
		public char QuoteCharacter { get; set; }
		public char EscapeCharacter { get; set; }
		public char CommentCharacter { get; set; }

		public CSVFile()
		{
			Lines = new Collection<CSVLine>();

			SeparatorCharacter = ',';
			QuoteCharacter = '"';
			EscapeCharacter = '"';

			CommentCharacter = '#';
		}

		public void LoadFromText(string text)
		{
			if (text == null) { throw new ArgumentNullException(nameof(text)); }

			// Splits only on Environment.NewLine, so on Windows a lone \n stays inside one line.
			LoadFromLines(text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
		}

		public void LoadFromLines(string[] lines)
		{
			if (lines == null) { throw new ArgumentNullException(nameof(lines)); }

			Lines.Clear();

			foreach (string line in lines)
			{
				string buffer = "";
				bool quoted = false;
				List<string> columns = new List<string>();

				// A line starting with the comment character, or an empty line, still yields a
				// CSVLine, one with no columns.
				for (int i = 0; i < line.Length; i++)
				{
					// Erstes Zeichen ein Kommentarzeichen - gesamte Zeile ignorieren, weiter mit der nächsten Zeile

					if (i == 0 && line[i] == CommentCharacter) { break; }

					// Starten eines Quotes am Anfang einer Spalte

					if (string.IsNullOrEmpty(buffer) && !quoted && line[i] == QuoteCharacter) { quoted = true; }

					else if (quoted && line[i] == EscapeCharacter)
					{
						// With the default characters, a quote opens only on an empty buffer, the
						// next quote closes it, and the quote marks are not kept. Example: "x,y",z
						// gives the columns x,y and z.
						quoted = false;
					}

					// Spaltenseparator außerhalb eines Quotes

					else if (!quoted && line[i] == SeparatorCharacter)
					{
						columns.Add(buffer);
						buffer = "";
					}

					// Zeichen in den Buffer schreiben, normaler fall

					else
					{
						buffer += line[i];
					}
				}

				// A trailing empty column is dropped: "a," gives one column, while "a,,b" keeps
				// the empty middle one.
				if (!string.IsNullOrEmpty(buffer))
				{
					columns.Add(buffer);
				}

				CSVLine objectLine = new CSVLine(columns.ToArray());
				Lines.Add(objectLine);
			}
		}

		public void Load(string FileName)
		{
			if (FileName == null) { throw new ArgumentNullException(nameof(FileName)); }

			Load(FileName, Encoding.UTF8);
		}

		public void Load(string FileName, Encoding encoding)
		{
			if (FileName == null) { throw new ArgumentNullException(nameof(FileName)); }
			if (encoding == null) { throw new ArgumentNullException(nameof(encoding)); }

			string[] lines = File.ReadAllLines(FileName, encoding);
			LoadFromLines(lines);
		}

		public static void Save(string FileName)
		{
		}
	}
}
