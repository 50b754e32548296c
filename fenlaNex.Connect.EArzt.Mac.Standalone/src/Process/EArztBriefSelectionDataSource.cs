/*
 * Feeds the row count to a table view from the public Documents list, which the selection delegate
 * also indexes by row number to fill and update cells.
 */
using System;
using System.Collections.Generic;
using Foundation;
using AppKit;
using fenlaNex.Connect.TI.Infrastructure.eArztbrief;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EArztbriefSelectionDataSource : NSTableViewDataSource
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each row index maps directly to an index in this list, so the list must not shrink while
        /// the table still shows the old rows.
        /// </summary>
        public List<EArztbriefSelection> Documents = new List<EArztbriefSelection>();

        [Export ("numberOfRowsInTableView:")]
		public override nint GetRowCount (NSTableView tableView)
		{
			return Documents.Count;
		}
	}
}
