/*
 * Holds the fixed choice lists for the GDT import settings. Each entry pairs an enum value with
 * the German label shown for it, and the order of the entries is the order offered.
 */
using System.Collections.Generic;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.GDT.BL.Import.Configuration
{
    public static class ImportSelectionListItems
    {
        /// <summary>
        /// Formats for GDT date fields, with "not transferred" first. ImportPlugin defaults field
        /// 4110 to YearMonthDay, field 3103 to DayMonthYear and field 8512 to IgnoreField.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<GdtDateTimeFormatOfField>> DateTimeFormatItems = new List<GenericSelection<GdtDateTimeFormatOfField>>
        {
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.IgnoreField, "(nicht übertragen)"),
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.YearMonthDay, "Jahr, Monat, Tag"),
            new GenericSelection<GdtDateTimeFormatOfField>(GdtDateTimeFormatOfField.DayMonthYear, "Tag, Monat, Jahr")
        };

        /// <summary>
        /// Choices for where the DMP identifier comes from: field 4132 or field 4113, each in an
        /// LDT or a BDT variant, or not at all. IgnoreField is also what SetConfiguration falls
        /// back to when the key is missing or does not parse.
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
        /// The chosen action drives GetChangeDiagnosisFilter: PerDialog shows the dialog, and RemoveAll
        /// drops all diagnoses.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<DiagnosesAction>> DiagnosesActionItems = new List<GenericSelection<DiagnosesAction>>
        {
            new GenericSelection<DiagnosesAction>(DiagnosesAction.PerDialog, "Diagnosen per Dialog auswählen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.ApplyAll, "alle Diagnosen übernehmen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.RemoveAll, "alle Diagnosen entfernen")
        };
    }
}
