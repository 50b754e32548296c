/*
 * Edits the GDT import settings in a dialog whose public properties read and write their controls
 * directly, with no copy in between. A caller sets the properties before showing the dialog and
 * reads them back after it closes with OK. The constructor lays out one labelled row per setting.
 * It then wires a single handler that enables or disables the dependent controls whenever the
 * import type, the error handling or the diagnosis checkbox changes, and once more on Load. A
 * closing check keeps the dialog open on OK while no import path is given.
 */
using System;
using System.Text;
using System.Windows.Forms;
using fenlaNex.Connect.GDT.BL.Import;
using fenlaNex.Connect.GDT.BL.Import.Configuration;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Import;

namespace fenlaNex.Connect.GDT.Windows.Import.Configuration
{
    /// <summary>
    /// Settings of the GDT import: source file or folder, error handling, encoding, field formats
    /// and the diagnosis filter.
    /// </summary>
    public class ImportConfigurationForm : Form
    {
        /// <summary>
        /// Two entries, file and folder, each pairing an ImportType value with the text shown; the
        /// ImportType property selects and reads entries by that value.
        /// </summary>
        private readonly ComboBox importType = FormLayout.NewComboBox(new[] { new GenericSelection<ImportType>(ImportType.File, "Datei"), new GenericSelection<ImportType>(ImportType.Path, "Verzeichnis") });
        private readonly TextBox importPath = new TextBox();
        private readonly TextBox importFileExtensions = new TextBox();
        private readonly ComboBox errorHandling = FormLayout.NewComboBox(new[] { new GenericSelection<ErrorHandlingType>(ErrorHandlingType.Delete, "Datei löschen"), new GenericSelection<ErrorHandlingType>(ErrorHandlingType.Move, "Datei verschieben") });
        private readonly TextBox errorPath = new TextBox();
        /// <summary>
        /// Starts with no items; AvailableEncodings fills it, so InputEncoding can only select an
        /// encoding once that list has been set.
        /// </summary>
        private readonly ComboBox inputEncoding = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The three date/time format boxes share one item list but are set and read independently,
        /// one per GDT field named in its row label.
        /// </summary>
        private readonly ComboBox fieldFormat4110 = FormLayout.NewComboBox(ImportSelectionListItems.DateTimeFormatItems);
        private readonly ComboBox fieldFormat3103 = FormLayout.NewComboBox(ImportSelectionListItems.DateTimeFormatItems);
        private readonly ComboBox fieldFormat8512 = FormLayout.NewComboBox(ImportSelectionListItems.DateTimeFormatItems);
        private readonly ComboBox importDmpIdentifier = FormLayout.NewComboBox(ImportSelectionListItems.DmpIdentifierItems);
        private readonly CheckBox autoDetectHeilfuersorge = new CheckBox { Text = "Heilfürsorge als Kassenpatient erkennen" };
        private readonly CheckBox useFirstInducer = new CheckBox { Text = "Erstveranlasser übernehmen (FK 4217/4241)" };
        private readonly CheckBox keepFileAfterRead = new CheckBox { Text = "Datei nach dem Lesen nicht löschen" };
        private readonly CheckBox customizeDiagnoses = new CheckBox { Text = "Diagnosen anpassen" };
        private readonly ComboBox diagnosesAction = FormLayout.NewComboBox(ImportSelectionListItems.DiagnosesActionItems);
        /// <summary>
        /// Limits the entry to four characters, the length of a GDT field identifier, as in the
        /// other field identifier box below.
        /// </summary>
        private readonly TextBox fkDiagnosesLongName = new TextBox { MaxLength = 4 };
        private readonly TextBox fkDiagnosesIcd10Code = new TextBox { MaxLength = 4 };
        private readonly CheckBox splitCommaSeparatedDiagnoses = new CheckBox { Text = "Kommagetrennte Diagnosen aufteilen" };
        private readonly CheckBox showDiagnosesWindowInForeground = new CheckBox { Text = "Diagnosefenster im Vordergrund" };

        /// <summary>
        /// Every property reads or writes its control on each access, so a value set before
        /// ShowDialog is what the user sees, and a value read afterwards is whatever the control
        /// holds, including in disabled controls.
        /// </summary>
        public ImportType ImportType { get => importType.GetSelectedValue<ImportType>(); set => importType.SetSelectedValue(value); }
        public string ImportPath { get => importPath.Text; set => importPath.Text = value; }
        public string ImportFileExtensions { get => importFileExtensions.Text; set => importFileExtensions.Text = value; }
        public ErrorHandlingType ErrorHandling { get => errorHandling.GetSelectedValue<ErrorHandlingType>(); set => errorHandling.SetSelectedValue(value); }
        public string ErrorPath { get => errorPath.Text; set => errorPath.Text = value; }

        /// <summary>
        /// Set before InputEncoding, which selects among these.
        /// </summary>
        public Encoding[] AvailableEncodings { set => inputEncoding.SetEncodings(value); }
        public Encoding InputEncoding { get => inputEncoding.GetEncoding(); set => inputEncoding.SetEncoding(value); }
        public GdtDateTimeFormatOfField FieldFormat4110 { get => fieldFormat4110.GetSelectedValue<GdtDateTimeFormatOfField>(); set => fieldFormat4110.SetSelectedValue(value); }
        public GdtDateTimeFormatOfField FieldFormat3103 { get => fieldFormat3103.GetSelectedValue<GdtDateTimeFormatOfField>(); set => fieldFormat3103.SetSelectedValue(value); }
        public GdtDateTimeFormatOfField FieldFormat8512 { get => fieldFormat8512.GetSelectedValue<GdtDateTimeFormatOfField>(); set => fieldFormat8512.SetSelectedValue(value); }
        public GdtImportDmpIdentifier ImportDmpIdentifier { get => importDmpIdentifier.GetSelectedValue<GdtImportDmpIdentifier>(); set => importDmpIdentifier.SetSelectedValue(value); }
        public bool AutoDetectHeilfuersorgeAsPanelPatient { get => autoDetectHeilfuersorge.Checked; set => autoDetectHeilfuersorge.Checked = value; }
        public bool UseFirstInducer { get => useFirstInducer.Checked; set => useFirstInducer.Checked = value; }
        public bool KeepFileAfterRead { get => keepFileAfterRead.Checked; set => keepFileAfterRead.Checked = value; }
        public bool CustomizeDiagnoses { get => customizeDiagnoses.Checked; set => customizeDiagnoses.Checked = value; }
        public DiagnosesAction DiagnosesAction { get => diagnosesAction.GetSelectedValue<DiagnosesAction>(); set => diagnosesAction.SetSelectedValue(value); }
        public string FkDiagnosesLongName { get => fkDiagnosesLongName.Text; set => fkDiagnosesLongName.Text = value; }
        public string FkDiagnosesIcd10Code { get => fkDiagnosesIcd10Code.Text; set => fkDiagnosesIcd10Code.Text = value; }
        public bool SplitCommaSeparatedDiagnoses { get => splitCommaSeparatedDiagnoses.Checked; set => splitCommaSeparatedDiagnoses.Checked = value; }
        public bool ShowDiagnosesWindowInForeground { get => showDiagnosesWindowInForeground.Checked; set => showDiagnosesWindowInForeground.Checked = value; }

        public ImportConfigurationForm()
        {
            // Rows appear in the order added; an empty label puts a checkbox in the control column
            // under the other inputs.
            var table = FormLayout.NewTable();
            table.AddRow("Importtyp:", importType);
            table.AddRow("Import-Datei/-Verzeichnis:", importPath);
            table.AddRow("Dateierweiterungen:", importFileExtensions);
            table.AddRow("Zeichensatz:", inputEncoding);
            table.AddRow("Im Fehlerfall:", errorHandling);
            table.AddRow("Fehler-Verzeichnis:", errorPath);
            table.AddRow("Format FK 4110:", fieldFormat4110);
            table.AddRow("Format FK 3103:", fieldFormat3103);
            table.AddRow("Format FK 8512:", fieldFormat8512);
            table.AddRow("DMP-Kennzeichen:", importDmpIdentifier);
            table.AddRow("", autoDetectHeilfuersorge);
            table.AddRow("", useFirstInducer);
            table.AddRow("", keepFileAfterRead);
            table.AddRow("", customizeDiagnoses);
            table.AddRow("Diagnosen:", diagnosesAction);
            table.AddRow("FK Langname:", fkDiagnosesLongName);
            table.AddRow("FK ICD-10-Code:", fkDiagnosesIcd10Code);
            table.AddRow("", splitCommaSeparatedDiagnoses);
            table.AddRow("", showDiagnosesWindowInForeground);
            FormLayout.InitDialog(this, "GDT-Import konfigurieren", 520, 600, table);

            // Only the folder type uses extensions, only moving uses the error folder, and the
            // diagnosis settings only count with the filter on.
            EventHandler updateEnabled = (_, __) =>
            {
                // Disabling keeps the text, so ImportFileExtensions still returns what was typed
                // even when the type is File, and ErrorPath still returns its text when errors are
                // deleted.
                importFileExtensions.Enabled = ImportType == ImportType.Path;
                errorPath.Enabled = ErrorHandling == ErrorHandlingType.Move;
                foreach (Control control in new Control[] { diagnosesAction, fkDiagnosesLongName, fkDiagnosesIcd10Code, splitCommaSeparatedDiagnoses, showDiagnosesWindowInForeground })
                {
                    control.Enabled = customizeDiagnoses.Checked;
                }
            };
            // The same handler is hooked to every control that decides an enabled state, so each
            // change re-evaluates all three rules together.
            importType.SelectedIndexChanged += updateEnabled;
            errorHandling.SelectedIndexChanged += updateEnabled;
            customizeDiagnoses.CheckedChanged += updateEnabled;
            // Also runs on Load: if the caller leaves CustomizeDiagnoses false, no CheckedChanged
            // fires, and without this run the diagnosis controls would stay enabled while the
            // filter is off.
            Load += updateEnabled;
            // Only closing with OK is checked; Cancel or the window's close button pass without a
            // path.
            FormClosing += (_, e) =>
            {
                // A path of only spaces counts as missing, e.g. "   " is rejected just like "".
                if (DialogResult == DialogResult.OK && string.IsNullOrWhiteSpace(ImportPath))
                {
                    MessageBox.Show(this, "Bitte geben Sie eine Import-Datei bzw. ein Import-Verzeichnis an!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling the close keeps the dialog open with all entries intact, so the
                    // user can add the path and press OK again.
                    e.Cancel = true;
                }
            };
        }
    }
}
