/*
 * Supplies the LDT3-specific steps of merging databox messages for the LdtDataboxMessageContent
 * base class. IsMergableWith compares the first 8220 or 8230 record of each side after stripping
 * volatile header fields. Merge inserts the incoming records before the first 8221 record, and a
 * duplicate header or footer record only contributes its new 9472 lines. The patch methods rewrite
 * date, time, time zone and freetext fields, and the constructors set the Records array that
 * several of these methods read.
 */
using System;
using System.Linq;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Files
{
    /// <summary>
    /// Implements the specifics for handling LDT3 files (and messages).
    /// </summary>
    public class Ldt3DataboxMessageContent : LdtDataboxMessageContent
    {
        /// <summary>
        /// Fields removed from both header copies before they are compared, so two headers that
        /// differ only in these fields still count as mergable.
        /// </summary>
        private static readonly string[] HeaderFieldsToIgnore = { "8002", "7278", "7279", "7272", "7273" };
        /// <summary>
        /// Satzart values that IsHeaderOrFooter treats as header or footer; Merge folds a second
        /// record of one of these kinds into the existing one instead of copying it.
        /// </summary>
        private static readonly string[] LdtHeaderAndFooterSatzart = { "0020", "0021", "8220", "8221", "8230", "8231" };

        /// <summary>
        /// Initializes a new instance of the <see cref="Ldt3DataboxMessageContent"/> class.
        /// </summary>
        /// <param name="filename">Filename of the LDT3 file/message.</param>
        internal Ldt3DataboxMessageContent(string filename)
            : this(filename, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Ldt3DataboxMessageContent"/> class with its content.
        /// </summary>
        /// <param name="filename">Filename of the LDT3 file/message.</param>
        /// <param name="records">Content of the LDT3 file/message as array of <see cref="XdtRecord"/> objects.</param>
        internal Ldt3DataboxMessageContent(string filename, XdtRecord[] records)
        {
            Filename = filename;
            // A null records argument becomes an empty array, so later FirstOrDefault calls on
            // Records need no null check.
            Records = records ?? new XdtRecord[0];
        }

        /// <inheritdoc/>
        public override bool IsMergableWith(XdtRecord[] recordsToMerge)
        {
            if (recordsToMerge == null)
            {
                throw new ArgumentNullException(nameof(recordsToMerge));
            }

            // Works on clones of the first 8220 or 8230 record of each side, because lines are
            // removed from them below.
            XdtRecord data1 = (XdtRecord)Records.FirstOrDefault(record => new[] { "8220", "8230" }
                                                                         .Contains(record.Satzart))?.Clone();
            XdtRecord data2 = (XdtRecord)recordsToMerge.FirstOrDefault(record => new[] { "8220", "8230" }
                                                                          .Contains(record.Satzart))?.Clone();
            if (data1 != null && data2 != null)
            {
                if (HeaderFieldsToIgnore.Length > 0)
                {
                    foreach (XdtLine line in data1.Lines.Where(line => HeaderFieldsToIgnore.Contains(line.Field)))
                    {
                        data1.RemoveLine(line);
                    }
                    foreach (XdtLine line in data2.Lines.Where(line => HeaderFieldsToIgnore.Contains(line.Field)))
                    {
                        data2.RemoveLine(line);
                    }
                }
                // The ordinal comparison of the serialized text means that any remaining
                // difference in value, case or line order makes the sets not mergable.
                return data1.ToString().Equals(data2.ToString(), StringComparison.Ordinal);
            }
            // Reached when either side has no 8220 or 8230 record.
            return false;
        }

        /// <inheritdoc/>
        protected override XdtRecord[] Merge(XdtRecord[] data1, XdtRecord[] data2)
        {
            // Starts the result with clones of all data1 records in their original order.
            System.Collections.Generic.List<XdtRecord> mergedRecords = new System.Collections.Generic.List<XdtRecord>(data1.Length);
            foreach (XdtRecord record in data1)
            {
                mergedRecords.Add((XdtRecord)record.Clone());
            }

            // Determine index of definition record 8221 ...
            int? index = data1.Select((x, i) => new { Record = x, Index = i })
                                .Where(info => info.Record.Satzart.Equals("8221", StringComparison.OrdinalIgnoreCase))
                                .Select(info => (int?)info.Index)
                                .FirstOrDefault();

            // A data2 record of a header or footer Satzart that is not yet in the result does not
            // take the branch below and is inserted like any other record.
            foreach (XdtRecord entry in data2)
            {
                // Merge records, ignore duplicates.
                if (mergedRecords.SatzartExists(entry.Satzart) && IsHeaderOrFooter(entry))
                {
                    // Check 9472 lines ...
                    foreach(XdtLine line in entry.Lines.Where(line => line.Field.Equals("9472",
                                                                                        StringComparison.OrdinalIgnoreCase)))
                    {
                        // Only the 9472 lines of a duplicate header or footer are carried over,
                        // and only if the result lacks that exact Satzart, field and value; all
                        // its other lines are dropped.
                        if (!mergedRecords.FieldWithValueExists(entry.Satzart, line.Field, line.Value))
                        {
                            XdtRecord targetRecord = mergedRecords.FirstOrDefault(record => record.Satzart
                                                                                              .Equals(entry.Satzart,
                                                                                                      StringComparison.OrdinalIgnoreCase));
                            // The line goes into the first result record with the same Satzart,
                            // compared without regard to case.
                            targetRecord?.AddLine(line);
                        }
                    }
                    continue;
                }

                if (!index.HasValue)
                {
                    // No 8221 record present: append the record.
                    mergedRecords.Add((XdtRecord)entry.Clone());
                }
                else
                {
                    // Insert the record before the first 8221 record ...
                    mergedRecords.Insert(index.Value, (XdtRecord)entry.Clone());
                    // Moves the insertion point past the inserted record so data2 keeps its order.
                    // For example, with data1 = [8220, X, 8221, 8231] the index is 2, A goes to 2
                    // giving [8220, X, A, 8221, 8231], and B then goes to 3.
                    index++;
                }
            }
            // Duplicate header and footer records have already been skipped by the continue above.
            return mergedRecords.ToArray();
        }

        /// <inheritdoc/>
        protected override void PatchCreationDate(XdtRecord record, DateTime creationDate)
        {
            // Every 9103 line in the record is overwritten, not just the first, using the
            // eight-digit yyyyMMdd form.
            foreach (XdtLine line in record.Lines.Where(line => line.Field.Equals("9103", StringComparison.OrdinalIgnoreCase)))
            {
                line.SetValue(creationDate.ToString("yyyyMMdd"));
            }
        }

        /// <inheritdoc/>
        protected override void PatchLdt3HeaderTimeStamp(DateTimeOffset creationDate)
        {
            // Only the first record is patched, because it is treated as the file header.
            XdtRecord record = Records.FirstOrDefault();
            if (record == null)
            {
                return;
            }

            XdtLine date = record.Lines.FirstOrDefault(line => line.Field.Equals("7278", StringComparison.OrdinalIgnoreCase));
            if (date != null)
            {
                date.SetValue(creationDate.ToString("yyyyMMdd"));
            }
            XdtLine time = record.Lines.FirstOrDefault(line => line.Field.Equals("7279", StringComparison.OrdinalIgnoreCase));
            if (time != null)
            {
                time.SetValue(creationDate.ToString("HHmmss"));
            }
            XdtLine timeZone = record.Lines.FirstOrDefault(line => line.Field.Equals("7273", StringComparison.OrdinalIgnoreCase));
            if (timeZone != null)
            {
                // Only whole hours of the offset are kept. An offset of +05:30 gives "UTC+5",
                // -03:30 gives "UTC-3", and zero gives "UTC+0".
                string newTimeZoneValue = string.Format("UTC{0}{1}", creationDate.Offset.Hours >= 0 ? "+" : "-",  Math.Abs(creationDate.Offset.Hours));
                timeZone.SetValue(newTimeZoneValue);
            }
        }

        /// <inheritdoc/>
        protected override void PatchLdt3HeaderFreetext(XdtRecord data1, XdtRecord data2)
        {
            if (data1 == null || data2 == null)
            {
                return;
            }

            XdtLine data1Freetext = data1.Lines.FirstOrDefault(line => line.Field.Equals("7272", StringComparison.OrdinalIgnoreCase));
            XdtLine data2Freetext = data2.Lines.FirstOrDefault(line => line.Field.Equals("7272", StringComparison.OrdinalIgnoreCase));
            if (data1Freetext == null && data2Freetext == null)
            {
                return;
            }

            string productTitle = RetrieveProductTitle();
            // Equal freetexts are left as they are; differing ones are replaced in data1 only.
            if (data1Freetext != null && data2Freetext != null)
            {
                if (data1Freetext.Value != data2Freetext.Value)
                {
                    data1Freetext.SetValue("changed by " + productTitle);
                }
            }
            else if (data1Freetext != null)
            {
                // If only data2 has a 7272 line, nothing changes and data1 stays without freetext.
                data1Freetext.SetValue("changed by " + productTitle);
            }
        }

        private string RetrieveProductTitle()
        {
            try
            {
                // Any exception while reading the title falls back to the fixed name below.
                return AssemblyAttributeProvider.Title;
            }
            catch
            {
                return "fenlaNex #connect";
            }
        }

        /// <summary>
        /// Contains compares Satzart case-sensitively, unlike the OrdinalIgnoreCase checks
        /// elsewhere in this class.
        /// </summary>
        private static bool IsHeaderOrFooter(XdtRecord record)
        {
            return LdtHeaderAndFooterSatzart.Contains(record.Satzart);
        }
    }
}
