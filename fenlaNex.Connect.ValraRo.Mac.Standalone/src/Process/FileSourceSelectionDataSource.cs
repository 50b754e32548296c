/*
 * Tells the table how many rows to show, one for each entry in Documents; the delegate reads and
 * changes these same entries.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    public class FileSourceSelectionDataSource : NSTableViewDataSource
    {
        public List<FileSourceSelection> Documents = new List<FileSourceSelection>();


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        [Export("numberOfRowsInTableView:")]
        public override nint GetRowCount(NSTableView tableView) => Documents.Count;
    }
}
