/*
 * A small flat button that shows a scaled system icon matching its tooltip icon and, when clicked,
 * shows a balloon tooltip. The balloon is anchored at the centre of AssociatedControl, or of the
 * button itself when none is set. The balloon hides again when the associated control loses focus.
 * The image is rebuilt whenever the icon or the control size changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace fenlaNex.Connect.Controls
{
    internal partial class NoticeControl : Control
    {
        /// <summary>
        /// Text shown in the balloon on click; the Editor attribute gives it a multiline editor in
        /// the designer.
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TooltipText { get; set; }
        
        public string TooltipTitle
        {
            get => this.toolTip1.ToolTipTitle;
            set => this.toolTip1.ToolTipTitle = value;
        }

        public ToolTipIcon Icon
        {
            get => this.toolTip1.ToolTipIcon;
            set
            {
                this.toolTip1.ToolTipIcon = value;
                this.UpdateImage();
            }
        }

        public Control AssociatedControl
        {
            get => this.associatedControl;
            // The old control is unsubscribed first so that swapping controls never leaves a stale
            // or duplicate LostFocus handler.
            set
            {
                if (this.associatedControl != null)
                {
                    this.associatedControl.LostFocus -= this.AssociatedControlLoseFocus;
                }

                this.associatedControl = value;

                if (this.associatedControl != null)
                {
                    this.associatedControl.LostFocus += this.AssociatedControlLoseFocus;
                }
            }
        }

        private Control associatedControl = null;

        public NoticeControl()
        {
            this.InitializeComponent();

            // Starts at the size of the system information icon; the button fills the control, so
            // this also sizes the icon drawn on it.
            this.Size = new Size(SystemIcons.Information.Width, SystemIcons.Information.Height);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // With no associated control, the balloon points at the button itself.
            Control anchor = (this.AssociatedControl ?? this.ctrlButton);
            int x = anchor.Width / 2;
            int y = anchor.Height / 2;
            this.toolTip1.Active = false;
            this.toolTip1.Show(this.TooltipText, anchor, x, y);
            this.toolTip1.Active = true;
            this.toolTip1.Show(this.TooltipText, anchor, x, y);
            // Moving focus to the anchor means its later LostFocus event can hide the balloon
            // through AssociatedControlLoseFocus.
            anchor.Focus();
        }

        private void AssociatedControlLoseFocus(object sender, EventArgs e)
        {
            // The sender is the associated control the balloon was shown on.
            this.toolTip1.Hide(sender as Control);
        }

        private void NoticeControl_SizeChanged(object sender, EventArgs e)
        {
            this.UpdateImage();
        }

        /// <summary>
        /// The bitmap returned belongs to the caller. The icon is drawn 2 pixels smaller than the
        /// target, leaving a transparent strip at the right and bottom. For example, a 32x32 target
        /// gets a 30x30 icon.
        /// </summary>
        public Image ResizeIcon(Icon icon, Size newSize)
        {
            Bitmap resizedBitmap = new Bitmap(newSize.Width, newSize.Height);
            using (Graphics graphics = Graphics.FromImage(resizedBitmap))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.DrawImage(icon.ToBitmap(), 
                    new Rectangle(0, 0, newSize.Width - 2, newSize.Height - 2));
            }
            return resizedBitmap;
        }

        /// <summary>
        /// Maps the tooltip icon to the matching system icon and redraws it at the current button
        /// size. None clears the image, and any other enum value throws.
        /// </summary>
        public void UpdateImage()
        {
            Icon icon = null;
            
            switch (this.toolTip1.ToolTipIcon)
            {
                case ToolTipIcon.Error:
                    icon = SystemIcons.Error;
                    break;
                case ToolTipIcon.Info:
                    icon = SystemIcons.Information;
                    break;
                case ToolTipIcon.Warning:
                    icon = SystemIcons.Warning;
                    break;
                case ToolTipIcon.None:
                    icon = null;
                    break;
                default:
                    throw new ArgumentException("Tooltip icon not supported!");
            }

            this.ctrlButton.Image = (icon == null) ? null : this.ResizeIcon(icon, new Size(this.ctrlButton.Width, this.ctrlButton.Height));
        }
    }
}
