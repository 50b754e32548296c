/*
 * Draws a table header with a white background and a checkbox at its left edge. When the user
 * clicks the checkbox, its new on/off state is passed to the delegate's SelectAll, and
 * UpdateCheckboxState lets other code set the checkbox to match.
 */
using System;
using AppKit;
using CoreGraphics;
using fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process;
namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone
{
    public class CheckboxHeaderView : NSTableHeaderView
    {
        private NSButton selectAllCheckbox;
        private PdfDocumentInfoDelegate delegateInstance;

        /// <summary>
        /// The checkbox is created here, so its first vertical position uses the initial frame
        /// height; Layout re-centers it later.
        /// </summary>
        public CheckboxHeaderView(CGRect frame, PdfDocumentInfoDelegate del) : base(frame)
        {
            delegateInstance = del;
            // Erstelle die Checkbox
            SetupCheckbox();
        }

        /// <summary>
        /// The white fill is drawn before the base drawing so the standard header content paints
        /// over it.
        /// </summary>
        public override void DrawRect(CGRect dirtyRect)
        {
            // Fill background with white
            NSColor.White.SetFill();

            // Fill the whole bounds
            NSBezierPath.FillRect(dirtyRect);

            base.DrawRect(dirtyRect);
        }

        public override void Layout()
        {
            base.Layout();

            // Position checkbox at the left of the header
            selectAllCheckbox.Frame = new CGRect(
                6*2,
                (Bounds.Height - selectAllCheckbox.Frame.Height) / 2,
                18,
                18
            );
        }

        public void UpdateCheckboxState(bool select)
        {
            selectAllCheckbox.State = select ? NSCellStateValue.On : NSCellStateValue.Off;
        }

        private void SetupCheckbox()
        {
            // Create checkbox
            selectAllCheckbox = new NSButton(new CGRect(
                5,
                (Bounds.Height - 18) / 2,
                18,
                18)
            )
            {
                Title = "",
                State = NSCellStateValue.Off,
                Bordered = false
            };

            // Setup checkbox behavior
            selectAllCheckbox.Cell.SetButtonType(NSButtonType.Switch);
            selectAllCheckbox.Activated += SelectAllCheckbox_Activated;
            AddSubview(selectAllCheckbox);
        }

        /// <summary>
        /// The state is read after the click has toggled it, so On asks the delegate to select all
        /// and Off to deselect.
        /// </summary>
        private void SelectAllCheckbox_Activated(object sender, EventArgs e)
        {
            bool selectAll = selectAllCheckbox.State == NSCellStateValue.On;
            delegateInstance.SelectAll(selectAll);
        }
    }
}
