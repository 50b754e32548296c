using System;
using System.Windows.Forms;

namespace fenlaNex.Connect.Controls
{
    /// <summary>
    /// The scaffolding the settings dialogs share: label/control rows in a table and the OK/Abbrechen buttons.
    /// </summary>
    public static class DialogLayout
    {
        /// <summary>
        /// A fixed-size dialog without minimize and maximize boxes, centred on the screen.
        /// </summary>
        public static void MakeFixedDialog(this Form form, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MaximizeBox = form.MinimizeBox = false;
        }

        /// <summary>
        /// A table docked at the top with a label column of the given width and a column that fills the rest.
        /// </summary>
        public static TableLayoutPanel NewTable(int labelWidth)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, labelWidth));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            return table;
        }

        /// <summary>
        /// Adds one row: label, control filling its cell and an optional extra control (button or notice).
        /// </summary>
        public static T AddRow<T>(this TableLayoutPanel table, string label, T control, Control extra = null) where T : Control
        {
            control.Dock = DockStyle.Fill;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            if (extra != null)
            {
                table.Controls.Add(extra, 2, table.RowCount);
            }
            table.RowCount++;
            return control;
        }

        public static TextBox AddText(this TableLayoutPanel table, string label, Control extra = null)
            => table.AddRow(label, new TextBox(), extra);

        /// <summary>
        /// OK (or the given button) and Abbrechen, right to left in a bar, as the form's accept and cancel buttons.
        /// </summary>
        public static FlowLayoutPanel NewOkCancelBar(this Form form, Button ok = null)
        {
            ok = ok ?? new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return buttons;
        }

        /// <summary>
        /// Adds the content and below it the OK/Abbrechen bar.
        /// </summary>
        public static void AddOkCancel(this Form form, Control content)
        {
            var buttons = form.NewOkCancelBar();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            // The content goes first so that the docked bar keeps its height.
            form.Controls.Add(content);
            form.Controls.Add(buttons);
        }

        /// <summary>
        /// OK and Abbrechen at the bottom right of a fixed dialog; OK closes it with DialogResult.OK only when
        /// check finds no error, and otherwise shows the error.
        /// </summary>
        public static void AddCheckedOkCancel(this Form form, int top, Func<string> check)
        {
            var ok = new Button { Text = "OK", Left = form.ClientSize.Width - 170, Top = top };
            var cancel = new Button { Text = "Abbrechen", Left = form.ClientSize.Width - 89, Top = top, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                var error = check();
                if (error != null)
                    MessageBox.Show(form, error, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    form.DialogResult = DialogResult.OK;
            };
            form.Controls.AddRange(new Control[] { ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }
    }
}
