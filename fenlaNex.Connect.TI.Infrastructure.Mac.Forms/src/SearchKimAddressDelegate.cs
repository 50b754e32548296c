/*
 * Builds the cell views for the KIM address search table from the account list held by the shared
 * data source. Each cell is looked up by its column identifier with underscores removed and reused
 * when the table has one. Otherwise it is created with a fixed-width, read-only, borderless text
 * field. The first-name, last-name and address columns show Firstname, Lastname and MailAddress,
 * with null values shown as empty text.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	public class SearchKimAddressDelegate : NSTableViewDelegate
	{ 
		public const string HeaderIdentifier_Firstname = "Firstname";
		public const string HeaderIdentifier_Lastname = "Lastname";
		public const string HeaderIdentifier_KimAddress = "KimAddress";
		 private readonly SearchKimAddressDataSource dataSource;
		private readonly SearchKimAddressWindowController windowController;

		public SearchKimAddressDelegate(SearchKimAddressDataSource dataSource, SearchKimAddressWindowController windowController)
		{
			this.dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
			this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));
		}

		[Export("tableView:viewForTableColumn:row:")]
		public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			var viewIdentifier = tableColumn.Identifier.Replace("_", "");
			// MakeView returns a recycled view for this identifier, or null; the three known
			// columns replace null with a new view, while any other identifier returns whatever
			// MakeView gave.
			var cellView = (NSTableCellView)tableView.MakeView(viewIdentifier, this);
			// The row indexes dataSource.AddressInfos directly, so the data source passed in must
			// be the one set on the table.
			var item = dataSource.AddressInfos[(int)row];
			if (viewIdentifier.Equals(HeaderIdentifier_Firstname, StringComparison.Ordinal))
			{
				if (cellView is null)
				{
					cellView = CreateNewCellView(viewIdentifier, 180);
				}

				cellView.TextField.StringValue = item.Firstname ?? "";
			}
			if (viewIdentifier.Equals(HeaderIdentifier_Lastname, StringComparison.Ordinal))
			{
				if (cellView is null)
				{
					cellView = CreateNewCellView(viewIdentifier, 180);
				}

				cellView.TextField.StringValue = item.Lastname ?? "";
			}
			if (viewIdentifier.Equals(HeaderIdentifier_KimAddress, StringComparison.Ordinal))
			{
				if (cellView is null)
				{
					cellView = CreateNewCellView(viewIdentifier, 290);
				}

				cellView.TextField.StringValue = item.MailAddress ?? "";
			}
			return cellView;
		}

		private NSTableCellView CreateNewCellView(string viewIdentifier, int width)
		{
			var cellView = new NSTableCellView
			{
				Identifier = viewIdentifier
			}; 
			// A height of 16 fits one line of text; long values are cut with an ellipsis at the
			// end instead of wrapping.
			cellView.TextField = new NSTextField(new CGRect(0, 0, width, 16)) { 
				Bordered = false, BackgroundColor = NSColor.Clear, Editable = false,
				LineBreakMode = NSLineBreakMode.TruncatingTail
			};
			cellView.AddSubview(cellView.TextField);
			return cellView;
		}
	}
}
