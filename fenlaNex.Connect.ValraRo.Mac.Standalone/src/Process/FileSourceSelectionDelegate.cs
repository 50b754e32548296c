/*
 * Builds and binds the checkbox and name cells of the file table and reports changes to the sign
 * window controller. It reads the rows from the table's data source, so that data source must be
 * set before construction. Checkbox clicks update IsSelected, keep the controller's choose-all
 * state in line and refresh its buttons. A selected row shows its PDF, while an empty selection
 * hides the preview.
 */
using System;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using WebKit;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    public class FileSourceSelectionDelegate : NSTableViewDelegate
    {
        private readonly FileSourceSelectionDataSource dataSource;

        private readonly NSTableView tableView;

        private readonly WKWebView webView;

        private readonly ISignController windowController;

        public FileSourceSelectionDelegate(NSTableView tableView, WKWebView previewView, ISignController windowController)
        {
            this.tableView = tableView ?? throw new ArgumentNullException(nameof(tableView));
            // The cast requires the table's data source to be a FileSourceSelectionDataSource; any
            // other type throws an InvalidCastException here.
            dataSource = (FileSourceSelectionDataSource)tableView.DataSource ?? throw new NullReferenceException(nameof(tableView.DataSource));

            webView = previewView ?? throw new ArgumentNullException(nameof(previewView));
            this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));
        }

        public override void SelectionDidChange(NSNotification notification)
        {
            nint row = tableView.SelectedRow;

            // SelectedRow is -1 when nothing is selected, which hides the preview instead of
            // showing a file.
            if (row >= 0)
            {
                windowController.ShowPdfFile();
            }
            else
            {
                webView.Hidden = true;
                windowController.UpdateButtonStates();
            }
        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Underscores are stripped, so a column identifier "Checkbox_Column" matches
            // "CheckboxColumn" and is reused under that name.
            string columnName = tableColumn.Identifier.Replace("_", "");

            // Returns a recycled cell for this identifier when one exists; the controls are built
            // only for new cells.
            NSTableCellView tableCellView = (NSTableCellView)tableView.MakeView(columnName, this);

            if (tableCellView == null)
            {
                tableCellView = new NSTableCellView { Identifier = columnName };

                if (columnName.Equals("CheckboxColumn", StringComparison.Ordinal))
                {
                    NSButton button = new NSButton(new CGRect(20, 0, 400, 16));

                    button.Cell.SetButtonType(NSButtonType.Switch);
                    button.Activated += (_, __) =>
                    {
                        // The handler stays attached when a cell is reused, so it reads the row
                        // from Tag, which is updated on each bind, instead of capturing the row
                        // number.
                        int myTag = (int)button.Tag;
                        FileSourceSelection source = dataSource.Documents[myTag];
                        source.IsSelected = button.State == NSCellStateValue.On;

                        // Clearing one box always clears choose all; checking a box sets it only
                        // when every row is now selected.
                        if (button.State == NSCellStateValue.Off)
                        {
                            windowController.ChooseAllChanged(false);
                        }
                        else if (dataSource.Documents.All(x => x.IsSelected))
                        {
                            windowController.ChooseAllChanged(true);
                        }

                        windowController.UpdateButtonStates();
                    };

                    tableCellView.AddSubview(button);
                }
                else if (columnName.Equals("NameColumn", StringComparison.Ordinal))
                {
                    tableCellView.TextField = new NSTextField(new CGRect(20, 0, 400, 16)) { Bordered = false, BackgroundColor = NSColor.Clear, Editable = false };
                    tableCellView.AddSubview(tableCellView.TextField);
                }
            }

            // Runs for new and reused cells alike, so each cell shows the current row's state.
            FileSourceSelection contact = dataSource.Documents[(int)row];
            if (columnName.Equals("CheckboxColumn", StringComparison.Ordinal))
            {
                foreach (NSView subView in tableCellView.Subviews)
                {
                    if (!(subView is NSButton))
                    {
                        continue;
                    }

                    NSButton button = (NSButton)subView;
                    button.Tag = row;
                    button.State = contact.IsSelected ? NSCellStateValue.On : NSCellStateValue.Off;
                }
            }
            else if (columnName.Equals("NameColumn", StringComparison.Ordinal))
            {
                tableCellView.TextField.StringValue = contact.ToString();
            }

            return tableCellView;
        }

        /// <summary>
        /// Sets every row at once and reloads the table, so all the checkboxes are rebound from the
        /// new flags.
        /// </summary>
        public void SelectAll(bool select)
        {
            foreach (FileSourceSelection document in dataSource.Documents)
            {
                document.IsSelected = select;
            }

            tableView.ReloadData();
            windowController.UpdateButtonStates();
        }
    }
}
