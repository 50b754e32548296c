/*
 * Shared handling of LDT databox files held as parsed XdtRecord arrays. TryCreate picks a concrete
 * subclass from the file's 9212 value. Merge checks and combines another record set through the
 * subclass's IsMergableWith and Merge, then refreshes the creation dates and the 9202 size fields.
 * GetContent serialises Records in the encoding named by field 9106.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Files;

using global::fenlaNex.Connect.LDT.BL.Processing;
using global::fenlaNex.Connect.Xdt.Infrastructure;
using System;
using System.Linq;
using System.Text;

public abstract class LdtDataboxMessageContent : IDataboxMessageContent
{
    public string Filename { get; protected set; }

    public XdtRecord[] Records { get; protected set; }

    /// <summary>
    /// Only a first 9212 value of LDT1014.01, compared case-insensitively, yields an instance;
    /// otherwise instance is null and the result is false.
    /// </summary>
    public static bool TryCreate(string filename, XdtRecord[] records, out LdtDataboxMessageContent instance)
    {
        // Wir prüfen ob es sich um eine bekannte Datei handelt, welche die genauere Verarbeitung kennt:
        if (IsLdt1014_01(records))
        {
            instance = new Ldt1014_01DataboxMessageContent(filename, records);

            return true;
        }
        else
        {
            instance = null;

            return false;
        }
    }

    private static bool IsLdt1014_01(XdtRecord[] records)
    {
        // Takes each record's first 9212 line, then the first record that has one, so 9212 lines
        // in later records are ignored.
        string? type = records.Select(record => record.Lines.FirstOrDefault(line => line.Field.Equals("9212", StringComparison.OrdinalIgnoreCase)))
                              .Where(line => line is not null)
                              .Select(line => line.Value)
                              .FirstOrDefault();

        return type?.Equals("LDT1014.01", StringComparison.OrdinalIgnoreCase) ?? false;
    }

    public void Merge(XdtRecord[] recordsToMerge)
    {
        if (recordsToMerge is null)
        {
            throw new ArgumentNullException(nameof(recordsToMerge));
        }

        if (!IsMergableWith(recordsToMerge))
        {
            throw new InvalidOperationException("Die angegebenen Datensätze können nicht mit den aktuellen Datensätzen zusammengefasst werden.");
        }

        // Runs before the merge so the hook sees the first record of each set as received.
        PatchLdt3HeaderFreetext(Records.FirstOrDefault(), recordsToMerge.FirstOrDefault());
        Records = Merge(Records, recordsToMerge);

        // These patches run after Records is replaced so they cover the merged records;
        // PatchTotalSize comes last because the earlier patches can change line lengths.
        PatchCreationDate();
        PatchLdt3HeaderTimeStamp(DateTimeOffset.Now);
        PatchTotalSize();
    }

    public abstract bool IsMergableWith(XdtRecord[] records);

    protected abstract XdtRecord[] Merge(XdtRecord[] data1, XdtRecord[] data2);

    public virtual byte[] GetContent()
    {
        if (!TryGetEncoding(out Encoding encoding))
        {
            // A missing or unknown 9106 value falls back to ISO-8859-15.
            encoding = Encoding.GetEncoding("ISO-8859-15");
        }

        return encoding.GetBytes(Records.GetAsFileContent(encoding));
    }

    public virtual bool TryGetEncoding(out Encoding encoding)
    {
        string encodingKey = Records.SelectMany(records => records.Lines)
                                    .Where(line => line.Field?.Equals("9106", StringComparison.OrdinalIgnoreCase) ?? false)
                                    .Select(line => line.Value)
                                    .FirstOrDefault();

        // Only the first 9106 line in the whole file counts; a missing key becomes empty text and
        // takes the default branch.
        switch (encodingKey ?? "")
        {
            case "1":
                encoding = Encoding.ASCII;
                return true;
            case "2":
                encoding = Encoding.GetEncoding(437);
                return true;
            case "3":
                encoding = Encoding.GetEncoding("ISO-8859-1");
                return true;
            case "4":
                encoding = Encoding.GetEncoding("ISO-8859-15");
                return true;
            default:
                encoding = null;
                return false;
        }
    }

    protected void PatchCreationDate(XdtRecord record) => PatchCreationDate(record, DateTime.Now);

    protected void PatchCreationDate()
    {
        foreach (var record in Records)
        {
            PatchCreationDate(record);
        }
    }

    protected abstract void PatchCreationDate(XdtRecord record, DateTime creationDate);

    /// <summary>
    /// LDT3 only (7278/7279/7273 of the file header); LDT2 files have no such fields.
    /// </summary>
    protected virtual void PatchLdt3HeaderTimeStamp(DateTimeOffset creationDate) { }

    /// <summary>
    /// LDT3 only (7272 free text of the file header, before merging).
    /// </summary>
    protected virtual void PatchLdt3HeaderFreetext(XdtRecord data1, XdtRecord data2) { }

    protected void PatchTotalSize()
    {
        int totalFileSize = 0;
        foreach (var record in Records)
        {
            // The total is cumulative, so each record's 9202 holds the size of itself plus all
            // earlier records; records of 120 and 80 characters get 00000120 and 00000200.
            totalFileSize += record.Lines.Select(x => x.ToString().Length).Sum();

            XdtLine? lastRecordSizeField = record.Lines.LastOrDefault(x => x.Field == "9202");
            if (lastRecordSizeField is not null)
            {
                // The line's length is counted before it is rewritten; d8 pads to eight digits, so
                // 1234 becomes 00001234.
                lastRecordSizeField.SetValue(totalFileSize.ToString("d8"));
            }
        }
    }
}
