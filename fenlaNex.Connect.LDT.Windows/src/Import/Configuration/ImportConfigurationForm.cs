/*
 * Import settings are kept only in the dialog's controls: each public property reads or writes a
 * control, and the two combo boxes map item index 0 and 1 to the File/Path and Delete/Move enum
 * values. Selection-changed and checked-changed handlers enable or disable the controls that
 * depend on the current choice. The constructor fills the diagnoses action list, selects defaults
 * and syncs the diagnoses controls once. Closing with OK while diagnoses customization is checked
 * validates the two field identifiers and cancels the close if they are invalid.
 */
using fenlaNex.Connect.LDT.BL.Import.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Import;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace fenlaNex.Connect.LDT.Import.Configuration
{
	public partial class ImportConfigurationForm : Form
	{
		public ImportType ImportType
		{
			// Neither the designer nor the constructor selects an import type, so reading this
			// before a value is assigned throws the InvalidCastException from GetImportType.
			get { return GetImportType(); }

			set
			{
				// Assigning SelectedIndex raises SelectedIndexChanged, which runs
				// comboBox1_SelectedIndexChanged to relabel the path field and toggle the
				// extension controls.
				switch (value)
				{
					case ImportType.File:
						ctrlImportType.SelectedIndex = 0;
						break;

					case ImportType.Path:
						ctrlImportType.SelectedIndex = 1;
						break;

					default:
						throw new ArgumentException("Invalid import type (" + value.ToString() + ")");
				}
			}
		}

		/// <summary>
		/// The index mapping depends on the designer's item order "Datei", "Verzeichnis";
		/// reordering those items means changing this switch and the setter too.
		/// </summary>
		private ImportType GetImportType()
		{
			switch (ctrlImportType.SelectedIndex)
			{
				case 0:
					return ImportType.File;

				case 1:
					return ImportType.Path;

				default:
					throw new InvalidCastException("Invalid import type (" + ctrlImportType.SelectedIndex.ToString() + ")");
			}
		}

		public string ImportPath
		{
			get { return ctrlImportFileOrPath.Text; }
			set { ctrlImportFileOrPath.Text = value; }
		}

		public string ImportFileExtensions
		{
			get { return ctrlFileExtensions.Text; }
			set { ctrlFileExtensions.Text = value; }
		}

		public ErrorHandlingType ErrorHandling
		{
			get { return GetErrorHandling(); }

			set
			{
				// The constructor preselects index 0, so this getter works before any assignment;
				// selecting index 1 enables the destination path controls through
				// ctrlErrorHandlingType_SelectedIndexChanged.
				switch (value)
				{
					case ErrorHandlingType.Delete:
						ctrlErrorHandlingType.SelectedIndex = 0;
						break;

					case ErrorHandlingType.Move:
						ctrlErrorHandlingType.SelectedIndex = 1;
						break;

					default:
						throw new ArgumentException("Invalid error handling type (" + value.ToString() + ")");
				}
			}
		}

		private ErrorHandlingType GetErrorHandling()
		{
			switch (ctrlErrorHandlingType.SelectedIndex)
			{
				case 0:
					return ErrorHandlingType.Delete;

				case 1:
					return ErrorHandlingType.Move;

				default:
					throw new InvalidCastException("Invalid error handling type (" + ctrlErrorHandlingType.SelectedIndex.ToString() + ")");
			}
		}

		public string ErrorPath
		{
			get { return ctrlErrorDestinationPath.Text; }
			set { ctrlErrorDestinationPath.Text = value; }
		}

		/// <summary>
		/// The returned array also holds the entry for the leading auto-detect item, so it has one
		/// element more than the array last assigned.
		/// </summary>
		public Encoding[] AvailableEncodings
		{
			get
			{
				List<Encoding> list = new List<Encoding>();
				foreach (EncodingDisplayContainer item in ctrlFileEncoding.Items)
				{
					list.Add(item.Encoding);
				}
				return list.ToArray();
			}

			set
			{
				// Rebuilding the list drops the current selection, so InputEncoding must be
				// assigned after this setter, since it only searches the items present at that
				// moment.
				ctrlFileEncoding.SelectedIndex = -1;
				ctrlFileEncoding.Items.Clear();
				ctrlFileEncoding.Items.Add(new EncodingDisplayContainer(null, "(Erkennen nach LDT-Angabe)"));
				foreach (Encoding encoding in value)
				{
					ctrlFileEncoding.Items.Add(new EncodingDisplayContainer(encoding));
				}
			}
		}

		public Encoding InputEncoding
		{
			get
			{
				// With no selection the result is null.
				if (ctrlFileEncoding.SelectedIndex >= 0)
				{
					return ((EncodingDisplayContainer)ctrlFileEncoding.Items[ctrlFileEncoding.SelectedIndex]).Encoding;
				}
				return null;
			}

			set
			{
				// Items are matched by CodePage, not by reference, so a different Encoding object
				// for the same code page selects the same item; a null value selects the
				// auto-detect item. The loop does not break, so the last match wins, and with no
				// match the selection stays at -1.
				ctrlFileEncoding.SelectedIndex = -1;
				for (int i = 0; i < ctrlFileEncoding.Items.Count; i++)
				{
					EncodingDisplayContainer comboItem = (EncodingDisplayContainer)ctrlFileEncoding.Items[i];
					if (
						(value == null && comboItem.Encoding == null) ||
						(value != null && comboItem.Encoding != null && value.CodePage == comboItem.Encoding.CodePage)
					)
					{
						ctrlFileEncoding.SelectedIndex = i;
					}
				}
			}
		}

		public bool AutoDetectHeilfuersorgeAsPanelPatient
		{
			get { return checkBox1.Checked; }
			set { checkBox1.Checked = value; }
		}

		public bool UseFirstInducer
		{
			get { return this.chbUseFirstInducer.Checked; }
			set { this.chbUseFirstInducer.Checked = value; }
		}

		public bool UseShortDateFormatForInsuranceStartEnd
		{
			get { return this.chbUseShortDateFormatForInsuranceStartEnd.Checked; }
			set { this.chbUseShortDateFormatForInsuranceStartEnd.Checked = value; }
		}

		public bool CustomizeDiagnoses
		{
			get { return this.customizeDiagnoses.Checked; }
			set { this.customizeDiagnoses.Checked = value; }
		}

		public DiagnosesAction DiagnosesAction
		{
			get
			{
				// If the setter found no item with the requested value, SelectedIndex is -1 and
				// the Items indexer throws ArgumentOutOfRangeException.
				var item = (GenericSelection<DiagnosesAction>)this.actionSelection.Items[this.actionSelection.SelectedIndex];
				return item.Value;
			}

			set
			{
				this.actionSelection.SelectedIndex = -1;
				for (int i = 0; i < this.actionSelection.Items.Count; i++)
				{
					if ((this.actionSelection.Items[i] as GenericSelection<DiagnosesAction>).Value == value)
					{
						this.actionSelection.SelectedIndex = i;
						break;
					}
				}
			}
		}

		public string FkDiagnosesLongName
		{
			get { return this.ctrlFkLongName.Text; }
			set { this.ctrlFkLongName.Text = value; }
		}

		public string FkDiagnosesIcd10Code
		{
			get { return this.ctrlFkIcd10Code.Text; }
			set { this.ctrlFkIcd10Code.Text = value; }
		}

		public bool SplitCommaSeparatedDiagnoses
		{
			get { return this.processCommaSeparatedDiagnoses.Checked; }
			set { this.processCommaSeparatedDiagnoses.Checked = value; }
		}

		public bool ShowDiagnosesWindowInForeground
        {
			get { return this.showDiagnosesWindowInForeground.Checked; }
			set { this.showDiagnosesWindowInForeground.Checked = value; }
		}

		/// <summary>
		/// The action items must be added before DiagnosesAction is assigned, because its setter
		/// only searches existing items. CustomizeDiagnosesCheckedChanged is called by hand once so
		/// the diagnoses controls match the unchecked box before any toggle occurs.
		/// </summary>
		public ImportConfigurationForm()
		{
			this.InitializeComponent();

			this.noticeControl1.TooltipText = Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage();
			this.noticeControl2.TooltipText = Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage();

			this.Icon = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);

			this.ctrlErrorHandlingType.SelectedIndex = 0;

			this.actionSelection.Items.Clear();
			foreach (var item in ImportSelectionListItems.DiagnosesActionItems)
            {
				this.actionSelection.Items.Add(item);
            }
			this.DiagnosesAction = DiagnosesAction.PerDialog;

			this.customizeDiagnoses.CheckedChanged += this.CustomizeDiagnosesCheckedChanged;
			this.CustomizeDiagnosesCheckedChanged(this, EventArgs.Empty);

			this.FormClosing += ImportConfigurationForm_FormClosing;
		}

		/// <summary>
		/// This runs for every close but only checks OK with customization checked; setting
		/// e.Cancel keeps the dialog open with the entered values. Two empty identifiers pass both
		/// checks, while "4217" in both boxes fails the second.
		/// </summary>
		private void ImportConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK && this.CustomizeDiagnoses)
            {
				if (!IsValidFieldIdentifier(this.FkDiagnosesLongName) || !IsValidFieldIdentifier(this.FkDiagnosesIcd10Code))
                {
					_ = MessageBox.Show(this, "Die Feldkennungen für den Langnamen und den ICD-10-Code müssen jeweils entweder leer sein oder genau 4 Ziffern enthalten.", "Ungültige Konfiguration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return;
                }

				if (!string.IsNullOrEmpty(FkDiagnosesLongName) && FkDiagnosesLongName == FkDiagnosesIcd10Code)
                {
					_ = MessageBox.Show(this, "Die Feldkennung für den Langnamen und die Feldkennung für den ICD-10-Code dürfen nicht identisch sein.", "Ungültige Konfiguration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
					return;
                }
			}
		}

		/// <summary>
		/// Only the length is checked; the key and text handlers keep the content to digits and
		/// MaxLength 4 caps it, so "12" fails while "" and "1234" pass.
		/// </summary>
		private static bool IsValidFieldIdentifier(string value)
        {
			return string.IsNullOrEmpty(value) || value.Length == 4;
        }

		/// <summary>
		/// Disabled controls keep their values, and the properties still return them.
		/// </summary>
		private void CustomizeDiagnosesCheckedChanged(object sender, EventArgs e)
        {
			bool isEnabled = this.customizeDiagnoses.Checked;

			this.label8.Enabled = isEnabled;
			this.actionSelection.Enabled = isEnabled;

			this.lblFkLongName.Enabled = isEnabled;
			this.ctrlFkLongName.Enabled = isEnabled;

			this.lblFkIcd10Code.Enabled = isEnabled;
			this.ctrlFkIcd10Code.Enabled = isEnabled;

			this.processCommaSeparatedDiagnoses.Enabled = isEnabled;
			this.showDiagnosesWindowInForeground.Enabled = isEnabled;
		}

		/// <summary>
		/// Control characters such as Backspace pass through; any other non-digit is swallowed.
		/// char.IsDigit also accepts Unicode decimal digits outside 0 to 9.
		/// </summary>
		private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// This catches text the KeyPress filter never sees, such as pasted text. Setting Text
		/// raises this event again, but the cleaned text then matches and the handler returns
		/// early.
		/// </summary>
		private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
			if (sender is not TextBox textBox)
			{
				return;
			}

			string sanitizedText = new(textBox.Text.Where(char.IsDigit).ToArray());
			if (sanitizedText == textBox.Text)
			{
				return;
			}

			// Example: "12a3" with the caret at 3 (after "a") keeps 2 digits before it, so "123"
			// gets the caret at 2, before "3".
			int digitsBeforeCursorPosition = textBox.Text.Take(textBox.SelectionStart).Count(char.IsDigit);

			textBox.Text = sanitizedText;
			textBox.SelectionStart = Math.Min(digitsBeforeCursorPosition, textBox.Text.Length);
		}

		private void ctrlSearchForImportFolder_Click(object sender, EventArgs e)
		{
			// Index 0 opens the file dialog prefilled with the current file name and directory;
			// the designer turned off CheckFileExists, so a file that does not yet exist can be
			// chosen. Index -1 ends in the ArgumentException below.
			if (ctrlImportType.SelectedIndex == 0)
			{
				if (ctrlImportFileOrPath.Text.Length > 0)
				{
					dlgSearchForImportFile.FileName = Path.GetFileName(ctrlImportFileOrPath.Text);
					dlgSearchForImportFile.InitialDirectory = Path.GetDirectoryName(ctrlImportFileOrPath.Text);
				}
				if (dlgSearchForImportFile.ShowDialog() == DialogResult.OK)
				{
					ctrlImportFileOrPath.Text = dlgSearchForImportFile.FileName;
				}
			}
			else if (ctrlImportType.SelectedIndex == 1)
			{
				dlgSearchForImportPath.SelectedPath = ctrlImportFileOrPath.Text;
				if (dlgSearchForImportPath.ShowDialog() == DialogResult.OK)
				{
					ctrlImportFileOrPath.Text = dlgSearchForImportPath.SelectedPath;
				}
			}
			else
			{
				throw new ArgumentException("Selected import type is not valid!");
			}
		}

		/// <summary>
		/// Only index 1 (Move) enables the destination label, text box, browse button and help
		/// icon.
		/// </summary>
		private void ctrlErrorHandlingType_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox ctrlBox = (ComboBox)sender;
			ctrlLabelDestinationPath.Enabled = (ctrlBox.SelectedIndex == 1);
			ctrlErrorDestinationPath.Enabled = ctrlLabelDestinationPath.Enabled;
			ctrlSearchForErrorFolder.Enabled = ctrlLabelDestinationPath.Enabled;
			noticeControl2.Enabled = ctrlLabelDestinationPath.Enabled;
		}

		private void ctrlSearchForErrorFolder_Click(object sender, EventArgs e)
		{
			dlgSearchForErrorPath.SelectedPath = ctrlErrorDestinationPath.Text;
			if (dlgSearchForErrorPath.ShowDialog() == DialogResult.OK)
			{
				ctrlErrorDestinationPath.Text = dlgSearchForErrorPath.SelectedPath;
			}
		}

		/// <summary>
		/// The extension filter only applies to directory imports, so its controls are disabled for
		/// a single file; the entered text is kept.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox ctrlBox = (ComboBox)sender;
			if (ctrlBox.SelectedIndex == 0)
			{
				ctrlImportFileOrPathLabel.Text = "Import-Datei:";
				ctrlFileExtensionsLength.Enabled = false;
				ctrlFileExtensions.Enabled = false;
				ctrlFileExtensionsNotice.Enabled = false;
			}
			else if (ctrlBox.SelectedIndex == 1)
			{
				ctrlImportFileOrPathLabel.Text = "Import-Verzeichnis:";
				ctrlFileExtensionsLength.Enabled = true;
				ctrlFileExtensions.Enabled = true;
				ctrlFileExtensionsNotice.Enabled = true;
			}
			else
			{
				throw new ArgumentException("Invalid selected item in combo box.");
			}
		}
	}
}
