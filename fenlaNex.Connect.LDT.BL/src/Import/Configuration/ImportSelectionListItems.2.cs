/*
 * Holds the fixed choices for how imported diagnoses are handled, each pairing a DiagnosesAction
 * value with its German label for a selection control.
 */
using System.Collections.Generic;

using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.LDT.BL.Import.Configuration
{
    public static class ImportSelectionListItems
    {
        /// <summary>
        /// A shared read-only list in the order PerDialog, ApplyAll, RemoveAll, so a control bound
        /// to it shows the choices in that order.
        /// </summary>
        public static readonly IReadOnlyList<GenericSelection<DiagnosesAction>> DiagnosesActionItems = new List<GenericSelection<DiagnosesAction>>()
            {
                new GenericSelection<DiagnosesAction>(DiagnosesAction.PerDialog, "Diagnosen per Dialog auswählen"),
                new GenericSelection<DiagnosesAction>(DiagnosesAction.ApplyAll, "alle Diagnosen übernehmen"),
                new GenericSelection<DiagnosesAction>(DiagnosesAction.RemoveAll, "alle Diagnosen entfernen")
            };
    }
}
