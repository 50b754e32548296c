using System.Drawing;
using System.Windows.Forms;

namespace fenlaNex.Connect.WebAuftrag.Windows.Transform.Configuration
{
    /// <summary>
    /// WebAuftrag settings: the LDT file written for the web order, the result files read back
    /// (wildcards allowed) and the address opened in the browser.
    /// </summary>
    public class ConfigurationForm : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
        private readonly TextBox destinationFilePath, sourceFilePath, url;

        public ConfigurationForm()
        {
            Text = "WebAuftrag - Einstellungen";
            ClientSize = new Size(520, 150);
            StartPosition = FormStartPosition.CenterParent;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            destinationFilePath = AddRow("Zieldatei (LDT 8218):");
            sourceFilePath = AddRow("Quelldatei(en) (LDT):");
            url = AddRow("WebAuftrag-Adresse:");

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        public string DestinationFilePath { get => destinationFilePath.Text; set => destinationFilePath.Text = value; }
        public string SourceFilePath { get => sourceFilePath.Text; set => sourceFilePath.Text = value; }
        public string Url { get => url.Text; set => url.Text = value; }

        private TextBox AddRow(string label)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(textBox, 1, table.RowCount);
            table.RowCount++;
            return textBox;
        }
    }
}
