/*
 * Builds text cells for the address search table: first name, last name and KIM address of the
 * AccountInfo at each row. Views are recycled by column identifier through MakeView and created
 * only when none is available. Name columns are 180 points wide and the address column is 290.
 * Column identifiers are matched after their underscores are removed.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;
using fenlaNex.Connect.TI.Services.Ldap;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class SearchKimAddressDelegate : NSTableViewDelegate
    {
        private readonly SearchKimAddressDataSource dataSource;
        private readonly SearchKimAddressEArztWindowController windowController;
        public const string HeaderIdentifier_Firstname = "Firstname";
        public const string HeaderIdentifier_Lastname = "Lastname";
        public const string HeaderIdentifier_KimAddress = "KimAddress";

        public SearchKimAddressDelegate(SearchKimAddressDataSource dataSource, SearchKimAddressEArztWindowController windowController)
        {
			this.dataSource = dataSource ?? throw new ArgumentNullException("dataSource");
			this.windowController = windowController ?? throw new ArgumentNullException("windowController");
        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // The stripped identifier is used both for matching and as the reuse key, matching the
            // Identifier that CreateNewCellView assigns.
            var columnId = tableColumn.Identifier.Replace("_", "");
            var view = (NSTableCellView)tableView.MakeView(columnId, this);
            // The row index stays below the AddressInfos count that the data source reports.
            var mailInfo = dataSource.AddressInfos[(int)row];
            if (columnId.Equals(HeaderIdentifier_Firstname, StringComparison.Ordinal))
            {
                if (view == null)
                {
                    view = CreateNewCellView(columnId, 180);
                }

                view.TextField.StringValue = mailInfo.Firstname ?? "";
            }

            if (columnId.Equals(HeaderIdentifier_Lastname, StringComparison.Ordinal))
            {
                if (view == null)
                {
                    view = CreateNewCellView(columnId, 180);
                }

                view.TextField.StringValue = mailInfo.Lastname ?? "";
            }

            if (columnId.Equals(HeaderIdentifier_KimAddress, StringComparison.Ordinal))
            {
                if (view == null)
                {
                    view = CreateNewCellView(columnId, 290);
                }

                view.TextField.StringValue = mailInfo.MailAddress?? "";
            }

            // For a column matching none of the three identifiers, the view from MakeView is
            // returned as it is, possibly null.
            return view;
        }

        /// <summary>
        /// Builds a container with one borderless, transparent, read-only text field, 16 points
        /// high, that truncates long text with an ellipsis.
        /// </summary>
        private NSTableCellView CreateNewCellView(string viewIdentifier, int width)
        {
            
            //Container view
            NSTableCellView resultView = new NSTableCellView
            {
                Identifier = viewIdentifier
            };


            resultView.TextField = new NSTextField(new CGRect(0, 0, width, 16))
            {
                Bordered = false,
                BackgroundColor = NSColor.Clear,
                Editable = false,
                LineBreakMode = NSLineBreakMode.TruncatingTail
            };
            resultView.AddSubview(resultView.TextField);
            return resultView;
        }
    }
}
