/*
 * Reports the outbox table's row count from a list the controller assigns;
 * EmailOutboxMessageListDelegate reads the cells from that same list.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EmailOutboxMessageListDataSource : NSTableViewDataSource
    {
        public List<EmailShortInfo> MessageInfos = new List<EmailShortInfo>();

        [Export("numberOfRowsInTableView:")]
        public override nint GetRowCount(NSTableView tableView)
        {
            return MessageInfos.Count;
        }
    }
}
