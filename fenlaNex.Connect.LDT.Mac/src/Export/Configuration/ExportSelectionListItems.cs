/*
 * Holds the fixed choice lists for the export settings. Each static list pairs a stored value (a
 * character set, a field key, a write-back option, a flag or an enum) with the German label shown
 * to the user. FieldSelection and GenericSelection are the pairing types, and their ToString
 * returns the label, so a list control that shows items through ToString displays that label. The
 * two flipped views map a popup title back to a value by searching FieldPositionItems for the
 * matching label, so those labels also act as lookup keys.
 */
using System.Collections.Generic;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
    /// <summary>
    /// Every list is built once in a static initializer and exposed as IReadOnlyList, and the order
    /// of entries is the order of items.
    /// </summary>
    public static class ExportSelectionListItems
    {
        public static readonly IReadOnlyList<EncodingSelection> EncodingListItems = new List<EncodingSelection>
        {
            new EncodingSelection(LdtCharacterSet.SevenBit, "7-Bit"),
            new EncodingSelection(LdtCharacterSet.Ibm, "Ibm"),
            new EncodingSelection(LdtCharacterSet.Iso8859_1, "ISO-8859-1"),
            new EncodingSelection(LdtCharacterSet.Iso8859_15, "ISO-8859-15"),
        };

        /// <summary>
        /// Entries are FieldSelection, so the stored value is a string key rather than an enum
        /// value.
        /// </summary>
        public static readonly IReadOnlyList<FieldSelection> DiagnosisFieldItems = new List<FieldSelection>
        {
            new FieldSelection("", "nicht übertragen"),
            new FieldSelection("4207", "FK 4207 (Aktuelle Diagnose)"),
        };

        public static readonly IReadOnlyList<WriteBackFileOptionsSelection> WriteBackOptionItems = new List<WriteBackFileOptionsSelection>
        {
            new WriteBackFileOptionsSelection(LdtWriteBackFileOptions.OnePerExport, "eine Datei pro Auftrag"),
            new WriteBackFileOptionsSelection(LdtWriteBackFileOptions.OneForAll, "eine Datei für alle Aufträge"),
        };

        /// <summary>
        /// Both is its own entry, so one selection always maps to exactly one RequestFieldFlags
        /// value.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<RequestFieldFlags>> RequestFieldItems = new List<GenericSelection<RequestFieldFlags>>
        {
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.None, "nicht übertragen"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.OnlyFk4205, "FK 4205 (Auftrag)"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.OnlyFk8410, "FK 8410/8411 (Testident/Testname)"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.Both, "FK 4205 und FK 8410/8411"),
        };

        /// <summary>
        /// The three time lists share LdtCollectionTimeType, and the same value can carry different
        /// labels per list: DashBoard reads "Aktuelles Datum" here but "Aktuelles Datum als
        /// 'ddMMyyyy'" in Fk9103Items, so a stored value's label must be looked up in the list for
        /// its own field.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk8432Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.DashBoard, "Aktuelles Datum"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CollectionDate, "Datum der Erhebung"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.AcceptanceDate, "Datum der Abnahme"),
        };

        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk8433Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CurrentTime, "Aktuelle Uhrzeit"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CollectTimeCollectionTimeZone, "Uhrzeit der Erhebung"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CollectTimeAcceptionTimeZone, "Uhrzeit der Abnahme"),
        };

        /// <summary>
        /// Offers two format variants each for the current date and the acceptance date: the
        /// AsYearMonthDayString values are labelled yyyyMMdd, and the plain DashBoard and
        /// AcceptanceDate values are labelled ddMMyyyy.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk9103Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.DashBoardAsYearMonthDayString, "Aktuelles Datum als 'yyyyMMdd'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.DashBoard, "Aktuelles Datum als 'ddMMyyyy'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.AcceptanceDateAsYearMonthDayString, "Abnahmedatum als 'yyyyMMdd'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.AcceptanceDate, "Abnahmedatum als 'ddMMyyyy'"),
        };

        /// <summary>
        /// Both flipped views fill their position popups from this list and turn the selected title
        /// back into a value with First on DisplayValue, so each label must stay unique; otherwise
        /// First returns the earlier entry's value.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtFieldPosition>> FieldPositionItems = new List<GenericSelection<LdtFieldPosition>>
        {
            new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Header, "Header"),
            new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Satzart8218, "Satzart8218"),
            new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Abschluss, "Abschluss"),
        };
    }

    /// <summary>
    /// Both properties have private setters and are set only by the constructor, so an instance
    /// does not change after creation.
    /// </summary>
    public class FieldSelection
    {
        public string Value { get; private set; }
        public string Name { get; private set; }

        public FieldSelection(string value, string name)
        {
            this.Value = value;
            this.Name = name;
        }

        /// <summary>
        /// Falls back to Value only when Name is null; an empty Name is returned as it is.
        /// </summary>
        public override string ToString()
        {
            return this.Name ?? this.Value;
        }
    }

    /// <summary>
    /// Generic counterpart of FieldSelection for any value type T, used by the enum lists above and
    /// by the views' position popups.
    /// </summary>
    public class GenericSelection<T>
    {
        public T Value { get; private set; }
        public string DisplayValue { get; private set; }

        public GenericSelection(T value, string displayValue)
        {
            this.Value = value;
            this.DisplayValue = displayValue;
        }

        /// <summary>
        /// Unlike FieldSelection there is no fallback, so a null DisplayValue yields null.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayValue;
        }
    }
}
