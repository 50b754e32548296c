/*
 * Delegate for one diagnosis table. It builds cell views from the table's
 * DiagnosisSelectionDataSource, reports new selections to the window controller and maps selected
 * row indexes back to names. The data source is taken once in the constructor, so the table needs
 * its DiagnosisSelectionDataSource before this delegate is created.
 */
using System;
using System.Collections.Generic;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms.Diagnosis
{
    public class DiagnosisSelectionDelegate : NSTableViewDelegate
    {
        private readonly DiagnosisSelectionDataSource dataSource;
        private readonly NSTableView tableView;
        private CustomizeDiagnosesWindowController windowController;

        public DiagnosisSelectionDelegate(NSTableView tableView, CustomizeDiagnosesWindowController windowController)
        {
            this.tableView = tableView ?? throw new ArgumentNullException("tableView");
            this.dataSource = tableView.DataSource as DiagnosisSelectionDataSource ?? throw new NullReferenceException("DataSource");
            this.windowController = windowController ?? throw new ArgumentNullException("windowController");
        }

        /// <summary>
        /// A SelectedRow of -1 means nothing is selected, as after the controller deselects this
        /// table, and is not reported.
        /// </summary>
        public override void SelectionDidChange(NSNotification notification)
        {
            var selectedRow = tableView.SelectedRow;
            if (selectedRow >= 0)
            {
                windowController.DiagnosisSelectionChanged(tableView);
            }
        }

        /// <summary>
        /// Returns names for the selected rows in ascending row order, or an empty list when
        /// nothing is selected.
        /// </summary>
        public List<string> GetSelectedItems()
        {
            var result = new List<string>();

            foreach (nuint number in tableView.SelectedRows)
            {
                int row = (int)number;
                result.Add(dataSource.Diagnoses[row]);
            }

            return result;
        }

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            #pragma warning disable 618
            // The column identifier without underscores serves as the reuse identifier, so
            // MakeView can return a recycled cell; when it has none, a new one is built.
            var identifier = tableColumn.Identifier.Replace("_", "");
            var cell = tableView.MakeView(identifier, this) as NSTableCellView;
            #pragma warning restore 618
            if (cell == null)
            {
                cell = new NSTableCellView
                {
                    Identifier = identifier
                };

                // Only NameColumn cells get a borderless, non-editable text field, 16 points high
                // and column-wide, that grows with the cell; other columns get an empty cell view.
                if (identifier.Equals("NameColumn", StringComparison.Ordinal))
                {
                    cell.TextField = new NSTextField(new CGRect(0f, 0f, tableColumn.Width, 16f))
                    {
                        Bordered = false,
                        BackgroundColor = NSColor.Clear,
                        Editable = false
                    };
                    #pragma warning disable 618
                    cell.TextField.AutoresizingMask = NSViewResizingMask.WidthSizable;
                    #pragma warning restore 618
                    cell.AddSubview(cell.TextField);
                }
            }

            // The row indexes the data source list directly, which matches because GetRowCount
            // returns that list's count.
            var diagnosisName = dataSource.Diagnoses[(int)row];

            if (identifier.Equals("NameColumn", StringComparison.Ordinal))
                cell.TextField.StringValue = diagnosisName;

            return cell;
        }
    }
}
