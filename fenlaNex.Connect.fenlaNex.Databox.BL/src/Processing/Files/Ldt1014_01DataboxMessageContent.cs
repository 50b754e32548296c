/*
 * Merges LDT1014.01 databox files. IsMergableWith decides whether an incoming record set may join
 * the stored one by comparing their 8220/8230 header records. Merge then builds a new list from
 * clones of both sets. Ordinary incoming records go in before the stored 8221 record, while header
 * and footer types already present only contribute new 9472 lines. The base class calls
 * IsMergableWith before Merge, and afterwards calls PatchCreationDate to rewrite the 9103 lines.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Files;

using global::fenlaNex.Connect.LDT.BL.Processing;
using global::fenlaNex.Connect.Xdt.Infrastructure;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

public class Ldt1014_01DataboxMessageContent : LdtDataboxMessageContent
{
    /// <summary>
    /// Lines with field 9472 are removed from both header clones before comparison, so differing
    /// 9472 values alone do not block a merge.
    /// </summary>
    private static readonly string[] HeaderFieldsToMerge = new[] { "9472" };
    /// <summary>
    /// Field 9103 holds the creation date that PatchCreationDate rewrites, so it is left out of the
    /// header comparison.
    /// </summary>
    private static readonly string[] HeaderFieldsToIgnore = new[] { "9103" };
    /// <summary>
    /// Record types that IsHeaderOrFooter treats as header or footer in Merge.
    /// </summary>
    private static readonly string[] LdtHeaderAndFooterSatzart = new[] { "0020", "0021", "8220", "8221", "8230", "8231" };

    internal Ldt1014_01DataboxMessageContent(string filename) : this(filename, null) { }

    internal Ldt1014_01DataboxMessageContent(string filename, XdtRecord[] records)
    {
        Filename = filename;
        // A null record array becomes empty, so the LINQ calls on Records never see null.
        Records = records ?? Array.Empty<XdtRecord>();
    }

    public override bool IsMergableWith(XdtRecord[] recordsToMerge)
    {
        if (recordsToMerge is null)
        {
            throw new ArgumentNullException(nameof(recordsToMerge));
        }

        // Only the first 8220 or 8230 record of each set is compared; both are cloned so removing
        // lines does not alter the stored or incoming records.
        var existingHeader = (XdtRecord)Records.FirstOrDefault(record => new[] { "8220", "8230" }.Contains(record.Satzart))?.Clone();
        var headerOrFooterToMerge = (XdtRecord)recordsToMerge.FirstOrDefault(record => new[] { "8220", "8230" }.Contains(record.Satzart))?.Clone();

        // If either set lacks such a header record, the sets are never mergeable.
        if (existingHeader is not null && headerOrFooterToMerge is not null)
        {
            if (HeaderFieldsToMerge.Length > 0)
            {
                foreach (var headerLine in existingHeader.Lines.Where(line => HeaderFieldsToMerge.Contains(line.Field)))
                {
                    existingHeader.RemoveLine(headerLine);
                }

                foreach (var headerLine in headerOrFooterToMerge.Lines.Where(line => HeaderFieldsToMerge.Contains(line.Field)))
                {
                    headerOrFooterToMerge.RemoveLine(headerLine);
                }
            }

            if (HeaderFieldsToIgnore.Length > 0)
            {
                foreach (var headerLine in existingHeader.Lines.Where(line => HeaderFieldsToIgnore.Contains(line.Field)))
                {
                    existingHeader.RemoveLine(headerLine);
                }

                foreach (var headerLine in headerOrFooterToMerge.Lines.Where(line => HeaderFieldsToIgnore.Contains(line.Field)))
                {
                    headerOrFooterToMerge.RemoveLine(headerLine);
                }
            }

            // Ordinal comparison of the serialised text, so any remaining difference in fields,
            // values or line order rejects the merge.
            return existingHeader.ToString().Equals(headerOrFooterToMerge.ToString(), StringComparison.Ordinal);
        }
        else
        {
            return false;
        }
    }

    protected override XdtRecord[] Merge(XdtRecord[] data1, XdtRecord[] data2)
    {
        /*
         * Annahmen / Aussagen:
         * - data1 ist immer der existierende Datensatz
         * - data2 sind die neuen Daten, welche dem Datensatz-Bestand hinzugefügt werden sollen
         */

        List<XdtRecord> mergedRecordsSorted = new(data1.Length);

        // Wir machen hier eine Kopie aller existierenden Datensätze, damit die ursprünglichen Datensätze nicht editiert werden
        foreach (var record in data1)
        {
            mergedRecordsSorted.Add((XdtRecord)record.Clone());
        }

        // The position of the first 8221 record in data1 matches its position in the cloned list,
        // since the clones keep data1's order; null when data1 has no 8221.
        int? indexOf8221 = data1
            .Select((x, i) => new { Record = x, Index = i })
            .Where(info => info.Record.Satzart.Equals("8221", StringComparison.OrdinalIgnoreCase))
            .Select(info => new int?(info.Index))
            .FirstOrDefault();

        // Nun iterieren wir über die neuen Daten (data2), und fügen diese den existierenden
        // Datensätzen hinzu.
        foreach (var entry in data2)
        {
            // Prüfe, ob der zu verarbeitende Datensatz bereits existiert. Für die Vertragsschnittstelle 
            // ist das relevant um zu verhindern, dass der 8220er- oder 8230er-Datensatz mehrfach vorkommt.
            bool isAlreadyPresent = mergedRecordsSorted.Any(existingRecord => existingRecord.Satzart.Equals(entry.Satzart, StringComparison.Ordinal));

            // A record is added unless it is a header/footer type whose record type already exists
            // in the merged list; other records are added even if their type is present.
            if (!mergedRecordsSorted.SatzartExists(entry.Satzart) || !IsHeaderOrFooter(entry))
            {
                if (!indexOf8221.HasValue)
                {
                    mergedRecordsSorted.Add((XdtRecord)entry.Clone());
                }
                else
                {
                    // Inserting at the 8221 position keeps that record last; the index moves on so
                    // later entries keep their order, e.g. [8220, 8202, 8221] with index 2 becomes
                    // [8220, 8202, new, 8221] and index 3.
                    mergedRecordsSorted.Insert(indexOf8221.Value, (XdtRecord)entry.Clone());
                    indexOf8221++;
                }
            }
            else
            {
                /*
                 * Falls ein Header- oder Footer im Zieldatensatz existiert, wird eine Missbilungssatistik-Zeile 
                 * hinzugefügt, sofern diese im zu suchenden Datensatz nicht bereits existiert.
                 */
                var recordsToMerge = entry.Lines.Where(line => line.Field.Equals("9472", StringComparison.OrdinalIgnoreCase));
                // Only 9472 lines of an already present header or footer are carried over, and
                // only when FieldWithValueExists reports no such field and value for that record
                // type.
                foreach (var record in recordsToMerge)
                {
                    if (!mergedRecordsSorted.FieldWithValueExists(entry.Satzart, record.Field, record.Value))
                    {
                        // The line goes to the first merged record with the same record type.
                        XdtRecord? finalRecord = mergedRecordsSorted.FirstOrDefault(existingRecord => existingRecord.Satzart.Equals(entry.Satzart, StringComparison.OrdinalIgnoreCase));
                        
                        if (finalRecord is not null)
                        {
                            finalRecord.AddLine(record);
                        }
                    }
                }
            }
        }

        return mergedRecordsSorted.ToArray();
    }

    protected override void PatchCreationDate(XdtRecord record, DateTime creationDate)
    {
        var relevantLines = record.Lines.Where(line => line.Field.Equals("9103", StringComparison.OrdinalIgnoreCase));

        foreach (var line in relevantLines)
        {
            // Every 9103 line of the record gets the date as eight digits, year, month, day.
            line.SetValue(creationDate.ToString("yyyyMMdd"));
        }
    }

    private static bool IsHeaderOrFooter(XdtRecord record) => LdtHeaderAndFooterSatzart.Contains(record.Satzart);
}
