/*
 * Holds the fixed choice lists for the LDT export settings, each item pairing a stored value with
 * a German label. Every list is static readonly and typed as IReadOnlyList, so it is built once on
 * first use of the class and shared by every caller, who sees only the read-only interface. The
 * order of items in each list is the order they are shown in. Six of the lists begin with a "nicht
 * übertragen" item whose value is None or an empty string.
 */
using System.Collections.Generic;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
    public static class ExportSelectionListItems
    {
        /// <summary>
        /// Fixed, read-only list of the three positions a field can take in an exported file, in
        /// this order. Each label matches its enum member name, except Footer, shown as
        /// "Abschluss".
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtFieldPosition>> FieldPositionItems
            = new List<GenericSelection<LdtFieldPosition>>
                  {
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Header, "Header"),
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Satzart8218, "Satzart8218"),
                      new GenericSelection<LdtFieldPosition>(LdtFieldPosition.Footer, "Abschluss")
                  };

        /// <summary>
        /// Four character sets offered for the export file, shown by their usual names except
        /// Ascii, which appears as "7-Bit".
        /// </summary>
        public static readonly IReadOnlyList<EncodingSelection> EncodingListItems = new List<EncodingSelection>
        {
            new EncodingSelection(LdtCharacterSet.Ascii, "7-Bit"),
            new EncodingSelection(LdtCharacterSet.Ibm, "Ibm"),
            new EncodingSelection(LdtCharacterSet.Iso8859_1, "ISO-8859-1"),
            new EncodingSelection(LdtCharacterSet.Iso8859_15, "ISO-8859-15"),
        };

        /// <summary>
        /// Two ways to split the written-back output: PerOrder is labelled as one file per order,
        /// SingleFile as one file for all orders.
        /// </summary>
        public static readonly IReadOnlyList<WriteBackFileOptionsSelection> WriteBackOptionItems = new List<WriteBackFileOptionsSelection>
        {
            new WriteBackFileOptionsSelection(LdtWriteBackFileOptions.PerOrder, "eine Datei pro Auftrag"),
            new WriteBackFileOptionsSelection(LdtWriteBackFileOptions.SingleFile, "eine Datei für alle Aufträge"),
        };

        /// <summary>
        /// Five report types in display order; VorlaeufigerBefund and ArchivBefund get spelled-out
        /// labels, while the other three show their member names.
        /// </summary>
        public static readonly IReadOnlyList<BefundtypSelection> BefundtypItems = new List<BefundtypSelection>
        {
            new BefundtypSelection(LdtFileType.Endbefund, "Endbefund"),
            new BefundtypSelection(LdtFileType.Teilbefund, "Teilbefund"),
            new BefundtypSelection(LdtFileType.VorlaeufigerBefund, "Vorläufiger Befund"),
            new BefundtypSelection(LdtFileType.ArchivBefund, "Archivbefund"),
            new BefundtypSelection(LdtFileType.Nachforderung, "Nachforderung"),
        };

        /// <summary>
        /// Ordered false then true, so an item's index equals the bool's numeric value: 0 is
        /// "nein", 1 is "ja".
        /// </summary>
        public static readonly IReadOnlyList<BinarySelection> BinaryItems = new List<BinarySelection>
        {
            new BinarySelection(false, "nein"),
            new BinarySelection(true, "ja"),
        };

        /// <summary>
        /// An empty Value stands for "not transferred".
        /// </summary>
        public static readonly IReadOnlyList<FieldSelection> DiagnosisFieldItems = new List<FieldSelection>
        {
            new FieldSelection("", "nicht übertragen"),
            new FieldSelection(LdtFieldIdentificators.DefaultDiagnosis, "FK 4207 (Aktuelle Diagnose)"),
        };

        /// <summary>
        /// Same shape as DiagnosisFieldItems: the empty Value leaves the field out, the other item
        /// carries LdtFieldIdentificators.DefaultTestStatus, labelled as FK 8418.
        /// </summary>
        public static readonly IReadOnlyList<FieldSelection> TestStatusFieldItems = new List<FieldSelection>
        {
            new FieldSelection("", "nicht übertragen"),
            new FieldSelection(LdtFieldIdentificators.DefaultTestStatus, "FK 8418 (Teststatus)"),
        };

        /// <summary>
        /// Items are RequestFieldFlags combinations: None is labelled as not transferred, each
        /// single flag as its own field, and the last item ORs both, FK4205 | FK8410_8411, so one
        /// selection sets both bits in a single value.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<RequestFieldFlags>> RequestFieldItems = new List<GenericSelection<RequestFieldFlags>>
        {
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.None, "nicht übertragen"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.FK4205, "FK 4205 (Auftrag)"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.FK8410_8411, "FK 8410/8411 (Testident/Testname)"),
            new GenericSelection<RequestFieldFlags>(RequestFieldFlags.FK4205 | RequestFieldFlags.FK8410_8411, "FK 4205 und FK 8410/8411"),
        };

        /// <summary>
        /// Each field offers only the kinds Ldt8218Writer accepts for it.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk8432Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CurrentDate_ddMMyyyy, "Aktuelles Datum"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CollectionDate_ddMMyyyy, "Datum der Erhebung"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.TakingDate_ddMMyyyy, "Datum der Abnahme"),
        };

        /// <summary>
        /// Time-of-day counterpart to Fk8432Items: current, collection or taking time, plus None;
        /// no date kinds are offered here.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk8433Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CurrentTime, "Aktuelle Uhrzeit"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CollectionTime, "Uhrzeit der Erhebung"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.TakingTime, "Uhrzeit der Abnahme"),
        };

        /// <summary>
        /// Unlike Fk8432Items, offers both yyyyMMdd and ddMMyyyy forms for the current and taking
        /// dates but no collection date, and each label names its format.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<LdtCollectionTimeType>> Fk9103Items = new List<GenericSelection<LdtCollectionTimeType>>
        {
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.None, "nicht übertragen"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CurrentDate_yyyyMMdd, "Aktuelles Datum als 'yyyyMMdd'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.CurrentDate_ddMMyyyy, "Aktuelles Datum als 'ddMMyyyy'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.TakingDate_yyyyMMdd, "Abnahmedatum als 'yyyyMMdd'"),
            new GenericSelection<LdtCollectionTimeType>(LdtCollectionTimeType.TakingDate_ddMMyyyy, "Abnahmedatum als 'ddMMyyyy'"),
        };
    }
}
