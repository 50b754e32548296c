/*
 * Modal settings dialog for the SyneRio transfer, built in code from six labelled text boxes in a
 * DialogLayout table plus OK and Cancel. Each public property reads and writes the Text of its box
 * directly. The caller therefore fills the properties before ShowDialog and reads them back after
 * it. Nothing is validated, trimmed or checked for existence here.
 */
using System.Drawing;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;

namespace fenlaNex.Connect.SyneRio.Windows.Transform.Configuration
{
    /// <summary>
    /// SyneRio settings: program to start with its arguments ({0} = output file), the LDT file
    /// written for it, the result files read back (wildcards allowed) and the test fields.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// All six boxes are created once in the constructor and never replaced; the properties
        /// below only wrap their Text.
        /// </summary>
        private readonly TextBox executableFilePath, executableFilePathArguments, outputFilePath, inputFilePath, testIdentField, testNameField;

        public ConfigurationForm()
        {
            Text = "SyneRio - Einstellungen";
            ClientSize = new Size(520, 240);
            StartPosition = FormStartPosition.CenterParent;
            var table = DialogLayout.NewTable(170);
            executableFilePath = table.AddText("Anwendung:");
            executableFilePathArguments = table.AddText("Argumente ({0} = Ausgabedatei):");
            outputFilePath = table.AddText("Ausgabedatei (LDT 8218):");
            inputFilePath = table.AddText("Eingabedatei(en) (LDT):");
            testIdentField = table.AddText("Feld Test-Ident:");
            testNameField = table.AddText("Feld Test-Name:");
            this.AddOkCancel(table);
        }

        /// <summary>
        /// No conversion takes place: an empty box yields an empty string, and assigning null to a
        /// TextBox's Text makes it read back as empty.
        /// </summary>
        public string ExecutableFilePath { get => executableFilePath.Text; set => executableFilePath.Text = value; }
        public string ExecutableFilePathArguments { get => executableFilePathArguments.Text; set => executableFilePathArguments.Text = value; }
        public string OutputFilePath { get => outputFilePath.Text; set => outputFilePath.Text = value; }
        public string InputFilePath { get => inputFilePath.Text; set => inputFilePath.Text = value; }
        public string TestIdentField { get => testIdentField.Text; set => testIdentField.Text = value; }
        public string TestNameField { get => testNameField.Text; set => testNameField.Text = value; }
    }
}
