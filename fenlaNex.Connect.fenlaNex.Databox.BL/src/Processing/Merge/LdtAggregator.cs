/*
 * Parses LDT messages from seekable streams, groups the ones that may share one file and writes
 * each group to a target stream. ParseAndGroupAsync must run first: it scans each source once for
 * record starts (8000 lines) and their byte offsets, builds a grouping key from the header and
 * merges the headers of each group. ProcessGroupAsync then seeks the same streams again by those
 * offsets. It copies the report bytes of each message unchanged between the merged header and the
 * first message's footer, whose 9202 length is recomputed. The streams must therefore stay open
 * and unchanged between the two calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using global::fenlaNex.Connect.LDT.BL.Processing;
using global::fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	/// <summary>
	/// Reads LDT messages, groups those that may share one file and writes each group: the merged
	/// header, the reports of every message byte for byte, and the footer of the first message with
	/// the new total length (9202). A group of one message is written unchanged.
	/// </summary>
	public sealed class LdtAggregator
	{
		/// <summary>
		/// The leading run of records with these types is the header; the first record of any other
		/// type starts the body.
		/// </summary>
		private static readonly string[] HeaderSatzarten = { "0020", "8220", "8230" };
		/// <summary>
		/// Counted as footer only inside the trailing run of records, so such a type in the middle
		/// of the reports stays in the body.
		/// </summary>
		private static readonly string[] FooterSatzarten = { "8221", "8231", "0021" };
		/// <summary>
		/// A header without one of these package records yields no group key, so a bare 0020 header
		/// is never merged.
		/// </summary>
		private static readonly string[] PackageHeaderSatzarten = { "8220", "8230" };

		/// <summary>
		/// Header fields that differ per message even when the headers match. They do not block a
		/// merge and are rewritten (8100, 9103, 7272, 7273, 7278, 7279) or collected (9472).
		/// </summary>
		private static readonly string[] HeaderFieldsToIgnore = { "8100", "9103", "9472", "8002", "7278", "7279", "7272", "7273" };

		/// <summary>
		/// Written into 7272 of a merged header when the messages' 7272 values differ.
		/// </summary>
		private readonly string productTitle;
		private readonly LdtProcessorOptions options;

		public LdtAggregator(string productTitle, LdtProcessorOptions options)
		{
			// Runs here so it has happened before any method of this instance looks up an encoding
			// by name or code page.
			EncodingBootstrap.Ensure();
			this.productTitle = productTitle;
			this.options = options ?? throw new ArgumentNullException(nameof(options));
		}

		/// <summary>
		/// Sources are parsed in the order given, and invalid ones are only listed. Messages keep
		/// source order within their group, which is the order in which their reports are written.
		/// </summary>
		public async Task<LdtProcessingSummary> ParseAndGroupAsync(IEnumerable<ILdtSource> sources, CancellationToken cancellationToken = default(CancellationToken))
		{
			LdtProcessingSummary summary = new LdtProcessingSummary();
			Dictionary<string, LdtGroup> groupsByKey = new Dictionary<string, LdtGroup>();
			foreach (ILdtSource source in sources)
			{
				LdtDocument document = await ParseAsync(source, cancellationToken);
				if (!document.IsValid)
				{
					summary.InvalidSources.Add(source);
					continue;
				}

				// A message that may not be combined gets a group of its own.
				string key = GetGroupKey(document);
				// A null key makes a fresh group that never enters the dictionary. Example: A and
				// C share a key and B has none, giving groups [A, C] and [B].
				if (key == null || !groupsByKey.TryGetValue(key, out LdtGroup group))
				{
					group = new LdtGroup(document.Version, document.SourceEncoding);
					summary.Groups.Add(group);
					if (key != null)
					{
						groupsByKey.Add(key, group);
					}
				}
				group.Documents.Add(document);
			}

			foreach (LdtGroup group in summary.Groups)
			{
				// A single message keeps its own header; ProcessGroupAsync copies such a message
				// whole and never reads FinalHeader.
				group.FinalHeader = group.Documents.Count == 1 ? group.Documents[0].Header : MergeHeaders(group);
			}
			return summary;
		}

		/// <summary>
		/// Needs a group from ParseAndGroupAsync with at least one document and, for several, a
		/// FinalHeader.
		/// </summary>
		public async Task ProcessGroupAsync(LdtGroup group, Stream target, CancellationToken cancellationToken)
		{
			LdtDocument first = group.Documents[0];
			if (group.Documents.Count == 1)
			{
				// EndOffset is the number of bytes the parse went through, so a valid single
				// message is copied whole.
				await CopyRangeAsync(first.Source.Data, 0, first.EndOffset, target, cancellationToken);
				return;
			}

			XdtRecord[] header = group.FinalHeader.Records;
			// Only the first message's footer is kept, decoded with its source encoding; the other
			// messages' footers are dropped.
			XdtRecord[] footer = ParseRecords(await ReadTextAsync(first, first.FooterStartOffset, first.EndOffset));

			// 9202 holds the length of the whole file. It keeps its width, so the length can be
			// counted with the field zeroed and then written.
			List<XdtLine> totalSizeLines = header.Concat(footer).SelectMany(record => record.Lines).Where(line => line.Field == "9202").ToList();
			foreach (XdtLine line in totalSizeLines)
			{
				// Zero-filled to the same width, so the counted text already has its final length.
				line.SetValue("".PadLeft(line.Value.Length, '0'));
			}
			// Header bytes in the target encoding, plus each message's raw body bytes, plus footer
			// bytes. Example: header 300, bodies 1000 and 2000, footer 60 give 3360, written into
			// a field of width 8 as 00003360.
			long totalSize = group.TargetEncoding.GetByteCount(ToText(header))
				+ group.Documents.Sum(document => document.FooterStartOffset - document.BodyStartOffset)
				+ group.TargetEncoding.GetByteCount(ToText(footer));
			foreach (XdtLine line in totalSizeLines)
			{
				line.SetValue(totalSize.ToString("d" + line.Value.Length));
			}

			// The header is encoded with the group's TargetEncoding, while the report bytes that
			// follow are copied without re-encoding.
			byte[] headerBytes = group.TargetEncoding.GetBytes(ToText(header));
			await target.WriteAsync(headerBytes, 0, headerBytes.Length, cancellationToken);
			foreach (LdtDocument document in group.Documents)
			{
				// Only each message's range from BodyStartOffset to FooterStartOffset is copied,
				// leaving out its own header and footer.
				await CopyRangeAsync(document.Source.Data, document.BodyStartOffset, document.FooterStartOffset, target, cancellationToken);
			}
			byte[] footerBytes = group.TargetEncoding.GetBytes(ToText(footer));
			await target.WriteAsync(footerBytes, 0, footerBytes.Length, cancellationToken);
		}

		/// <summary>
		/// Null when the message may not be combined: no package header (8220/8230), no reports,
		/// mixed report kinds or the kind is not switched on. LDT3 messages combine only as 8205.
		/// </summary>
		private string GetGroupKey(LdtDocument document)
		{
			string[] types = document.Header.ReportTypes;
			// ReportTypes is empty when no record lies between the header and the trailing footer
			// records.
			if (types.Length == 0 || !document.Header.Records.Any(record => PackageHeaderSatzarten.Contains(record.Satzart)))
			{
				return null;
			}

			string kind;
			// Example: an LDT2 message with 8201 and 8203 reports gets kind 8201/8203 when that
			// option is on; one with 8201 and 8202 gets no kind.
			if (document.Version == LdtVersion.V3)
			{
				kind = options.CombineLdt8205 && types.All(type => type == "8205") ? "8205" : null;
			}
			else if (types.All(type => type == "8201" || type == "8203"))
			{
				kind = options.CombineLdt8201AndLdt8203 ? "8201/8203" : null;
			}
			else if (types.All(type => type == "8202"))
			{
				kind = options.CombineLdt8202 ? "8202" : null;
			}
			else
			{
				kind = null;
			}
			if (kind == null)
			{
				return null;
			}

			// Messages combine when their headers agree apart from the ignored fields.
			IEnumerable<string> headerLines = document.Header.Records
				.SelectMany(record => record.Lines)
				.Where(line => !HeaderFieldsToIgnore.Contains(line.Field))
				.Select(line => line.Field + line.Value);
			// Version, kind, encoding name and every non-ignored header line (field plus value, in
			// order) form the key. Messages that differ in another header field, in field order or
			// in encoding therefore fall into separate groups.
			return document.Version + "|" + kind + "|" + document.SourceEncoding.WebName + "|" + string.Join("\n", headerLines);
		}

		/// <summary>
		/// Called only for groups of two or more; the merged records start as clones of the first
		/// message's header records.
		/// </summary>
		private LdtHeader MergeHeaders(LdtGroup group)
		{
			LdtHeader first = group.Documents[0].Header;
			XdtRecord[] records = first.Records.Select(record => (XdtRecord)record.Clone()).ToArray();

			// 9472 lines of the other messages are added once to the first record of the same type.
			foreach (LdtDocument document in group.Documents.Skip(1))
			{
				foreach (XdtRecord record in document.Header.Records)
				{
					// A 9472 goes into the first record of the same type as the one it came from;
					// a type the first message lacks takes none. A value is skipped when
					// FieldWithValueExists finds that type, field and value, so a repeat is added
					// once.
					XdtRecord targetRecord = records.FirstOrDefault(existing => existing.Satzart == record.Satzart);
					foreach (XdtLine line in record.Lines.Where(line => line.Field == "9472"))
					{
						if (targetRecord != null && !records.FieldWithValueExists(record.Satzart, line.Field, line.Value))
						{
							targetRecord.AddLine((XdtLine)line.Clone());
						}
					}
				}
			}

			// One timestamp feeds every rewritten field. Example: at 14:05:09 with offset +02:00,
			// 7279 becomes 140509 and 7273 becomes UTC+2, while an offset of -05:30 gives UTC-5.
			DateTimeOffset now = DateTimeOffset.Now;
			foreach (XdtLine line in records.SelectMany(record => record.Lines))
			{
				switch (line.Field)
				{
					case "9103":
					case "7278":
						line.SetValue(now.ToString("yyyyMMdd"));
						break;
					case "7279":
						line.SetValue(now.ToString("HHmmss"));
						break;
					case "7273":
						line.SetValue(string.Format("UTC{0}{1}", now.Offset.Hours >= 0 ? "+" : "-", Math.Abs(now.Offset.Hours)));
						break;
					case "7272":
						// Differing free texts are replaced by a note naming this program.
						string value = line.Value;
						// Compares against the first 7272 of each message's header; a message
						// without 7272 yields null, which also counts as different.
						if (group.Documents.Any(document => GetFirstValue(document.Header, "7272") != value))
						{
							line.SetValue("changed by " + productTitle);
						}
						break;
				}
			}

			// Report types are the distinct union over all messages, in first-seen order.
			return new LdtHeader(records, group.Documents.SelectMany(document => document.Header.ReportTypes).Distinct().ToArray());
		}

		private static string GetFirstValue(LdtHeader header, string field)
		{
			// Null when no header line carries the field.
			return header.Records.SelectMany(record => record.Lines).FirstOrDefault(line => line.Field == field)?.Value;
		}

		/// <summary>
		/// Finds the records of a message and where header, reports and footer begin. A message
		/// with a line that is no LDT line (three digits length, four digits field) or that does
		/// not begin with a record (8000) is invalid.
		/// </summary>
		private async Task<LdtDocument> ParseAsync(ILdtSource source, CancellationToken cancellationToken)
		{
			Stream data = source.Data;
			// Parsing always starts at the beginning of the stream, wherever an earlier read left
			// it.
			data.Seek(0, SeekOrigin.Begin);

			List<KeyValuePair<string, long>> records = new List<KeyValuePair<string, long>>();
			bool isValid = true;
			long offset = 0;
			// Bytes of the current line are collected across buffer reads, so a line split between
			// two reads is joined.
			List<byte> line = new List<byte>();
			byte[] buffer = new byte[81920];
			int read;
			do
			{
				read = await data.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
				// The extra pass at i == read handles the end of data. With read > 0 it just ends
				// this buffer; with read == 0 and a pending line, it processes a last line that
				// had no line feed.
				for (int i = 0; i <= read; i++)
				{
					bool endOfData = i == read;
					if (endOfData && (read > 0 || line.Count == 0))
					{
						break;
					}
					if (!endOfData && buffer[i] != '\n')
					{
						line.Add(buffer[i]);
						continue;
					}

					// ISO-8859-1 maps each byte to one char, so the length and digit checks work
					// before the real character set is known.
					string text = Encoding.GetEncoding("ISO-8859-1").GetString(line.ToArray()).TrimEnd('\r');
					long lineStart = offset;
					// Offsets count raw bytes including the line feed, so each lineStart is the
					// exact byte position later used to cut header, body and footer.
					offset += line.Count + (endOfData ? 0 : 1);
					line.Clear();
					// A blank line or a line holding only 0x1A is skipped but still counted in
					// offset.
					if (text.Length == 0 || text == "\x1A")
					{
						continue;
					}
					// Example: 01380000020 is length 013, field 8000 and value 0020; the value of
					// an 8000 line becomes the record type.
					if (text.Length < 7 || !text.Take(7).All(char.IsDigit) || (records.Count == 0 && text.Substring(3, 4) != "8000"))
					{
						isValid = false;
					}
					else if (text.Substring(3, 4) == "8000")
					{
						records.Add(new KeyValuePair<string, long>(text.Substring(7), lineStart));
					}
				}
			}
			while (read > 0 && isValid);

			// After an invalid line, reading has stopped there, so end is only where parsing
			// stopped.
			long end = offset;
			if (!isValid || records.Count == 0)
			{
				return new LdtDocument(source, LdtVersion.V2, null, null, null, 0, 0, end, false);
			}

			// Example: records 0020, 8220, 8201, 8203, 8221, 0021 give headerCount 2 and
			// footerIndex 4. The body runs from the 8201 line to the 8221 line, with report types
			// 8201 and 8203.
			int headerCount = records.TakeWhile(record => HeaderSatzarten.Contains(record.Key)).Count();
			int footerIndex = records.Count;
			while (footerIndex > headerCount && FooterSatzarten.Contains(records[footerIndex - 1].Key))
			{
				footerIndex--;
			}
			// With no body records bodyStart is end, and with no footer records footerStart is
			// end.
			long bodyStart = headerCount < records.Count ? records[headerCount].Value : end;
			long footerStart = footerIndex < records.Count ? records[footerIndex].Value : end;
			string[] reportTypes = records.Skip(headerCount).Take(footerIndex - headerCount).Select(record => record.Key).Distinct().ToArray();

			string headerText = Encoding.GetEncoding("ISO-8859-1").GetString(await ReadBytesAsync(data, 0, bodyStart, cancellationToken));
			XdtRecord[] headerRecords = ParseRecords(headerText);
			// The first ISO-8859-1 parse only reads 9106; the bytes are then recovered losslessly
			// and decoded again with the chosen encoding.
			Encoding encoding = GetEncoding(GetFirstValue(new LdtHeader(headerRecords, reportTypes), "9106"));
			headerRecords = ParseRecords(encoding.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(headerText)));
			LdtHeader header = new LdtHeader(headerRecords, reportTypes);

			string versionText = GetFirstValue(header, "0001") ?? GetFirstValue(header, "9212") ?? "";
			// LDT3 when 0001 (or 9212 if 0001 is missing) starts with LDT3 in any case, or when
			// any report is 8205; otherwise LDT2.
			LdtVersion version = versionText.StartsWith("LDT3", StringComparison.OrdinalIgnoreCase) || reportTypes.Contains("8205")
				? LdtVersion.V3
				: LdtVersion.V2;

			return new LdtDocument(source, version, encoding, encoding, header, bodyStart, footerStart, end, true);
		}

		/// <summary>
		/// Character set from 9106; without it (always in LDT3) ISO-8859-15.
		/// </summary>
		private static Encoding GetEncoding(string characterSet)
		{
			switch (characterSet)
			{
				case "1":
					return Encoding.ASCII;
				case "2":
					return Encoding.GetEncoding(437);
				case "3":
					return Encoding.GetEncoding("ISO-8859-1");
				default:
					// Unlisted values such as 4 land here as well.
					return Encoding.GetEncoding("ISO-8859-15");
			}
		}

		/// <summary>
		/// Splits at each 8000 line and drops lines shorter than seven chars. Each record gets its
		/// lines joined with CRLF plus a trailing CRLF, whatever endings the input had.
		/// </summary>
		private static XdtRecord[] ParseRecords(string text)
		{
			List<XdtRecord> records = new List<XdtRecord>();
			List<XdtLine> lines = new List<XdtLine>();
			foreach (string line in text.Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Length >= 7))
			{
				if (line.Substring(3, 4) == "8000" && lines.Count > 0)
				{
					records.Add(new XdtRecord(string.Join("\r\n", lines) + "\r\n", lines.ToArray()));
					lines.Clear();
				}
				lines.Add(new XdtLine(line.Substring(0, 3), line.Substring(3, 4), line.Substring(7), line));
			}
			if (lines.Count > 0)
			{
				records.Add(new XdtRecord(string.Join("\r\n", lines) + "\r\n", lines.ToArray()));
			}
			return records.ToArray();
		}

		private static string ToText(IEnumerable<XdtRecord> records)
		{
			return string.Concat(records.Select(record => record.ToString()));
		}

		private static async Task<string> ReadTextAsync(LdtDocument document, long start, long end)
		{
			// Decodes a byte range with the document's source encoding.
			return document.SourceEncoding.GetString(await ReadBytesAsync(document.Source.Data, start, end, CancellationToken.None));
		}

		/// <summary>
		/// Buffers a range in memory; used for the header and footer only, never for bodies.
		/// </summary>
		private static async Task<byte[]> ReadBytesAsync(Stream data, long start, long end, CancellationToken cancellationToken)
		{
			using (MemoryStream memory = new MemoryStream())
			{
				await CopyRangeAsync(data, start, end, memory, cancellationToken);
				return memory.ToArray();
			}
		}

		private static async Task CopyRangeAsync(Stream data, long start, long end, Stream target, CancellationToken cancellationToken)
		{
			// Copies end - start bytes in chunks of at most 81920 and stops early if the stream
			// ends first.
			data.Seek(start, SeekOrigin.Begin);
			byte[] buffer = new byte[81920];
			long remaining = end - start;
			while (remaining > 0)
			{
				// The int cast cannot overflow because the count is at most the buffer length.
				int read = await data.ReadAsync(buffer, 0, (int)Math.Min(buffer.Length, remaining), cancellationToken);
				if (read == 0)
				{
					break;
				}
				await target.WriteAsync(buffer, 0, read, cancellationToken);
				remaining -= read;
			}
		}
	}
}
