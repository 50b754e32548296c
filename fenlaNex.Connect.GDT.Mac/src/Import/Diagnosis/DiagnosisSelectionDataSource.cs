/*
 * Table data source that holds a list of diagnosis strings and reports the list's length as the
 * table's row count; the delegate reads row text from this same list.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Import.Diagnosis
{
	public class DiagnosisSelectionDataSource : NSTableViewDataSource
	{
		public List<string> Diagnoses = new List<string> ();

		#region Override Methods

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}

		[Export ("numberOfRowsInTableView:")]
		public override nint GetRowCount (NSTableView tableView) => Diagnoses.Count;

		#endregion
	}
}
