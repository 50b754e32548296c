/*
 * Static lists pair enum values with German display texts for three import settings: the date
 * format of a GDT field, the DMP identifier field and the diagnoses action. Each list is built
 * once when the type is initialized, and its entries keep the order written here.
 */
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using System.Collections.Generic;

namespace fenlaNex.Connect.GDT.BL.Import.Configuration
{
    /// <summary>
    /// The class holds no state beyond these three read-only lists, and nothing in it changes after
    /// type initialization.
    /// </summary>
    public static class ImportSelectionListItems
    {
        /// <summary>
        /// The list covers all three defaults that ImportPlugin uses: YearMonthDay for field 4110,
        /// DayMonthYear for 3103 and IgnoreField for 8512. A configuration that has just been reset
        /// therefore matches an entry here.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtDateTimeFormatOfField>> DateTimeFormatItems = new List<GenericSelection<GdtDateTimeFormatOfField>>
        {
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.IgnoreField, "(nicht übertragen)"),
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.YearMonthDay, "Jahr, Monat, Tag"),
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.DayMonthYear, "Tag, Monat, Jahr"),
        };

        /// <summary>
        /// IgnoreField comes first. It is also the value ImportPlugin.SetConfiguration falls back
        /// to when the ImportDmpIdentifier key is missing or does not parse.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtImportDmpIdentifier>> DmpIdentifierItems = new List<GenericSelection<GdtImportDmpIdentifier>>
        {
            new GenericSelection<GdtImportDmpIdentifier>(GdtImportDmpIdentifier.IgnoreField, "(nicht übertragen)"),
            new GenericSelection<GdtImportDmpIdentifier>(GdtImportDmpIdentifier.Fk4132Ldt, "FK 4132 - LDT Standard"),
            new GenericSelection<GdtImportDmpIdentifier>(GdtImportDmpIdentifier.Fk4132Bdt, "FK 4132 - BDT Standard"),
            new GenericSelection<GdtImportDmpIdentifier>(GdtImportDmpIdentifier.Fk4113Ldt, "FK 4113 - LDT Standard"),
            new GenericSelection<GdtImportDmpIdentifier>(GdtImportDmpIdentifier.Fk4113Bdt, "FK 4113 - BDT Standard"),
        };

        /// <summary>
        /// Each action maps to ChangeDiagnosisFilter flags. PerDialog opens the selection
        /// dialog, RemoveAll strips all entries, and ApplyAll keeps them unchanged.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<DiagnosesAction>> DiagnosesActionItems = new List<GenericSelection<DiagnosesAction>>
        {
            new GenericSelection<DiagnosesAction>(DiagnosesAction.PerDialog, "Diagnosen per Dialog auswählen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.ApplyAll, "alle Diagnosen übernehmen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.RemoveAll, "alle Diagnosen entfernen"),
        };
    }
}
