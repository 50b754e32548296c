/*
 * Holds the fixed list of diagnosis actions offered in the import configuration, pairing each
 * DiagnosesAction value with its German label, in display order.
 */
using System.Collections.Generic;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.LDT.BL.Import.Configuration
{
    public static class ImportSelectionListItems
    {
        public static readonly IReadOnlyList<GenericSelection<DiagnosesAction>> DiagnosesActionItems =
            new List<GenericSelection<DiagnosesAction>>
        {
            new GenericSelection<DiagnosesAction>(DiagnosesAction.PerDialog, @"Diagnosen per Dialog auswählen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.ApplyAll, @"alle Diagnosen übernehmen"),
            new GenericSelection<DiagnosesAction>(DiagnosesAction.RemoveAll, @"alle Diagnosen entfernen"),
        };
    }
}
