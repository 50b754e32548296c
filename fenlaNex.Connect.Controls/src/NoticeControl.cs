/*
 * A small docked button shows a scaled system icon matching the tooltip icon type; clicking it
 * shows the balloon tooltip text centred over the associated control, or over the button when none
 * is set. When an associated control loses focus, the balloon on that control is hidden. The icon
 * image is rebuilt whenever the icon type or the control's size changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace fenlaNex.Connect.Controls
{
    public partial class NoticeControl : Control
    {
        private Control associatedControl;

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TooltipText { get; set; }
        public string TooltipTitle
        {
            get { return toolTip1.ToolTipTitle; }
            set { toolTip1.ToolTipTitle = value; }
        }

        public ToolTipIcon Icon
        {
            get { return toolTip1.ToolTipIcon; }
            set
            {
                toolTip1.ToolTipIcon = value;
                UpdateImage();
            }
        }

        public Control AssociatedControl
        {
            get { return associatedControl; }
            // The handler is detached from the old control before replacing it, so a previously
            // associated control no longer hides the tooltip when it loses focus.
            set {
                if (associatedControl != null)
                    associatedControl.LostFocus -= AssociatedControlLoseFocus;
                associatedControl = value;
                if (associatedControl != null)
                    associatedControl.LostFocus += AssociatedControlLoseFocus;
            }
        }

        public NoticeControl()
        {
            InitializeComponent();
            Size = SystemIcons.Information.Size;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            var control = AssociatedControl ?? ctrlButton;
            // Coordinates are relative to the target control, so a 150x150 control puts the
            // balloon at (75, 75).
            var centerx = control.Width / 2;
            var centery = control.Height / 2;
            toolTip1.Active = false;
            toolTip1.Show(TooltipText, control, centerx, centery);
            toolTip1.Active = true;
            toolTip1.Show(TooltipText, control, centerx, centery);
            // Focusing the target lets a later LostFocus hide the balloon, but only an associated
            // control has that handler attached; the inner button does not.
            control.Focus();
        }

        private void AssociatedControlLoseFocus(object sender, EventArgs e)
        {
            toolTip1.Hide(sender as Control);
        }

        private void NoticeControl_SizeChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        #region Image Handling Methods

        public Image ResizeIcon(System.Drawing.Icon icon, Size newSize)
        {
            Bitmap bmp = new Bitmap(newSize.Width, newSize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // The destination is 2 pixels smaller in each direction, so a 32x32 bitmap holds a
                // 30x30 icon with an empty strip along the right and bottom edges.
                g.DrawImage(icon.ToBitmap(), new Rectangle(0, 0, newSize.Width - 2, newSize.Height - 2));
            }
            return bmp;
        }
        public void UpdateImage()
        {
            System.Drawing.Icon i;
            // None clears the image, and any value outside the four handled ones throws.
            switch (toolTip1.ToolTipIcon)
            {
                case ToolTipIcon.Error:
                    i = SystemIcons.Error;
                    break;

                case ToolTipIcon.Info:
                    i = SystemIcons.Information;
                    break;

                case ToolTipIcon.Warning:
                    i = SystemIcons.Warning;
                    break;

                case ToolTipIcon.None:
                    i = null;
                    break;

                default:
                    throw new ArgumentException("Tooltip icon not supported!");
            }

            // A new bitmap is made at the button's current size, which follows the control's size
            // because the button is docked to fill it.
            ctrlButton.Image = i == null ? null : ResizeIcon(i, new Size(ctrlButton.Width, ctrlButton.Height));
        }
        #endregion
    }
}
