/*
 * Parses comma-separated text into a Collection of CSVLine objects, one per input line, each
 * holding its column strings. Text, a file path or an array of lines all go through LoadFromLines,
 * which replaces any earlier content. The separator, quote, escape and comment characters are read
 * on each parse, so they can be changed before loading.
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
			this.Lines = new Collection<CSVLine>();

			SeparatorCharacter = ',';
			QuoteCharacter = '"';
			EscapeCharacter = '"';
			CommentCharacter = '#';
		}
		public void LoadFromText(string text)
		{
			if (null == text)
				throw new ArgumentNullException("text");

			LoadFromLines(text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None));
		}
		public void LoadFromLines(string[] lines)
		{
			if (null == lines)
				throw new ArgumentNullException("lines");

			// Each load starts from an empty collection rather than appending to earlier lines.
			Lines.Clear();

			foreach (string line in lines)
			{
				string part = "";
				bool quoted = false;
				List<string> columns = new List<string>();

				for (int i = 0; i < line.Length; ++i)
				{
					// A comment marker counts only as the very first character. Such a line still
					// adds a CSVLine with no columns, and so does an empty line.
					if (0 == i && line[i] == CommentCharacter)
						break;
					
					// A quote opens a quoted section only at the start of a column, and the next
					// escape character closes it. While quoted, separators are kept as text. For
					// example, "x,y",z gives the columns x,y and z.
					if (String.IsNullOrEmpty(part) && quoted == false && line[i] == QuoteCharacter)
					{
						quoted = true;
					}
					else if (quoted && line[i] == EscapeCharacter)
					{
						quoted = false;
					}
					else if (quoted == false && line[i] == SeparatorCharacter)
					{
						columns.Add(part);
						part = "";
					}
					else
					{
						part += line[i];
					}
				}

				// An empty last part is dropped, so a,b, gives two columns, not three.
				if (!String.IsNullOrEmpty(part))
					columns.Add(part);

				CSVLine csvLine = new CSVLine(columns.ToArray());
				Lines.Add(csvLine);
			}

		}

		public void Load(string FileName)
		{
			if (null == FileName)
				throw new ArgumentNullException("FileName");

			Load(FileName, System.Text.Encoding.UTF8);
		}

		public void Load(string FileName, Encoding encoding)
		{
			if (null == FileName)
				throw new ArgumentNullException("FileName");
			if (null == encoding)
				throw new ArgumentNullException("encoding");

			string[] lines = System.IO.File.ReadAllLines(FileName, encoding);

			LoadFromLines(lines);
		}

		public static void Save(string FileName)
		{

		}
	}
}
