/*
 * Reports the received-message table's row count from a list of summaries that
 * Pop3MessageListDelegate reads for cell contents, using the same index per row.
 */
using System;
using System.Collections.Generic;

using AppKit;

using Foundation;

using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    public class Pop3MessageListDataSource : NSTableViewDataSource
    {
        public List<EmailShortInfo> MessageInfos = new List<EmailShortInfo>();
 
        [Export("numberOfRowsInTableView:")]
        public override nint GetRowCount(NSTableView tableView)
        {
            return MessageInfos.Count;
        }
    }
}
