using System.Drawing;
using System.Windows.Forms;

namespace fenlaNex.Connect.SyneRio.Windows.Transform.Configuration
{
    /// <summary>
    /// SyneRio settings: program to start with its arguments ({0} = output file), the LDT file
    /// written for it, the result files read back (wildcards allowed) and the test fields.
    /// </summary>
    public class ConfigurationForm : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
        private readonly TextBox executableFilePath, executableFilePathArguments, outputFilePath, inputFilePath, testIdentField, testNameField;

        public ConfigurationForm()
        {
            Text = "SyneRio - Einstellungen";
            ClientSize = new Size(520, 240);
            StartPosition = FormStartPosition.CenterParent;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            executableFilePath = AddRow("Anwendung:");
            executableFilePathArguments = AddRow("Argumente ({0} = Ausgabedatei):");
            outputFilePath = AddRow("Ausgabedatei (LDT 8218):");
            inputFilePath = AddRow("Eingabedatei(en) (LDT):");
            testIdentField = AddRow("Feld Test-Ident:");
            testNameField = AddRow("Feld Test-Name:");

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }

        public string ExecutableFilePath { get => executableFilePath.Text; set => executableFilePath.Text = value; }
        public string ExecutableFilePathArguments { get => executableFilePathArguments.Text; set => executableFilePathArguments.Text = value; }
        public string OutputFilePath { get => outputFilePath.Text; set => outputFilePath.Text = value; }
        public string InputFilePath { get => inputFilePath.Text; set => inputFilePath.Text = value; }
        public string TestIdentField { get => testIdentField.Text; set => testIdentField.Text = value; }
        public string TestNameField { get => testNameField.Text; set => testNameField.Text = value; }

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
