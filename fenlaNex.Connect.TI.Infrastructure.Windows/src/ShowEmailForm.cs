/*
 * Read-only dialog that lays out one mail's fields as label and text box pairs in a two-column
 * table, with a Schließen button at the bottom right. Nothing can be edited, and the button's OK
 * result is the only way it closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Infrastructure.Kim;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    /// <summary>
    /// Shows one KIM mail of the inbox (with its sender) or the outbox (with its recipient): subject,
    /// date, text and the names of the attachments. Shared by SoldaVia-TI and eArztbrief.
    /// </summary>
    public class ShowEmailForm : Form
    {
        public ShowEmailForm(EmailShortInfo email, bool isInbox)
        {
            // A null subject gives the window title "Email".
            Text = email.Subject ?? "Email";
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Each call adds a label and then a text box. With two columns the table puts each
            // pair side by side, so the call order is the row order. Null values show as empty.
            // Large rows are multiline, 160 pixels high, with a vertical scroll bar.
            void Row(string label, string value, bool large = false)
            {
                layout.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
                layout.Controls.Add(new TextBox
                {
                    Text = value ?? string.Empty, ReadOnly = true, Dock = DockStyle.Fill,
                    Multiline = large, ScrollBars = large ? ScrollBars.Vertical : ScrollBars.None, Height = large ? 160 : 20
                });
            }

            Row(isInbox ? "Absender:" : "Empfänger:", isInbox ? email.From : email.To);
            Row("Betreff:", email.Subject);
            Row("Datum:", email.Date);
            Row("Nachricht:", email.TextBody, true);
            // Attachment names appear one per line; a null list gives an empty box.
            Row("Anhang:", string.Join(Environment.NewLine, email.Attachments ?? new System.Collections.Generic.List<string>()), true);

            var close = new Button { Text = "&Schließen", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            // The empty label fills the first column, so the button lands in the second one,
            // aligned to the right.
            layout.Controls.Add(new Label());
            layout.Controls.Add(close);
            AcceptButton = close;
            Controls.Add(layout);
        }
    }
}
