using System;
using AppKit;
using Foundation;
using fenlaNex.Connect.ValraRo.BL.Services;
using WebKit;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	public class PdfDocumentInfoDelegate : NSTableViewDelegate
	{
		private readonly PdfDocumentInfoDataSource dataSource;
		private readonly NSTableView tableView;
		private readonly WKWebView webView;
		private readonly SignAndSendTiWindowController windowController;

		public PdfDocumentInfoDelegate(NSTableView tableView, WKWebView previewView, SignAndSendTiWindowController windowController)
		{
			this.tableView = tableView ?? throw new ArgumentNullException(nameof(tableView));
			// The table's data source must already be a PdfDocumentInfoDataSource before this
			// delegate is built.
			dataSource = (PdfDocumentInfoDataSource)tableView.DataSource ?? throw new NullReferenceException("DataSource");
			this.webView = previewView ?? throw new ArgumentNullException(nameof(previewView));
			this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));
		}

		public override void SelectionDidChange(NSNotification notification)
		{
			var row = tableView.SelectedRow;
			// A negative row means nothing is selected, so the preview is hidden.
			if (row >= 0)
			{
				windowController.ShowPdfFile();
			}
			else
			{
				webView.Hidden = true;
			}

			windowController.UpdateButtonStates();
		}

		[Export("tableView:viewForTableColumn:row:")]
		public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			// Cells are reused, so a button can come from an earlier row; its handler is attached
			// once and the Tag is refreshed below on each call.
			var cell = (NSTableCellView)tableView.MakeView(tableColumn.Identifier, this);
			var documentInfo = dataSource.Documents[(int)row];
			if (tableColumn.Identifier.Equals("_CheckboxColumn", StringComparison.Ordinal))
			{
				foreach (var x in cell.Subviews)
				{
					if (!(x is NSButton button))
						continue;

					button.Activated -= OnCheckboxActivated;
					button.Activated += OnCheckboxActivated;
					// Stores the row so the handler can find its document.
					button.Tag = row;  // store the row as tag to be used in event listener handler so we know which checkbox caused event
					button.State = documentInfo.IsSelected ? NSCellStateValue.On : NSCellStateValue.Off;
				}
			}
			else if (tableColumn.Identifier.Equals("_NameColumn", StringComparison.Ordinal))
			{
				cell.TextField.StringValue = documentInfo.ToString();
			}
			else if (tableColumn.Identifier.Equals("_KimAddress", StringComparison.Ordinal))
			{
				cell.TextField.StringValue = documentInfo.KimAddress ?? "";
			}
			else if (tableColumn.Identifier.Equals("_Status", StringComparison.Ordinal))
			{
				cell.TextField.StringValue = documentInfo.SignSendState ?? "";
			}

			return cell;
		}

		/// <summary>
		/// Sets every document, then reloads so each checkbox redraws; the preview is hidden
		/// because the selection state changed.
		/// </summary>
		public void SelectAll(bool select)
		{
			foreach (var document in dataSource.Documents)
			{
				document.IsSelected = select;
			}

			tableView.ReloadData();
			webView.Hidden = true;
			windowController.RefreshKimAddressInput();
			windowController.UpdateButtonStates();
		}

		private void OnCheckboxActivated(object sender, EventArgs e)
		{
			var checkBox = (NSButton)sender;
			// Reads the row from the Tag, so a reused cell acts on the row it currently shows.
			var index = (int)checkBox.Tag; //index of the object to modify
			var kimInfo = dataSource.Documents[index];
			kimInfo.IsSelected = checkBox.State == NSCellStateValue.On;
			windowController.RefreshKimAddressInput();
			windowController.UpdateButtonStates();

			// adapt header checkbox if one is deselected
			if (!kimInfo.IsSelected)
			{
				// Assumes the table header is a CheckboxHeaderView; any other header
				// gives null here.
				var headerView = tableView.HeaderView as CheckboxHeaderView;
				headerView.UpdateCheckboxState(false);
			}
		}

	}
}
