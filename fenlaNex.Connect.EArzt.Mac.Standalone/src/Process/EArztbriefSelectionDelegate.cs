/*
 * Builds the checkbox and name cells for a table of letters, reading each row from the table's
 * data source list. It also pushes checkbox toggles back into that list. A change in row selection
 * and each toggled checkbox both call back into the window controller, so the preview and button
 * states follow the table. EArztbriefSelection pairs each letter with the selected flag those
 * checkboxes edit.
 */
using Foundation;
using AppKit;
using fenlaNex.Connect.TI.Infrastructure.eArztbrief;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EArztbriefSelectionDelegate : NSTableViewDelegate
    {
        private readonly EArztbriefSelectionDataSource dataSource;
        private readonly NSTableView tableView;
        private readonly WebKit.WKWebView webView;

        private readonly SignAndSendEArztWindowController windowController;

        public EArztbriefSelectionDelegate(NSTableView tableView, WebKit.WKWebView previewView, SignAndSendEArztWindowController windowController)
        {
            this.tableView = tableView ?? throw new System.ArgumentNullException(nameof(tableView));
            // The cast throws InvalidCastException for a data source of another type. The null
            // check only catches a table that has no data source at all.
            this.dataSource = (EArztbriefSelectionDataSource)tableView.DataSource ?? throw new System.NullReferenceException("DataSource");

            this.webView = previewView ?? throw new System.ArgumentNullException(nameof(previewView));
            this.windowController = windowController ?? throw new System.ArgumentNullException(nameof(windowController));
        }

        public override void SelectionDidChange(NSNotification notification)
        {
            var awaiter = windowController.OnPDFListBoxSelectedValueChangedAsync();

            // Wait blocks the calling thread until the controller's async handler has finished.
            awaiter.Wait();
        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Underscores are removed, so a column identifier such as "Checkbox_Column" matches
            // the "CheckboxColumn" comparisons below and is used as the reuse key.
            string identifier = tableColumn.Identifier.Replace("_", "");

            // MakeView returns a recycled cell with this identifier, or null when none exists yet,
            // in which case one is built below.
            var unsafeResultView = tableView.MakeView(identifier, this);

            var resultView = (NSTableCellView)unsafeResultView;

            if (resultView == null)
            {
                resultView = new NSTableCellView() { Identifier = identifier };

                if (identifier.Equals("CheckboxColumn"))
                {
                    var checkBoxView = new NSButton(new CoreGraphics.CGRect(new CoreGraphics.CGPoint(20, 0), new CoreGraphics.CGSize(400, 16)));

                    checkBoxView.Cell.SetButtonType(NSButtonType.Switch);

                    checkBoxView.Activated += (_, __) =>
                    {
                        // RowForView gives -1 when the button is not currently part of a row, for
                        // example while its cell is being recycled. That case is ignored.
                        var currentRow = (int)tableView.RowForView(checkBoxView);

                        if (currentRow < 0)
                        {
                            return;
                        }

                        var documentSelection = this.dataSource.Documents[currentRow];

                        // The mixed state matches neither branch, so it leaves IsSelected
                        // unchanged.
                        if (checkBoxView.State == NSCellStateValue.On)
                        {
	                        documentSelection.IsSelected = true;
                        }
                        else if (checkBoxView.State == NSCellStateValue.Off)
                        {
	                        documentSelection.IsSelected = false;
                        }

                        // The controller recalculates its buttons after every toggle, since they
                        // may depend on how many letters are checked.
                        this.windowController.UpdateButtonStates();
                    };

                    resultView.AddSubview(checkBoxView);
                }
                else if (identifier.Equals("NameColumn"))
                {
                    resultView.TextField = new NSTextField(new CoreGraphics.CGRect(new CoreGraphics.CGPoint(20, 0), new CoreGraphics.CGSize(400, 16)))
                    {
                        Bordered = false,
                        BackgroundColor = NSColor.Clear,
                        Editable = false
                    };

                    resultView.AddSubview(resultView.TextField);
                }
            }

            // update data

            var document = this.dataSource.Documents[(int)row];

            // This part runs for both new and reused cells, so a recycled cell always shows the
            // current row's values.
            if (identifier.Equals("CheckboxColumn"))
            {
                foreach(var subView in resultView.Subviews)
                {
                    if (!(subView is NSButton checkBox))
                    {
                        continue;
                    }

                    checkBox.State = document.IsSelected ? NSCellStateValue.On : NSCellStateValue.Off;
                }
            }
            else if (identifier.Equals("NameColumn"))
            {
                // The label comes from EArztbriefSelection.ToString, which passes through the
                // wrapped letter's own ToString.
                resultView.TextField.StringValue = document.ToString();
            }

            return resultView;
        }
    }

    public class EArztbriefSelection
    {
        public fenlaNex.Connect.TI.Infrastructure.eArztbrief.EArztBrief Document { get; private set; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// The wrapped letter is fixed for the object's lifetime, and IsSelected starts as false.
        /// </summary>
        public EArztbriefSelection (EArztBrief signatureFileSource)
        {
            Document = signatureFileSource;
        }

        public override string ToString() => Document.ToString();
    }
}
