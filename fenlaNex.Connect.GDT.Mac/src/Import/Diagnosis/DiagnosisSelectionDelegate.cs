/*
 * Table delegate that builds the cell views for diagnosis rows and reports selection changes. It
 * reads diagnosis strings from the data source already attached to the table, so that data source
 * must be set before construction. Selecting a row passes the table to the window controller,
 * which can then collect the chosen diagnoses through GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Import.Diagnosis
{
	/// <summary>
	/// Table view delegate creates the rows for the table views
	/// </summary>
	public class DiagnosisSelectionDelegate : NSTableViewDelegate
	{
		private readonly DiagnosisSelectionDataSource dataSource;

		private readonly NSTableView tableView;

		private CustomizeDiagnosesWindowController windowController;

		public DiagnosisSelectionDelegate (NSTableView tableView, CustomizeDiagnosesWindowController windowController)
		{
			this.tableView = tableView ?? throw new ArgumentNullException (nameof (tableView));
			// If the attached data source is of another type, the cast throws
			// InvalidCastException; if it is null, NullReferenceException is thrown.
			dataSource = (DiagnosisSelectionDataSource)tableView.DataSource ??
						 throw new NullReferenceException ("DataSource");
			this.windowController = windowController ??
									throw new ArgumentNullException (nameof (windowController));
		}

		#region Public Methods

		/// <summary>
		/// Selections the did change.
		/// </summary>
		/// <param name="notification">Notification.</param>
		public override void SelectionDidChange (Foundation.NSNotification notification)
		{
			var selectedRow = tableView.SelectedRow;
			// SelectedRow is -1 when nothing is selected, so clearing the selection does not
			// notify the controller.
			if (selectedRow >= 0) {
				windowController.DiagnosisSelectionChanged (tableView);
			}
		}

		/// <summary>
		/// Gets the selected items.
		/// </summary>
		/// <returns>The selected items.</returns>
		public List<string> GetSelectedItems ()
		{
			var selectedItems = new List<string> ();

			// Each selected row index is used directly as the position in the data source list.
			foreach (var indexObject in tableView.SelectedRows) {
				var index = (int)indexObject;
				selectedItems.Add (dataSource.Diagnoses [index]);
			}

			return selectedItems;
		}

		/// <summary>
		/// Gets the view for an item.
		/// </summary>
		/// <returns>The view for item.</returns>
		/// <param name="table">Table.</param>
		/// <param name="tableColumn">Table column.</param>
		/// <param name="row">Row.</param>
		[Export ("tableView:viewForTableColumn:row:")]
		public override NSView GetViewForItem (NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			// Underscores are stripped from the column identifier, so a column named Name_Column
			// reuses cells identified as NameColumn.
			var tableViewCellIdentifier = tableColumn.Identifier.Replace ("_", "");
			var tableCellView = (NSTableCellView)tableView.MakeView (tableViewCellIdentifier, this);

			// MakeView returns null when no reusable view exists, so a cell is built in code, and
			// only NameColumn cells get a text field.
			if (tableCellView == null) {
				tableCellView = new NSTableCellView {
					Identifier = tableViewCellIdentifier
				};

				if (tableViewCellIdentifier.Equals ("NameColumn", StringComparison.Ordinal)) {
					tableCellView.TextField = new NSTextField (new CoreGraphics.CGRect (20, 0, 400, 16)) {
						Bordered = false,
						BackgroundColor = NSColor.Clear,
						Editable = false
					};

					tableCellView.AddSubview (tableCellView.TextField);
				}
			}

			var diagnosis = dataSource.Diagnoses [(int)row];
			// Cells for any other column are returned without content.
			if (tableViewCellIdentifier.Equals ("NameColumn", StringComparison.Ordinal)) {
				tableCellView.TextField.StringValue = diagnosis;
			}

			return tableCellView;
		}

		#endregion
	}
}
