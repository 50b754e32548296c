/*
 * Reports the address search table's row count from a list the controller assigns;
 * SearchKimAddressDelegate reads the cells from that same list.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
using fenlaNex.Connect.TI.Services.Ldap;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class SearchKimAddressDataSource : NSTableViewDataSource
    {
        public List<AccountInfo> AddressInfos = new List<AccountInfo>();

        [Export("numberOfRowsInTableView:")]
        public override nint GetRowCount(NSTableView tableView)
        {
            return AddressInfos.Count;
        }
    }
}
