/*
 * Table data source that reports as many rows as the Documents list holds; the delegate reads each
 * cell's contents from the same list by row index.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
using fenlaNex.Connect.ValraRo.BL.Services;
using log4net;
using NetMQ;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	public class PdfDocumentInfoDataSource : NSTableViewDataSource
	{
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		[Export("numberOfRowsInTableView:")]
		public override nint GetRowCount(NSTableView tableView) => (nint)Documents.Count;

		public List<PdfDocumentInfo> Documents = new List<PdfDocumentInfo>();
	}
}
