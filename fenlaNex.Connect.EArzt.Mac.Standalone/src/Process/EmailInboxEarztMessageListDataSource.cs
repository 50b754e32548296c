/*
 * Supplies the row count for the inbox message table from a public list of message summaries,
 * which the companion delegate reads to fill the cells.
 */
using System;
using System.Collections.Generic;

using AppKit;

using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EmailInboxEarztMessageListDataSource : NSTableViewDataSource
    {
        public List<EmailShortInfo> MessageInfos = new List<EmailShortInfo>();
        [Foundation.Export("numberOfRowsInTableView:")]
        public override nint GetRowCount(AppKit.NSTableView tableView)
        {
            return MessageInfos.Count;
        }
    }
}
