using System.Drawing;
using System.Windows.Forms;

namespace fenlaNex.Connect.Ibs.Windows.Transform.Configuration
{
    /// <summary>
    /// IBS settings: the folder and file name (placeholders {vorname}, {nachname}, {geb}, {id},
    /// {nr}) of the order-entry XML and the sender's login name.
    /// </summary>
    public class ConfigurationForm : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
        private readonly TextBox destinationPath, destinationFileName, senderLoginname;

        public ConfigurationForm()
        {
            Text = "IBS - Einstellungen";
            ClientSize = new Size(520, 150);
            StartPosition = FormStartPosition.CenterParent;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            destinationPath = AddRow("Zielverzeichnis:");
            destinationFileName = AddRow("Ziel-Dateiname:");
            senderLoginname = AddRow("Anmeldekennung:");

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        public string DestinationPath { get => destinationPath.Text; set => destinationPath.Text = value; }
        public string DestinationFileName { get => destinationFileName.Text; set => destinationFileName.Text = value; }
        public string SenderLoginname { get => senderLoginname.Text; set => senderLoginname.Text = value; }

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
