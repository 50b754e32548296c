/*
 * Defines fixed option lists for the export configuration, each entry pairing a stored value with
 * German display text. The string lists offer GDT field identifiers, labelled "FK nnnn", as
 * targets for a piece of data, with a null value labelled as not transferred. The
 * GdtCollectionTimeType lists in the GDT 3.0 region choose which date or time source fills a given
 * field, with None labelled as writing no GDT entry. All lists are static readonly and exposed
 * only through read-only interfaces.
 */
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using System.Collections.Generic;

namespace fenlaNex.Connect.GDT.BL.Export.Configuration
{
    public static class ExportSelectionListItems
    {
        /// <summary>
        /// Offers all three GdtRequestExportType values: ident only, name only, or ident and name.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtRequestExportType>> RequestExportTypeItems = new List<GenericSelection<GdtRequestExportType>>
        {
            new GenericSelection<GdtRequestExportType>(GdtRequestExportType.Ident, "Nur Ident"),
            new GenericSelection<GdtRequestExportType>(GdtRequestExportType.Name, "Nur Name"),
            new GenericSelection<GdtRequestExportType>(GdtRequestExportType.IdentAndName, "Ident und Name")
        };

        /// <summary>
        /// Besides null, offers 6205 in addition to the four fields shared with the order number
        /// and exclusion number lists.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<string>> DiagnosisItems = new List<GenericSelection<string>>
        {
            new GenericSelection<string>(null, "nicht übertragen"),
            new GenericSelection<string>("6205", "FK 6205 (Aktuelle Diagnose)"),
            new GenericSelection<string>("6227", "FK 6227 (Kommentar)"),
            new GenericSelection<string>("6228", "FK 6228 (Ergebnistabellentext)"),
            new GenericSelection<string>("6331", "FK 6331 (Inhalt der freien Kategorie)"),
            new GenericSelection<string>("8480", "FK 8480 (Ergebnis-Text)")
        };

        /// <summary>
        /// Has the same five entries as ExclusionNumberItems but is a separate instance, so either
        /// list can change without affecting the other.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<string>> OrderNoItems = new List<GenericSelection<string>>
        {
            new GenericSelection<string>(null, "nicht übertragen"),
            new GenericSelection<string>("6227", "FK 6227 (Kommentar)"),
            new GenericSelection<string>("6228", "FK 6228 (Ergebnistabellentext)"),
            new GenericSelection<string>("6331", "FK 6331 (Inhalt der freien Kategorie)"),
            new GenericSelection<string>("8480", "FK 8480 (Ergebnis-Text)")
        };

        /// <summary>
        /// Same entries as OrderNoItems, kept as its own list.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<string>> ExclusionNumberItems = new List<GenericSelection<string>>
        {
            new GenericSelection<string>(null, "nicht übertragen"),
            new GenericSelection<string>("6227", "FK 6227 (Kommentar)"),
            new GenericSelection<string>("6228", "FK 6228 (Ergebnistabellentext)"),
            new GenericSelection<string>("6331", "FK 6331 (Inhalt der freien Kategorie)"),
            new GenericSelection<string>("8480", "FK 8480 (Ergebnis-Text)")
        };

        /// <summary>
        /// Adds 9901, labelled as a joker field, to the four fields shared with the order number
        /// list.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<string>> RequestFieldItems = new List<GenericSelection<string>>
        {
            new GenericSelection<string>(null, "nicht übertragen"),
            new GenericSelection<string>("6227", "FK 6227 (Kommentar)"),
            new GenericSelection<string>("6228", "FK 6228 (Ergebnistabellentext)"),
            new GenericSelection<string>("6331", "FK 6331 (Inhalt der freien Kategorie)"),
            new GenericSelection<string>("8480", "FK 8480 (Ergebnis-Text)"),
            new GenericSelection<string>("9901", "FK 9901 (Jokerfeld)")
        };

        /// <summary>
        /// Offers only 6220 and 6221 besides null; none of the fields of the other string lists
        /// appear here.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<string>> FindingFieldItems = new List<GenericSelection<string>>
        {
            new GenericSelection<string>(null, "nicht übertragen"),
            new GenericSelection<string>("6220", "FK 6220 (Befund)"),
            new GenericSelection<string>("6221", "FK 6221 (Fremdbefund)")
        };

        #region GDT 3.0

        /// <summary>
        /// Date sources for field 6200: None plus the three date values of GdtCollectionTimeType;
        /// time values are left out.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtCollectionTimeType>> FieldIndication6200Items = new List<GenericSelection<GdtCollectionTimeType>>
        {
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.None, "kein GDT Eintrag"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CurrentDate, "aktuelles Datum"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CollectionDate, "Datum der Erhebung"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.TakingDate, "Datum der Abnahme")
        };

        /// <summary>
        /// Time sources for field 6201: None plus the three time values; date values are left out.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtCollectionTimeType>> FieldIndication6201Items = new List<GenericSelection<GdtCollectionTimeType>>
        {
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.None, "kein GDT Eintrag"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CurrentTime, "aktuelle Uhrzeit"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CollectionTime, "Uhrzeit der Erhebung"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.TakingTime, "Uhrzeit der Abnahme")
        };

        /// <summary>
        /// Same entries as the 6200 list, but a separate instance.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtCollectionTimeType>> FieldIndication8432Items = new List<GenericSelection<GdtCollectionTimeType>>
        {
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.None, "kein GDT Eintrag"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CurrentDate, "aktuelles Datum"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CollectionDate, "Datum der Erhebung"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.TakingDate, "Datum der Abnahme")
        };

        /// <summary>
        /// Same entries as the 6201 list, but a separate instance.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtCollectionTimeType>> FieldIndication8439Items = new List<GenericSelection<GdtCollectionTimeType>>
        {
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.None, "kein GDT Eintrag"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CurrentTime, "aktuelle Uhrzeit"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CollectionTime, "Uhrzeit der Erhebung"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.TakingTime, "Uhrzeit der Abnahme")
        };

        /// <summary>
        /// Same date-only set as the 6200 and 8432 lists.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtCollectionTimeType>> FieldIndication6335Items = new List<GenericSelection<GdtCollectionTimeType>>
        {
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.None, "kein GDT Eintrag"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CurrentDate, "aktuelles Datum"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.CollectionDate, "Datum der Erhebung"),
            new GenericSelection<GdtCollectionTimeType>(GdtCollectionTimeType.TakingDate, "Datum der Abnahme")
        };

        #endregion GDT 3.0
    }
}
