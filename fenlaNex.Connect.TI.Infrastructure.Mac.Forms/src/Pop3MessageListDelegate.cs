/*
 * Builds cell views for the table of received messages. Each call strips underscores from the
 * column identifier, reuses or creates a cell for it, and removes leftover image views. It then
 * fills the cell from the summary at that row: sender, subject and date as text, and a paperclip
 * icon when the message has attachments. Unlike the outbox delegate there is no send-state column,
 * and the icon has no tooltip.
 */
using System;
using System.Linq;

using AppKit;

using CoreGraphics;

using Foundation;

using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    public class Pop3MessageListDelegate : NSTableViewDelegate
    {
        /// <summary>
        /// Compared with column identifiers after underscores are removed.
        /// </summary>
        public const string HeaderIdentifier_From = "From";
        public const string HeaderIdentifier_Subject = "Subject";
        public const string HeaderIdentifier_Date = "Date";
        public const string HeaderIdentifier_Attachment = "Attachment";

        private readonly Pop3MessageListDataSource dataSource;
        private readonly Pop3WindowController windowController;

        public Pop3MessageListDelegate(Pop3MessageListDataSource dataSource, Pop3WindowController windowController)
        {
            this.dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));

        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            var viewIdentifier = tableColumn.Identifier.Replace("_", "");
            // The stripped identifier is also the reuse identifier; null from MakeView means no
            // reusable cell, so one is created.
            var view = (NSTableCellView)tableView.MakeView(viewIdentifier, this);

            if (view == null)
            {
                view = CreateNewCellView(viewIdentifier);
            }
            else
            {
                // Removes icons from an earlier row so a paperclip does not stay on a row without
                // attachments; ToArray copies first because removal changes Subviews.
                foreach (var imageView in view.Subviews.OfType<NSImageView>().ToArray())
                    imageView.RemoveFromSuperview();
            }

            var messageInfo = dataSource.MessageInfos[(int) row];

            if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
            {               
                // Same entry as messageInfo; with zero attachments the cell is left empty.
                var item = dataSource.MessageInfos.ElementAt((int)row);
                if (item.Attachments.Count > 0)
                {
                    // The image is not resized here; the 16x16 constraints and independent axis
                    // scaling in AddSingleImageView set its displayed size.
                    var image = NSImage.ImageNamed("paperclip1");
                    
                    AddSingleImageView(view, image);
                }
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Subject, StringComparison.Ordinal))
            {
                view.TextField.StringValue = messageInfo.Subject ?? "";
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Date, StringComparison.Ordinal))
            {
                // Date has no empty-string fallback, unlike sender and subject.
                view.TextField.StringValue = messageInfo.Date;
            }

            if (viewIdentifier.Equals(HeaderIdentifier_From, StringComparison.Ordinal))
            {
                view.TextField.StringValue = messageInfo.From ?? "";
            }
            
            return view;
        }

        /// <summary>
        /// Sender gets a 310-point text field, attachment a 16x16 image view, and every other
        /// identifier, subject and date included, a 130-point text field.
        /// </summary>
        private NSTableCellView CreateNewCellView(string viewIdentifier)
        {
            var view = new NSTableCellView { Identifier = viewIdentifier };

            if (viewIdentifier.Equals(HeaderIdentifier_From, StringComparison.Ordinal))
            {
                AddTextField(view, 310);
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
        /// Centers the icon vertically 10 points in from the leading edge. Autoresizing translation
        /// is off so only these constraints position it, and it is added before activation since
        /// constrained views must share an ancestor.
        /// </summary>
        private void AddSingleImageView(NSTableCellView view, NSImage image1)
        {          
            var imageView = new NSImageView()
            {
                TranslatesAutoresizingMaskIntoConstraints = false,
                ImageScaling = NSImageScale.AxesIndependently, // Passt das Bild in die ImageView-Größe ein
                Image = image1,  // Setzt das NSImage                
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
