/*
 * Reports the outbox table's row count from a list of message summaries. The window controller
 * creates one per refresh, and the delegate reads cell values from the same list.
 */
using System;
using System.Collections.Generic;

using AppKit;

using Foundation;

using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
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
