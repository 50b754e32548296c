/*
 * Builds each cell of the inbox message table from the message summaries in the shared data
 * source. Column identifiers have their underscores removed and are matched against four names;
 * cells come from the table's reuse cache or are created on first use. The attachment column shows
 * a paperclip when a message has attachments, and the other three columns fill a text field.
 */
using System;
using System.Linq;

using AppKit;

using CoreGraphics;

using Foundation;

using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    public class EmailInboxEarztMessageListDelegate : NSTableViewDelegate
    {
        /// <summary>
        /// These values must equal the nib column identifiers once underscores are stripped, so an
        /// identifier such as "Sub_ject" matches Subject.
        /// </summary>
        public const string HeaderIdentifier_From = "From";
        public const string HeaderIdentifier_Subject = "Subject";
        public const string HeaderIdentifier_Date = "Date";
        public const string HeaderIdentifier_Attachment = "Attachment";

        private readonly EmailInboxEarztMessageListDataSource dataSource;
        private readonly EmailInboxEarztWindowController windowController;

        public EmailInboxEarztMessageListDelegate(EmailInboxEarztMessageListDataSource dataSource,
                                   EmailInboxEarztWindowController windowController)
        {
            // Both collaborators are required; the data source supplies the rows this delegate
            // renders.
            this.dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            this.windowController = windowController ?? throw new ArgumentNullException(nameof(windowController));
        }

        [Export("tableView:viewForTableColumn:row:")]
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            string viewIdentifier = tableColumn.Identifier.Replace("_", "");

            // A reused view keeps the subviews of the row it showed before, so earlier paperclip
            // image views are removed; otherwise they would stay on rows without attachments or
            // pile up.
            NSTableCellView view = (NSTableCellView)tableView.MakeView(viewIdentifier, this);
            if (view == null)
            {
                view = CreateNewCellView(viewIdentifier);
            }
            else
            {
                foreach (var imageView in view.Subviews.OfType<NSImageView>().ToArray())
                {
                    imageView.RemoveFromSuperview();
                }
            }
            
            // The row index comes from the table and stays within MessageInfos because GetRowCount
            // reports that list's count.
            EmailShortInfo info = dataSource.MessageInfos[(int)row];

            if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
            {
                EmailShortInfo content = dataSource.MessageInfos.ElementAt((int)row);

                // Only presence matters: one or five attachments both show a single paperclip.
                if (content.Attachments.Count > 0)
                {
                    AddSingleImageView(view, NSImage.ImageNamed("paperclip1"));
                }
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Subject, StringComparison.Ordinal))
            {
                view.TextField.StringValue = info.Subject ?? "";
            }

            if (viewIdentifier.Equals(HeaderIdentifier_Date, StringComparison.Ordinal))
            {
                view.TextField.StringValue = info.Date;
            }
            if (viewIdentifier.Equals(HeaderIdentifier_From, StringComparison.Ordinal))
            {
                view.TextField.StringValue = info.From ?? "";
            }

            return view;
        }

        /// <summary>
        /// Pins a 16x16 image 10 points from the cell's leading edge and centres it vertically,
        /// using Auto Layout rather than a frame.
        /// </summary>
        private void AddSingleImageView(NSTableCellView view, NSImage image1)
        {
            NSImageView imgView = new NSImageView {
                TranslatesAutoresizingMaskIntoConstraints = false,
                ImageScaling = NSImageScale.AxesIndependently,
                Image = image1
            };

            view.AddSubview(imgView);

            NSLayoutConstraint.ActivateConstraints(new[] {
                imgView.CenterYAnchor.ConstraintEqualToAnchor(view.CenterYAnchor),
                imgView.LeadingAnchor.ConstraintEqualToAnchor(view.LeadingAnchor,10),
                imgView.WidthAnchor.ConstraintEqualToConstant(16),
                imgView.HeightAnchor.ConstraintEqualToConstant(16),
            });
        }

        /// <summary>
        /// Sender cells get a 310-point text field, attachment cells an image view and no text
        /// field, and subject and date cells a 130-point text field; the identifier is set so
        /// MakeView can reuse the view.
        /// </summary>
        private NSTableCellView CreateNewCellView(string viewIdentifier)
        {
            NSTableCellView view = new NSTableCellView
            {
                Identifier = viewIdentifier
            };

            if (viewIdentifier.Equals(HeaderIdentifier_From, StringComparison.Ordinal))
            {
                AddTextField(view,310);
            }
            else if (viewIdentifier.Equals(HeaderIdentifier_Attachment, StringComparison.Ordinal))
            {
                view.ImageView = new NSImageView
                {
                    Frame = new CGRect(0,0,16,16),
                };
                view.AddSubview(view.ImageView);
            }
            else
            {
                AddTextField(view,130);
            }
            return view;
        }

        private void AddTextField(NSTableCellView view,int width)
        {
            // Read-only, borderless and transparent so it looks like a label; long text is cut
            // with an ellipsis at the end.
            view.TextField = new NSTextField(new CGRect(0,0,width,16))
            {
                Bordered = false, BackgroundColor = NSColor.Clear,
                Editable = false,
                LineBreakMode = NSLineBreakMode.TruncatingTail
            };
            view.AddSubview(view.TextField);
        }
    }
}
