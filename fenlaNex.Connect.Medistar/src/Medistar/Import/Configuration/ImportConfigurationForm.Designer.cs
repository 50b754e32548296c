namespace fenlaNex.Connect.Medistar.Import.Configuration
{
	partial class ImportConfigurationForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ctrlImportFileLabel = new System.Windows.Forms.Label();
			this.ctrlImportFile = new System.Windows.Forms.TextBox();
			this.ctrlSearchForImportFile = new System.Windows.Forms.Button();
			this.noticeControl1 = new fenlaNex.Connect.Controls.NoticeControl();
			this.chbAutoDetectHeilfuersorge = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.dlgSearchForImportFile = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// ctrlImportFileLabel
			// 
			this.ctrlImportFileLabel.AutoSize = true;
			this.ctrlImportFileLabel.Location = new System.Drawing.Point(12, 15);
			this.ctrlImportFileLabel.Name = "ctrlImportFileLabel";
			this.ctrlImportFileLabel.Text = "Import-Datei:";
			// 
			// ctrlImportFile
			// 
			this.ctrlImportFile.Location = new System.Drawing.Point(100, 12);
			this.ctrlImportFile.Name = "ctrlImportFile";
			this.ctrlImportFile.Size = new System.Drawing.Size(230, 20);
			this.ctrlImportFile.TabIndex = 0;
			// 
			// ctrlSearchForImportFile
			// 
			this.ctrlSearchForImportFile.Location = new System.Drawing.Point(336, 10);
			this.ctrlSearchForImportFile.Name = "ctrlSearchForImportFile";
			this.ctrlSearchForImportFile.Size = new System.Drawing.Size(30, 23);
			this.ctrlSearchForImportFile.TabIndex = 1;
			this.ctrlSearchForImportFile.Text = "...";
			this.ctrlSearchForImportFile.Click += new System.EventHandler(this.ctrlSearchForImportFile_Click);
			// 
			// noticeControl1
			// 
			this.noticeControl1.AssociatedControl = this.ctrlImportFile;
			this.noticeControl1.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.noticeControl1.Location = new System.Drawing.Point(372, 13);
			this.noticeControl1.Margin = new System.Windows.Forms.Padding(0);
			this.noticeControl1.Name = "noticeControl1";
			this.noticeControl1.Size = new System.Drawing.Size(18, 18);
			this.noticeControl1.TooltipText = "";
			this.noticeControl1.TooltipTitle = "Hilfe";
			// 
			// chbAutoDetectHeilfuersorge
			// 
			this.chbAutoDetectHeilfuersorge.AutoSize = true;
			this.chbAutoDetectHeilfuersorge.Location = new System.Drawing.Point(15, 45);
			this.chbAutoDetectHeilfuersorge.Name = "chbAutoDetectHeilfuersorge";
			this.chbAutoDetectHeilfuersorge.TabIndex = 2;
			this.chbAutoDetectHeilfuersorge.Text = "Heilfürsorge automatisch als Kassenpatient erkennen";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(234, 80);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "OK";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(315, 80);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Abbrechen";
			// 
			// ImportConfigurationForm
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(402, 115);
			this.Controls.Add(this.ctrlImportFileLabel);
			this.Controls.Add(this.ctrlImportFile);
			this.Controls.Add(this.ctrlSearchForImportFile);
			this.Controls.Add(this.noticeControl1);
			this.Controls.Add(this.chbAutoDetectHeilfuersorge);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportConfigurationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Medistar-Import konfigurieren";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label ctrlImportFileLabel;
		private System.Windows.Forms.TextBox ctrlImportFile;
		private System.Windows.Forms.Button ctrlSearchForImportFile;
		private fenlaNex.Connect.Controls.NoticeControl noticeControl1;
		private System.Windows.Forms.CheckBox chbAutoDetectHeilfuersorge;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.OpenFileDialog dlgSearchForImportFile;
	}
}
