/*
 * Dialog for the Medistar import settings: the import file path and the Heilfürsorge checkbox.
 * Both properties read and write the controls directly, so values set before ShowDialog appear in
 * it, and values read afterwards are whatever the user left.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace fenlaNex.Connect.Medistar.Import.Configuration
{
	/// <summary>
	/// Settings of the Medistar import: the watched drop file and the Heilfürsorge option.
	/// </summary>
	public partial class ImportConfigurationForm : Form
	{
		public string ImportFile
		{
			get { return ctrlImportFile.Text; }
			set { ctrlImportFile.Text = value; }
		}

		public bool AutoDetectHeilfuersorgeAsPanelPatient
		{
			get { return chbAutoDetectHeilfuersorge.Checked; }
			set { chbAutoDetectHeilfuersorge.Checked = value; }
		}

		public ImportConfigurationForm()
		{
			this.InitializeComponent();

			// The help icon next to the path field shows the shared help text on using environment
			// variables.
			this.noticeControl1.TooltipText = Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage();
		}

		private void ctrlSearchForImportFile_Click(object sender, EventArgs e)
		{
			// The file dialog is positioned at the current path only when one is entered; with an
			// empty field it opens with its own defaults.
			if (ctrlImportFile.Text.Length > 0)
			{
				dlgSearchForImportFile.FileName = Path.GetFileName(ctrlImportFile.Text);
				dlgSearchForImportFile.InitialDirectory = Path.GetDirectoryName(ctrlImportFile.Text);
			}
			if (dlgSearchForImportFile.ShowDialog() == DialogResult.OK)
			{
				// Only OK replaces the path; cancelling keeps the old text.
				ctrlImportFile.Text = dlgSearchForImportFile.FileName;
			}
		}
	}
}
