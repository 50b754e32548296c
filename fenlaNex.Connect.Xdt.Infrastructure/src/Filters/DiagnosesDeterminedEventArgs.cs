/*
 * Carries a copy of the determined diagnoses to handlers, which may edit that list or set
 * CancelProcessing to stop insertion.
 */
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
    public class DiagnosesDeterminedEventArgs : EventArgs
    {
        public List<string> Diagnoses { get; } = new List<string>();
        public bool CancelProcessing { get; set; } = false;

        public DiagnosesDeterminedEventArgs(IEnumerable<string> diagnoses) => Diagnoses.AddRange(diagnoses);
    }
}
