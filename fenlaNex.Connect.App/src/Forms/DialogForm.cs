using System.Drawing;
using System.Windows.Forms;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// A dialog with a text on top and OK / Cancel at the bottom; subclasses fill the middle.
    /// </summary>
    public class DialogForm : Form
    {
        public DialogForm(string title, string text, string okText = "OK")
        {
            Text = title;
            Size = new Size(480, 200);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;

            OkButton = new Button { Text = okText, DialogResult = DialogResult.OK, AutoSize = true };
            Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, AutoSize = true };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(OkButton);
            AcceptButton = OkButton;
            CancelButton = cancel;

            Controls.Add(buttons);
            Controls.Add(new Label { Text = text, Dock = DockStyle.Top, AutoSize = false, Height = 48, Padding = new Padding(6) });
        }

        protected Button OkButton { get; }

        /// <summary>Adds the control that fills the space between text and buttons.</summary>
        protected void AddContent(Control control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
        }
    }
}
