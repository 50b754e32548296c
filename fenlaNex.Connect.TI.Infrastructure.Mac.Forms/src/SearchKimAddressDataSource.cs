/*
 * Feeds an NSTableView its row count from a public list of LDAP account records; the paired
 * delegate reads the same list to fill each row.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
using fenlaNex.Connect.TI.Services.Ldap;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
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
