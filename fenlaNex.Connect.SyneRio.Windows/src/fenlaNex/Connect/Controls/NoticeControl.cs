/*
 * A small control made of one borderless button that fills it and shows a system icon matching the
 * tooltip's icon type. Clicking the button shows a balloon tooltip with TooltipText, pointing at
 * the centre of AssociatedControl, or at the button when none is set. Focus then moves to that
 * target. If the target is AssociatedControl, its LostFocus handler hides the balloon again. The
 * button image is rebuilt whenever Icon changes or the control is resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace fenlaNex.Connect.Controls
{
    internal partial class NoticeControl : Control
    {
        /// <summary>
        /// Kept in a field so the setter can detach the LostFocus handler from the previous
        /// control.
        /// </summary>
        private Control associatedControl = null;

        /// <summary>
        /// Lets the designer edit the text with a multiline string editor.
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", "System.Drawing.Design.UITypeEditor")]
        public string TooltipText { get; set; }

        /// <summary>
        /// No backing field; the title is stored on the tooltip itself.
        /// </summary>
        public string TooltipTitle
        {
            get
            {
                return toolTip1.ToolTipTitle;
            }

            set
            {
                toolTip1.ToolTipTitle = value;
            }
        }

        /// <summary>
        /// Besides storing the type on the tooltip, it re-renders the button image; a value outside
        /// the enum is stored and then makes UpdateImage throw.
        /// </summary>
        public ToolTipIcon Icon
        {
            get
            {
                return toolTip1.ToolTipIcon;
            }
            set
            {
                toolTip1.ToolTipIcon = value;
                UpdateImage();
            }

        }
        public Control AssociatedControl
        {
            get
            {
                return associatedControl;
            }
            set
            {
                // Detaching first means a replaced control no longer hides the tooltip; assigning
                // null only detaches.
                if (associatedControl != null)
                {
                    associatedControl.LostFocus -= AssociatedControlLoseFocus;
                }
                associatedControl = value;
                if (associatedControl != null)
                {
                    associatedControl.LostFocus += AssociatedControlLoseFocus;
                }
            }
        }

        public NoticeControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this resize raises SizeChanged and draws the
            // initial Info icon at the system icon size.
            Size = new System.Drawing.Size(SystemIcons.Information.Width, SystemIcons.Information.Height);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the button's Click; without an associated control the balloon points at the
            // button, which has no LostFocus handler, so it is not hidden on focus loss.
            Control component = AssociatedControl ?? ctrlButton;
            int x = component.Width / 2;
            int y = component.Height / 2;
            toolTip1.Active = false;
            toolTip1.Show(TooltipText, component, x, y);
            toolTip1.Active = true;
            toolTip1.Show(TooltipText, component, x, y);
            // Giving the target focus lets its later LostFocus close the balloon.
            component.Focus();
        }

        private void AssociatedControlLoseFocus(object sender, EventArgs e)
        {
            // sender is the associated control that lost focus, the same control the balloon was
            // shown on.
            toolTip1.Hide(sender as Control);
        }

        private void NoticeControl_SizeChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Draws the icon into a new bitmap of newSize, scaled into a rectangle two pixels smaller
        /// on each axis, so a 32x32 size yields a 30x30 icon with an empty right and bottom edge.
        /// The caller owns the returned image.
        /// </summary>
        public Image ResizeIcon(Icon icon, System.Drawing.Size newSize)
        {
            var newImage = new Bitmap(newSize.Width, newSize.Height);
            using (var gr = Graphics.FromImage(newImage))
            {
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                gr.DrawImage(icon.ToBitmap(), new Rectangle(0, 0, newSize.Width - 2, newSize.Height - 2));
            }

            return newImage;
        }

        public void UpdateImage()
        {
            Icon newIcon;

            // None, Info, Warning and Error are the enum's only named values, so the default
            // branch is reached only for cast values outside them.
            switch (toolTip1.ToolTipIcon)
            {
                case ToolTipIcon.Error:
                    newIcon = SystemIcons.Error;
                    break;

                case ToolTipIcon.Info:
                    newIcon = SystemIcons.Information;
                    break;

                case ToolTipIcon.Warning:
                    newIcon = SystemIcons.Warning;
                    break;

                case ToolTipIcon.None:
                    newIcon = null;
                    break;

                default:
                    throw new ArgumentException("Tooltip icon not supported!");
            }
            // The button is docked to fill the control, so its current size is the control's size.
            // None clears the image.
            this.ctrlButton.Image = newIcon == null ? null : ResizeIcon(newIcon, new System.Drawing.Size(this.ctrlButton.Width, this.ctrlButton.Height));
        }
    }

    partial class NoticeControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip, so disposing it disposes the tooltip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctrlButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ctrlButton
            // 
            this.ctrlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlButton.FlatAppearance.BorderSize = 0;
            this.ctrlButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlButton.Location = new System.Drawing.Point(0, 0);
            this.ctrlButton.Name = "ctrlButton";
            this.ctrlButton.Size = new System.Drawing.Size(150, 150);
            this.ctrlButton.TabIndex = 0;
            this.ctrlButton.UseVisualStyleBackColor = true;
            this.ctrlButton.Click += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.Controls.Add(this.ctrlButton);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NoticeControl";
            this.SizeChanged += new System.EventHandler(this.NoticeControl_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Created with the components container, which disposes it.
        /// </summary>
        private ToolTip toolTip1;
        private System.Windows.Forms.Button ctrlButton;
    }
}
