/*
 * Holds one table's diagnosis names in a public list that the window controller edits directly;
 * the row count is that list's count, and the delegate renders each row from it.
 */
using System;
using System.Collections.Generic;
using AppKit;

namespace fenlaNex.Connect.Core.Mac.Forms.Diagnosis
{
    public class DiagnosisSelectionDataSource : NSTableViewDataSource
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Properties
        public List<string> Diagnoses = new List<string>();
        #endregion Properties
        #region Override Methods
        public override nint GetRowCount(NSTableView tableView)
        {
            return Diagnoses.Count;
        }
        #endregion Override Methods
    }
}
