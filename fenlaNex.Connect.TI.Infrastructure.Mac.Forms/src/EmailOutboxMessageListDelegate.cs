/*
 * Builds cell views for the outbox message table. For each column and row it strips underscores
 * from the column identifier, reuses or creates a cell under that identifier, and removes image
 * views left from earlier rows. It then fills the cell from the summary at that row: recipient,
 * subject and date as text, send and delivery-receipt state as one or two icons with tooltips, and
 * a paperclip when there are attachments.
 */
using System;
using System.Linq;

using AppKit;

using CoreGraphics;

using Foundation;

using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    public class EmailOutboxMessageListDelegate : NSTableViewDelegate
    {
        /// <summary>
        /// Compared with column identifiers after underscores are removed;
        /// EmailOutboxWindowController uses them to set header titles.
        /// </summary>
        public const string HeaderIdentifier_To = "To";
        public const string HeaderIdentifier_SendState = "Success";
        public const string HeaderIdentifier_Subject = "Subject";
        public const string HeaderIdentifier_Date = "Date";
        public const string HeaderIdentifier_Attachment = "Attachment";

        private readonly EmailOutboxMessageListDataSource dataSource;
        private readonly EmailOutboxWindowController windowController;

        public EmailOutboxMessageListDelegate(EmailOutboxMessageListDataSource dataSource, EmailOutboxWindowController windowController)
        {
            this.dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));

        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {                     
            // Stripping underscores lets an identifier such as "Date_" match
            // HeaderIdentifier_Date; the stripped text is also the reuse identifier.
            var viewIdentifier = tableColumn.Identifier.Replace("_", "");
            var view = (NSTableCellView) tableView.MakeView(viewIdentifier, this);

            if (view == null)
            {
                view = CreateNewCellView(viewIdentifier);
            }
            else
            {
                // A reused cell still holds icons from an earlier row; without this they would
                // pile up, or a paperclip would stay on a row without attachments. ToArray copies
                // first because removal changes Subviews. The placeholder image view from
                // CreateNewCellView is removed too.
                foreach (var imageView in view.Subviews.OfType<NSImageView>().ToArray())
                    imageView.RemoveFromSuperview();
            }

            // row runs from 0 to MessageInfos.Count - 1, the count the data source reported.
            var messageInfo = dataSource.MessageInfos[(int) row];

            if (viewIdentifier.Equals(HeaderIdentifier_To, StringComparison.Ordinal))
            {
                view.TextField.StringValue = messageInfo.To ?? "";
            }

            if (viewIdentifier.Equals(HeaderIdentifier_SendState, StringComparison.Ordinal))
            {
                var image1 = messageInfo.SentSuccessfully ? NSImage.ImageNamed("Ok-icon") : NSImage.ImageNamed("Actions-edit-delete-icon");
                image1.Size = new CGSize(16, 16);
                
                var toolTipText1 = messageInfo.SentSuccessfully ? "Versand erfolgreich" : "Versand fehlgeschlagen";

                // A second icon appears only when a receipt was requested or has arrived. Example:
                // sent, requested, not yet received gives Ok-icon plus Ok-icon-gray with
                // "Zustellbestätigung angefordert"; neither requested nor received gives a single
                // icon.
                if (messageInfo.RequestDeliveryNotification || messageInfo.DeliveryNotificationReceived)
                {
                    var image2 = messageInfo.DeliveryNotificationReceived ? NSImage.ImageNamed("Ok-icon") : NSImage.ImageNamed("Ok-icon-gray");
                    var tooltipText2 = messageInfo.DeliveryNotificationReceived ? "Zustellbestätigung empfangen" : "Zustellbestätigung angefordert";
                    image2.Size = new CGSize(16, 16);

                    AddDoubleImageView(view, image1, image2, toolTipText1, tooltipText2);
                }
                else
                {
                    AddSingleImageView(view, image1, toolTipText1);
                }
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Subject, StringComparison.Ordinal))
            {
                view.TextField.StringValue = messageInfo.Subject ?? "";
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Date, StringComparison.Ordinal))
            {
                // Date is assigned as is, without the empty-string fallback used for To and
                // Subject.
                view.TextField.StringValue = messageInfo.Date;
            }
            
            if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
            {
                var item = dataSource.MessageInfos.ElementAt((int)row);
                // With no attachments the cell stays empty, since earlier icons were already
                // removed.
                if (item.Attachments.Count > 0)
                {
                    var image = NSImage.ImageNamed("paperclip1");
                    image.Size = new CGSize(16, 16);
                    AddSingleImageView(view, image, "Emailanhang vorhanden");
                }
            }

            return view;
        }

        /// <summary>
        /// Places two 16x16 icons on the cell's vertical center: the first starts 10 points from
        /// the leading edge (spanning 10 to 26), the second 10 points after the first ends (36 to
        /// 52).
        /// </summary>
        private void AddDoubleImageView(NSTableCellView view, NSImage image1, NSImage image2, string toolTipText1, string tooltipText2)
        {
            // Turning off autoresizing-mask translation lets the anchors below alone set size and
            // position.
            var imageView1 = new NSImageView()
            {
                TranslatesAutoresizingMaskIntoConstraints = false,
                ImageScaling = NSImageScale.AxesIndependently, // Passt das Bild in die ImageView-Größe ein
                Image = image1,  // Setzt das NSImage
                ToolTip = toolTipText1,
            };

            var imageView2 = new NSImageView()
            {
                TranslatesAutoresizingMaskIntoConstraints = false,
                ImageScaling = NSImageScale.AxesIndependently, // Passt das Bild in die ImageView-Größe ein
                Image = image2,   // Setzt das NSImage
                ToolTip = tooltipText2,
            };

            // Both views must be in the cell before activation, since AppKit requires constrained
            // views to share an ancestor.
            view.AddSubview(imageView1);
            view.AddSubview(imageView2);

            NSLayoutConstraint.ActivateConstraints([
                imageView1.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
                imageView1.LeadingAnchor.ConstraintEqualToAnchor(view.LeadingAnchor, 10),
                imageView1.WidthAnchor.ConstraintEqualToConstant(16),
                imageView1.HeightAnchor.ConstraintEqualToConstant(16)
            ]);

            NSLayoutConstraint.ActivateConstraints([
                imageView2.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
                imageView2.LeadingAnchor.ConstraintEqualToAnchor(imageView1.TrailingAnchor, 10),
                imageView2.WidthAnchor.ConstraintEqualToConstant(16),
                imageView2.HeightAnchor.ConstraintEqualToConstant(16)
            ]);
        }

        /// <summary>
        /// Adds one icon with a tooltip at the same spot as the first icon in AddDoubleImageView.
        /// </summary>
        private void AddSingleImageView(NSTableCellView view, NSImage image1, string tooltipText)
        {
            // NSImageView erstellen und Eigenschaften setzen
            var imageView = new NSImageView()
            {
                TranslatesAutoresizingMaskIntoConstraints = false,
                ImageScaling = NSImageScale.AxesIndependently, // Passt das Bild in die ImageView-Größe ein
                Image = image1,  // Setzt das NSImage
                ToolTip = tooltipText
            };

            view.AddSubview(imageView);

            NSLayoutConstraint.ActivateConstraints([
                imageView.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
                imageView.LeadingAnchor.ConstraintEqualToAnchor(view.LeadingAnchor, 10),
                imageView.WidthAnchor.ConstraintEqualToConstant(16),
                imageView.HeightAnchor.ConstraintEqualToConstant(16)
            ]);
        }

        /// <summary>
        /// A 310-point text field for recipient, a 16x16 image view for send state and attachment,
        /// and a 130-point text field for every other identifier, including subject and date.
        /// Image-only cells have no TextField, which GetViewForItem never writes for them.
        /// </summary>
        private NSTableCellView CreateNewCellView(string viewIdentifier)
        {
            var view = new NSTableCellView { Identifier = viewIdentifier };

            if (viewIdentifier.Equals(HeaderIdentifier_To, StringComparison.Ordinal))
            {
                AddTextField(view, 310);
            }
            else if (viewIdentifier.Equals(HeaderIdentifier_SendState, StringComparison.Ordinal))
            {
                view.ImageView = new NSImageView
                {
                    Frame = new CGRect(0, 0, 16, 16)
                };

                view.AddSubview(view.ImageView);
            }
            else if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
            {
                view.ImageView = new NSImageView
                {
                    Frame = new CGRect(0, 0, 16, 16)
                };

                view.AddSubview(view.ImageView);
            }
            else
            {
                AddTextField(view, 130);
            }

            return view;
        }

        /// <summary>
        /// Borderless, transparent, read-only label 16 points high that truncates long text at the
        /// end.
        /// </summary>
        private void AddTextField(NSTableCellView view, int width)
        {
            view.TextField = new NSTextField(new CGRect(0, 0, width, 16))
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
