/*
 * Builds the cell views for the outbox table, based on each column's identifier. Recipient,
 * subject and date are shown as text; send status and attachments are shown as 16-point icons with
 * tooltips. Cell views are recycled through MakeView by identifier. When a view is reused, every
 * image view added for an earlier row is removed first, so icons do not pile up. Each row's
 * EmailShortInfo is taken by index from the data source the controller passes in.
 */
using System;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EmailOutboxMessageListDelegate : NSTableViewDelegate
    {
		/// <summary>
		/// Shares its list with the table's data source, so every row index the table asks for is
		/// valid for MessageInfos.
		/// </summary>
		private readonly EmailOutboxMessageListDataSource dataSource;
		private readonly EmailOutboxEarztWindowController windowController;

		/// <summary>
		/// These values are compared against column identifiers after their underscores are
		/// removed.
		/// </summary>
		public const string HeaderIdentifier_To = "To";
        public const string HeaderIdentifier_SendState = "Success";
	    public const string HeaderIdentifier_Subject = "Subject";
	    public const string HeaderIdentifier_Date = "Date";
	    public const string HeaderIdentifier_Attachment = "Attachment";

		public EmailOutboxMessageListDelegate(EmailOutboxMessageListDataSource dataSource, EmailOutboxEarztWindowController windowController)
        {
			this.dataSource = dataSource ?? throw new ArgumentNullException("dataSource");
			this.windowController = windowController ?? throw new ArgumentNullException("windowController");
		}

		[Export("tableView:viewForTableColumn:row:")]
		public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			// The stripped identifier is also the reuse key, and it matches the Identifier that
			// CreateNewCellView sets, so new views can be recycled later.
			var columnId = tableColumn.Identifier.Replace("_", "");
			// MakeView returns null when it has no view to reuse or load from the nib for this
			// identifier.
			var view = (NSTableCellView)tableView.MakeView(columnId, this);
			// A reused view may still hold image views from a previous row; they are removed,
			// while text fields are simply overwritten below.
			if(view == null)
			{
				//Create new View
				view = CreateNewCellView(columnId);
			}
			else 
			{ 
			   //Reuse view
			   foreach (var imageSubView in view.Subviews.OfType<NSImageView>().ToArray())
               {
					imageSubView.RemoveFromSuperview();
			   }
			}
			
			// The nint row is cast to int to index the list; it stays below GetRowCount's value.
			var mailInfo = dataSource.MessageInfos[(int) row];
			if (columnId.Equals(HeaderIdentifier_To, StringComparison.Ordinal))
			{
				view.TextField.StringValue = mailInfo.To ?? "";
			}
			
			if (columnId.Equals(HeaderIdentifier_SendState, StringComparison.Ordinal))
			{
				// The send state icon is green for success and a delete icon for failure; the
				// icons are looked up by name in the app bundle's resources.
				var bimage1 = mailInfo.SentSuccessfully
					? NSImage.ImageNamed("Ok-icon")
					: NSImage.ImageNamed("Actions-edit-delete-icon");
				
				bimage1.Size = new CGSize(16, 16);

				var toolTipText1 = mailInfo.SentSuccessfully ? "Versand erfolgreich" : "Versand fehlgeschlagen";

				// A second icon appears only when a delivery receipt was requested or has arrived.
				// For example, requested but not yet received gives "Ok-icon-gray" with
				// "Zustellbestätigung angefordert"; once received it gives "Ok-icon" with
				// "Zustellbestätigung empfangen".
				if (mailInfo.RequestDeliveryNotification || mailInfo.DeliveryNotificationReceived)
				{
					var bimage2 = mailInfo.DeliveryNotificationReceived
						? NSImage.ImageNamed("Ok-icon")
						: NSImage.ImageNamed("Ok-icon-gray");

					var toolTipText2 = mailInfo.DeliveryNotificationReceived
						? "Zustellbestätigung empfangen"
						: "Zustellbestätigung angefordert";

					bimage2.Size = new CGSize(16, 16);

					AddDoubleImageView(view, bimage1, bimage2, toolTipText1, toolTipText2);

				}
				else
				{
					AddSingleImageView(view, bimage1, toolTipText1);
				}
				
			}
			
			if (columnId.Equals(HeaderIdentifier_Subject, StringComparison.Ordinal))
			{
				view.TextField.StringValue = mailInfo.Subject ?? "";
			}

			if (columnId.Equals(HeaderIdentifier_Date, StringComparison.Ordinal))
			{
				view.TextField.StringValue = mailInfo.Date;
			}

			if (columnId.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
			{
				// This is the same element as mailInfo. With no attachments the cell stays empty,
				// because the earlier removal already cleared any paperclip left in a reused view.
				var mailshortInfo = dataSource.MessageInfos.ElementAt((int) row);
				if (mailshortInfo.Attachments.Count > 0)
				{
					var image1 = NSImage.ImageNamed("paperclip1");

					image1.Size = new CGSize(16, 16);
					AddSingleImageView(view, image1, "Emailanhang vorhanden");
				}
			}
			return view;
		}

		/// <summary>
		/// Places two 16×16 icons with Auto Layout, vertically centred. The first starts 10 points
		/// from the leading edge, and the second starts 10 points after the first, so they span x
		/// 10–26 and 36–52. Setting TranslatesAutoresizingMaskIntoConstraints to false keeps
		/// autoresizing constraints from conflicting with these.
		/// </summary>
		private void AddDoubleImageView(NSTableCellView view, NSImage image1, NSImage image2, string toolTipText1, string tooltipText2)
		{
			var imgView1 = new NSImageView()
			{
				TranslatesAutoresizingMaskIntoConstraints = false,
				ImageScaling = NSImageScale.ProportionallyUpOrDown,				
				Image = image1,
				ToolTip = toolTipText1
			};

			var imgView2 = new NSImageView()
			{
				TranslatesAutoresizingMaskIntoConstraints = false,
				ImageScaling = NSImageScale.ProportionallyUpOrDown,
				Image = image2,
				ToolTip = tooltipText2
			};

			view.AddSubview(imgView1);
			view.AddSubview(imgView2);

			NSLayoutConstraint.ActivateConstraints(new[] {
				imgView1.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
				imgView1.LeadingAnchor.ConstraintEqualToAnchor(view.LeadingAnchor, 10),
				imgView1.WidthAnchor.ConstraintEqualToConstant(16),
				imgView1.HeightAnchor.ConstraintEqualToConstant(16)
			});

			NSLayoutConstraint.ActivateConstraints(new[] {
				imgView2.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
				imgView2.LeadingAnchor.ConstraintEqualToAnchor(imgView1.TrailingAnchor, 10),
				imgView2.WidthAnchor.ConstraintEqualToConstant(16),
				imgView2.HeightAnchor.ConstraintEqualToConstant(16)
			});
		}

		/// <summary>
		/// Same layout as the first icon of AddDoubleImageView: 16×16, centred vertically, 10
		/// points from the leading edge.
		/// </summary>
		private void AddSingleImageView(NSTableCellView view, NSImage image1, string tooltipText)
		{
			var imgView1 = new NSImageView()
			{
				TranslatesAutoresizingMaskIntoConstraints = false,
				ImageScaling = NSImageScale.ProportionallyUpOrDown,
				Image = image1,
				ToolTip = tooltipText
			};
			
			view.AddSubview(imgView1);

			NSLayoutConstraint.ActivateConstraints(new[] {
				imgView1.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
				imgView1.LeadingAnchor.ConstraintEqualToAnchor(view.LeadingAnchor, 10),
				imgView1.WidthAnchor.ConstraintEqualToConstant(16),
				imgView1.HeightAnchor.ConstraintEqualToConstant(16)
			});
		}

		/// <summary>
		/// Creates a new cell container whose Identifier lets MakeView recycle it. Recipient cells
		/// get a text field 310 points wide. Send-state and attachment cells get a 16×16 image
		/// view. Subject, date and any other identifier get a text field 130 points wide.
		/// </summary>
		private NSTableCellView CreateNewCellView(string viewIdentifier)
        {
			//Container view
			NSTableCellView resultView = new NSTableCellView
			{
				Identifier = viewIdentifier
			};
	        if (viewIdentifier.Equals(HeaderIdentifier_To, StringComparison.Ordinal))
	        {
		        AddTextField(resultView, 310);
	        }
			else if (viewIdentifier.Equals(HeaderIdentifier_SendState, StringComparison.Ordinal))
			{
				// This placeholder is an NSImageView subview, so the removal loop in
				// GetViewForItem also takes it out when the cell is reused.
				resultView.ImageView = new NSImageView();
				resultView.ImageView.Frame = new CGRect(0, 0, 16, 16);
				resultView.AddSubview(resultView.ImageView);
				
			}
			else if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
			{
				resultView.ImageView = new NSImageView();
				resultView.ImageView.Frame = new CGRect(0, 0, 16, 16);
				resultView.AddSubview(resultView.ImageView);
			}
	        else
	        {
		        AddTextField(resultView, 130);
	        }
	        
	        return resultView;
        }

		/// <summary>
		/// Adds a borderless, transparent, read-only field 16 points high that truncates long text
		/// with an ellipsis. It is assigned to TextField so GetViewForItem can set StringValue on
		/// it.
		/// </summary>
		private void AddTextField(NSTableCellView view, int width)
		{
			var resultView = view;
			resultView.TextField = new NSTextField(new CGRect(0, 0, width, 16))
			{
				Bordered = false,
				BackgroundColor = NSColor.Clear,
				Editable = false,
				LineBreakMode = NSLineBreakMode.TruncatingTail
			};
			view.AddSubview(view.TextField);
		}
	}
}
