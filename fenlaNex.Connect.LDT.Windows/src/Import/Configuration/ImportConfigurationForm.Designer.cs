namespace fenlaNex.Connect.LDT.Import.Configuration
{
	partial class ImportConfigurationForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportConfigurationForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.noticeControl2 = new fenlaNex.Connect.Controls.NoticeControl();
			this.ctrlErrorDestinationPath = new System.Windows.Forms.TextBox();
			this.ctrlSearchForErrorFolder = new System.Windows.Forms.Button();
			this.ctrlLabelDestinationPath = new System.Windows.Forms.Label();
			this.ctrlErrorHandlingType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.noticeControl1 = new fenlaNex.Connect.Controls.NoticeControl();
			this.ctrlImportFileOrPath = new System.Windows.Forms.TextBox();
			this.ctrlFileEncoding = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ctrlFileExtensionsNotice = new fenlaNex.Connect.Controls.NoticeControl();
			this.ctrlFileExtensions = new System.Windows.Forms.TextBox();
			this.ctrlFileExtensionsLength = new System.Windows.Forms.Label();
			this.ctrlImportType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ctrlSearchForImportFileOrPath = new System.Windows.Forms.Button();
			this.ctrlImportFileOrPathLabel = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.noticeControl4 = new fenlaNex.Connect.Controls.NoticeControl();
			this.chbUseShortDateFormatForInsuranceStartEnd = new System.Windows.Forms.CheckBox();
			this.noticeControl3 = new fenlaNex.Connect.Controls.NoticeControl();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.lblFkIcd10Code = new System.Windows.Forms.Label();
			this.lblFkLongName = new System.Windows.Forms.Label();
			this.ctrlFkIcd10Code = new System.Windows.Forms.TextBox();
			this.ctrlFkLongName = new System.Windows.Forms.TextBox();
			this.showDiagnosesWindowInForeground = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.actionSelection = new System.Windows.Forms.ComboBox();
			this.processCommaSeparatedDiagnoses = new System.Windows.Forms.CheckBox();
			this.customizeDiagnoses = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.dlgSearchForImportPath = new System.Windows.Forms.FolderBrowserDialog();
			this.dlgSearchForErrorPath = new System.Windows.Forms.FolderBrowserDialog();
			this.dlgSearchForImportFile = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chbUseFirstInducer = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(400, 372);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(392, 346);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Allgemein";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.noticeControl2);
			this.groupBox2.Controls.Add(this.ctrlSearchForErrorFolder);
			this.groupBox2.Controls.Add(this.ctrlErrorDestinationPath);
			this.groupBox2.Controls.Add(this.ctrlLabelDestinationPath);
			this.groupBox2.Controls.Add(this.ctrlErrorHandlingType);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Location = new System.Drawing.Point(6, 140);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(380, 78);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Fehlerbehandlung";
			// 
			// noticeControl2
			// 
			this.noticeControl2.AssociatedControl = this.ctrlErrorDestinationPath;
			this.noticeControl2.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.noticeControl2.Location = new System.Drawing.Point(353, 50);
			this.noticeControl2.Margin = new System.Windows.Forms.Padding(0);
			this.noticeControl2.Name = "noticeControl2";
			this.noticeControl2.Size = new System.Drawing.Size(18, 18);
			this.noticeControl2.TabIndex = 11;
			this.noticeControl2.TooltipText = "";
			this.noticeControl2.TooltipTitle = "Hilfe";
			// 
			// ctrlErrorDestinationPath
			// 
			this.ctrlErrorDestinationPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlErrorDestinationPath.Enabled = false;
			this.ctrlErrorDestinationPath.Location = new System.Drawing.Point(124, 48);
			this.ctrlErrorDestinationPath.Name = "ctrlErrorDestinationPath";
			this.ctrlErrorDestinationPath.Size = new System.Drawing.Size(192, 20);
			this.ctrlErrorDestinationPath.TabIndex = 3;
			// 
			// ctrlSearchForErrorFolder
			// 
			this.ctrlSearchForErrorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlSearchForErrorFolder.Enabled = false;
			this.ctrlSearchForErrorFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ctrlSearchForErrorFolder.Location = new System.Drawing.Point(322, 46);
			this.ctrlSearchForErrorFolder.Name = "ctrlSearchForErrorFolder";
			this.ctrlSearchForErrorFolder.Size = new System.Drawing.Size(23, 23);
			this.ctrlSearchForErrorFolder.TabIndex = 4;
			this.ctrlSearchForErrorFolder.Text = "...";
			this.ctrlSearchForErrorFolder.UseVisualStyleBackColor = true;
			this.ctrlSearchForErrorFolder.Click += new System.EventHandler(this.ctrlSearchForErrorFolder_Click);
			// 
			// ctrlLabelDestinationPath
			// 
			this.ctrlLabelDestinationPath.AutoSize = true;
			this.ctrlLabelDestinationPath.Enabled = false;
			this.ctrlLabelDestinationPath.Location = new System.Drawing.Point(6, 51);
			this.ctrlLabelDestinationPath.Name = "ctrlLabelDestinationPath";
			this.ctrlLabelDestinationPath.Size = new System.Drawing.Size(84, 13);
			this.ctrlLabelDestinationPath.TabIndex = 2;
			this.ctrlLabelDestinationPath.Text = "Ziel-Verzeichnis:";
			// 
			// ctrlErrorHandlingType
			// 
			this.ctrlErrorHandlingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlErrorHandlingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlErrorHandlingType.FormattingEnabled = true;
			this.ctrlErrorHandlingType.Items.AddRange(new object[] {
            "Import-Datei löschen",
            "Import-Datei verschieben"});
			this.ctrlErrorHandlingType.Location = new System.Drawing.Point(124, 19);
			this.ctrlErrorHandlingType.Name = "ctrlErrorHandlingType";
			this.ctrlErrorHandlingType.Size = new System.Drawing.Size(250, 21);
			this.ctrlErrorHandlingType.TabIndex = 1;
			this.ctrlErrorHandlingType.SelectedIndexChanged += new System.EventHandler(this.ctrlErrorHandlingType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Fehlerbehandlungsart:";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.noticeControl1);
			this.groupBox1.Controls.Add(this.ctrlFileEncoding);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ctrlFileExtensionsNotice);
			this.groupBox1.Controls.Add(this.ctrlFileExtensionsLength);
			this.groupBox1.Controls.Add(this.ctrlFileExtensions);
			this.groupBox1.Controls.Add(this.ctrlImportType);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.ctrlSearchForImportFileOrPath);
			this.groupBox1.Controls.Add(this.ctrlImportFileOrPath);
			this.groupBox1.Controls.Add(this.ctrlImportFileOrPathLabel);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(380, 128);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Import";
			// 
			// noticeControl1
			// 
			this.noticeControl1.AssociatedControl = this.ctrlImportFileOrPath;
			this.noticeControl1.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.noticeControl1.Location = new System.Drawing.Point(353, 46);
			this.noticeControl1.Margin = new System.Windows.Forms.Padding(0);
			this.noticeControl1.Name = "noticeControl1";
			this.noticeControl1.Size = new System.Drawing.Size(18, 18);
			this.noticeControl1.TabIndex = 10;
			this.noticeControl1.TooltipText = "";
			this.noticeControl1.TooltipTitle = "Hilfe";
			// 
			// ctrlImportFileOrPath
			// 
			this.ctrlImportFileOrPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlImportFileOrPath.Location = new System.Drawing.Point(124, 46);
			this.ctrlImportFileOrPath.Name = "ctrlImportFileOrPath";
			this.ctrlImportFileOrPath.Size = new System.Drawing.Size(192, 20);
			this.ctrlImportFileOrPath.TabIndex = 3;
			// 
			// ctrlFileEncoding
			// 
			this.ctrlFileEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlFileEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlFileEncoding.FormattingEnabled = true;
			this.ctrlFileEncoding.Location = new System.Drawing.Point(124, 98);
			this.ctrlFileEncoding.Name = "ctrlFileEncoding";
			this.ctrlFileEncoding.Size = new System.Drawing.Size(247, 21);
			this.ctrlFileEncoding.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 101);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Encoding:";
			// 
			// ctrlFileExtensionsNotice
			// 
			this.ctrlFileExtensionsNotice.AssociatedControl = this.ctrlFileExtensions;
			this.ctrlFileExtensionsNotice.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.ctrlFileExtensionsNotice.Location = new System.Drawing.Point(353, 74);
			this.ctrlFileExtensionsNotice.Margin = new System.Windows.Forms.Padding(0);
			this.ctrlFileExtensionsNotice.Name = "ctrlFileExtensionsNotice";
			this.ctrlFileExtensionsNotice.Size = new System.Drawing.Size(18, 18);
			this.ctrlFileExtensionsNotice.TabIndex = 7;
			this.ctrlFileExtensionsNotice.TooltipText = "Für best. Dateien: \"datei1.ldt\"\r\nFür Dateigruppen: \"*.ldt\"\r\nZur Angabe mehrerer " +
    "Elemente verwenden Sie das Semikolon als Trennzeichen, z.B. \"datei1.ldt;datei2.ldt" +
    "\"";
			this.ctrlFileExtensionsNotice.TooltipTitle = "Hilfe";
			// 
			// ctrlFileExtensions
			// 
			this.ctrlFileExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlFileExtensions.Location = new System.Drawing.Point(124, 72);
			this.ctrlFileExtensions.Name = "ctrlFileExtensions";
			this.ctrlFileExtensions.Size = new System.Drawing.Size(221, 20);
			this.ctrlFileExtensions.TabIndex = 6;
			this.ctrlFileExtensions.Tag = "";
			// 
			// ctrlFileExtensionsLength
			// 
			this.ctrlFileExtensionsLength.AutoSize = true;
			this.ctrlFileExtensionsLength.Location = new System.Drawing.Point(6, 75);
			this.ctrlFileExtensionsLength.Name = "ctrlFileExtensionsLength";
			this.ctrlFileExtensionsLength.Size = new System.Drawing.Size(79, 13);
			this.ctrlFileExtensionsLength.TabIndex = 5;
			this.ctrlFileExtensionsLength.Text = "Import-Dateien:";
			// 
			// ctrlImportType
			// 
			this.ctrlImportType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlImportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlImportType.FormattingEnabled = true;
			this.ctrlImportType.Items.AddRange(new object[] {
            "Datei",
            "Verzeichnis"});
			this.ctrlImportType.Location = new System.Drawing.Point(124, 19);
			this.ctrlImportType.Name = "ctrlImportType";
			this.ctrlImportType.Size = new System.Drawing.Size(247, 21);
			this.ctrlImportType.TabIndex = 1;
			this.ctrlImportType.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Import-Typ:";
			// 
			// ctrlSearchForImportFileOrPath
			// 
			this.ctrlSearchForImportFileOrPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ctrlSearchForImportFileOrPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ctrlSearchForImportFileOrPath.Location = new System.Drawing.Point(322, 44);
			this.ctrlSearchForImportFileOrPath.Name = "ctrlSearchForImportFileOrPath";
			this.ctrlSearchForImportFileOrPath.Size = new System.Drawing.Size(23, 23);
			this.ctrlSearchForImportFileOrPath.TabIndex = 4;
			this.ctrlSearchForImportFileOrPath.Text = "...";
			this.ctrlSearchForImportFileOrPath.UseVisualStyleBackColor = true;
			this.ctrlSearchForImportFileOrPath.Click += new System.EventHandler(this.ctrlSearchForImportFolder_Click);
			// 
			// ctrlImportFileOrPathLabel
			// 
			this.ctrlImportFileOrPathLabel.AutoSize = true;
			this.ctrlImportFileOrPathLabel.Location = new System.Drawing.Point(6, 49);
			this.ctrlImportFileOrPathLabel.Name = "ctrlImportFileOrPathLabel";
			this.ctrlImportFileOrPathLabel.Size = new System.Drawing.Size(96, 13);
			this.ctrlImportFileOrPathLabel.TabIndex = 2;
			this.ctrlImportFileOrPathLabel.Text = "Import-Verzeichnis:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(392, 346);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Erweitert";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.chbUseFirstInducer);
			this.groupBox3.Controls.Add(this.noticeControl4);
			this.groupBox3.Controls.Add(this.chbUseShortDateFormatForInsuranceStartEnd);
			this.groupBox3.Controls.Add(this.noticeControl3);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Location = new System.Drawing.Point(6, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(380, 89);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Datenaufbereitung";
			// 
			// noticeControl4
			// 
			this.noticeControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.noticeControl4.AssociatedControl = this.chbUseShortDateFormatForInsuranceStartEnd;
			this.noticeControl4.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.noticeControl4.Location = new System.Drawing.Point(356, 64);
			this.noticeControl4.Margin = new System.Windows.Forms.Padding(0);
			this.noticeControl4.Name = "noticeControl4";
			this.noticeControl4.Size = new System.Drawing.Size(18, 18);
			this.noticeControl4.TabIndex = 4;
			this.noticeControl4.Text = "noticeControl4";
			this.noticeControl4.TooltipText = "Das Datum bei Versichertenbeginn (FK4133) und -ende (FK4110)\r\nwird im kurzen Datum" +
    "sformat erwartet. Beispielsweise 1223 für 12/2023";
			this.noticeControl4.TooltipTitle = "Hilfe";
			// 
			// chbUseShortDateFormatForInsuranceStartEnd
			// 
			this.chbUseShortDateFormatForInsuranceStartEnd.AutoSize = true;
			this.chbUseShortDateFormatForInsuranceStartEnd.Location = new System.Drawing.Point(6, 65);
			this.chbUseShortDateFormatForInsuranceStartEnd.Name = "chbUseShortDateFormatForInsuranceStartEnd";
			this.chbUseShortDateFormatForInsuranceStartEnd.Size = new System.Drawing.Size(350, 17);
			this.chbUseShortDateFormatForInsuranceStartEnd.TabIndex = 2;
			this.chbUseShortDateFormatForInsuranceStartEnd.Text = "Kurzes Datumsformat für Versicherungsbeginn und -ende verwenden";
			this.chbUseShortDateFormatForInsuranceStartEnd.UseVisualStyleBackColor = true;
			// 
			// noticeControl3
			// 
			this.noticeControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.noticeControl3.AssociatedControl = this.checkBox1;
			this.noticeControl3.Icon = System.Windows.Forms.ToolTipIcon.Info;
			this.noticeControl3.Location = new System.Drawing.Point(356, 17);
			this.noticeControl3.Margin = new System.Windows.Forms.Padding(0);
			this.noticeControl3.Name = "noticeControl3";
			this.noticeControl3.Size = new System.Drawing.Size(18, 18);
			this.noticeControl3.TabIndex = 3;
			this.noticeControl3.Text = "noticeControl3";
			this.noticeControl3.TooltipText = resources.GetString("noticeControl3.TooltipText");
			this.noticeControl3.TooltipTitle = "Hilfe";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(6, 19);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(216, 17);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Heilfürsorge als Kassenpatient erkennen";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox6);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage3.Size = new System.Drawing.Size(392, 346);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Diagnosen";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.lblFkIcd10Code);
			this.groupBox6.Controls.Add(this.lblFkLongName);
			this.groupBox6.Controls.Add(this.ctrlFkIcd10Code);
			this.groupBox6.Controls.Add(this.ctrlFkLongName);
			this.groupBox6.Controls.Add(this.showDiagnosesWindowInForeground);
			this.groupBox6.Controls.Add(this.label8);
			this.groupBox6.Controls.Add(this.actionSelection);
			this.groupBox6.Controls.Add(this.processCommaSeparatedDiagnoses);
			this.groupBox6.Controls.Add(this.customizeDiagnoses);
			this.groupBox6.Location = new System.Drawing.Point(7, 7);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox6.Size = new System.Drawing.Size(380, 159);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Konfiguration";
			// 
			// lblFkIcd10Code
			// 
			this.lblFkIcd10Code.AutoSize = true;
			this.lblFkIcd10Code.Location = new System.Drawing.Point(4, 88);
			this.lblFkIcd10Code.Name = "lblFkIcd10Code";
			this.lblFkIcd10Code.Size = new System.Drawing.Size(133, 13);
			this.lblFkIcd10Code.TabIndex = 10;
			this.lblFkIcd10Code.Text = "Feldkennung ICD-10-Code:";
			// 
			// lblFkLongName
			// 
			this.lblFkLongName.AutoSize = true;
			this.lblFkLongName.Location = new System.Drawing.Point(4, 63);
			this.lblFkLongName.Name = "lblFkLongName";
			this.lblFkLongName.Size = new System.Drawing.Size(125, 13);
			this.lblFkLongName.TabIndex = 9;
			this.lblFkLongName.Text = "Feldkennung Langname:";
			// 
			// ctrlFkIcd10Code
			// 
			this.ctrlFkIcd10Code.Location = new System.Drawing.Point(143, 85);
			this.ctrlFkIcd10Code.MaxLength = 4;
			this.ctrlFkIcd10Code.Name = "ctrlFkIcd10Code";
			this.ctrlFkIcd10Code.Size = new System.Drawing.Size(64, 20);
			this.ctrlFkIcd10Code.TabIndex = 8;
			this.ctrlFkIcd10Code.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
			this.ctrlFkIcd10Code.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
			// 
			// ctrlFkLongName
			// 
			this.ctrlFkLongName.ImeMode = System.Windows.Forms.ImeMode.On;
			this.ctrlFkLongName.Location = new System.Drawing.Point(143, 59);
			this.ctrlFkLongName.MaxLength = 4;
			this.ctrlFkLongName.Name = "ctrlFkLongName";
			this.ctrlFkLongName.Size = new System.Drawing.Size(64, 20);
			this.ctrlFkLongName.TabIndex = 7;
			this.ctrlFkLongName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
			this.ctrlFkLongName.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
			// 
			// showDiagnosesWindowInForeground
			// 
			this.showDiagnosesWindowInForeground.AutoSize = true;
			this.showDiagnosesWindowInForeground.Location = new System.Drawing.Point(4, 137);
			this.showDiagnosesWindowInForeground.Name = "showDiagnosesWindowInForeground";
			this.showDiagnosesWindowInForeground.Size = new System.Drawing.Size(165, 17);
			this.showDiagnosesWindowInForeground.TabIndex = 6;
			this.showDiagnosesWindowInForeground.Text = "Fenster immer im Vordergrund";
			this.showDiagnosesWindowInForeground.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(1, 37);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "Aktion:";
			// 
			// actionSelection
			// 
			this.actionSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.actionSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.actionSelection.FormattingEnabled = true;
			this.actionSelection.Location = new System.Drawing.Point(76, 34);
			this.actionSelection.Name = "actionSelection";
			this.actionSelection.Size = new System.Drawing.Size(299, 21);
			this.actionSelection.TabIndex = 4;
			// 
			// processCommaSeparatedDiagnoses
			// 
			this.processCommaSeparatedDiagnoses.AutoSize = true;
			this.processCommaSeparatedDiagnoses.Location = new System.Drawing.Point(4, 114);
			this.processCommaSeparatedDiagnoses.Name = "processCommaSeparatedDiagnoses";
			this.processCommaSeparatedDiagnoses.Size = new System.Drawing.Size(216, 17);
			this.processCommaSeparatedDiagnoses.TabIndex = 3;
			this.processCommaSeparatedDiagnoses.Text = "kommaseparierte Diagnosen verarbeiten";
			this.processCommaSeparatedDiagnoses.UseVisualStyleBackColor = true;
			// 
			// customizeDiagnoses
			// 
			this.customizeDiagnoses.AutoSize = true;
			this.customizeDiagnoses.Location = new System.Drawing.Point(4, 17);
			this.customizeDiagnoses.Name = "customizeDiagnoses";
			this.customizeDiagnoses.Size = new System.Drawing.Size(126, 17);
			this.customizeDiagnoses.TabIndex = 0;
			this.customizeDiagnoses.Text = "Diagnosen anpassen";
			this.customizeDiagnoses.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(256, 390);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "&OK";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(337, 390);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "&Abbrechen";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// dlgSearchForImportFile
			// 
			this.dlgSearchForImportFile.AddExtension = false;
			this.dlgSearchForImportFile.CheckFileExists = false;
			this.dlgSearchForImportFile.DefaultExt = "ldt";
			this.dlgSearchForImportFile.Filter = "LDT-Dateien (*.ldt)|*.ldt|Alle Dateien (*.*)|*.*";
			this.dlgSearchForImportFile.SupportMultiDottedExtensions = true;
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip1.ToolTipTitle = "QuickInfo";
			// 
			// chbUseFirstInducer
			// 
			this.chbUseFirstInducer.AutoSize = true;
			this.chbUseFirstInducer.Location = new System.Drawing.Point(6, 42);
			this.chbUseFirstInducer.Name = "chbUseFirstInducer";
			this.chbUseFirstInducer.Size = new System.Drawing.Size(332, 17);
			this.chbUseFirstInducer.TabIndex = 1;
			this.chbUseFirstInducer.Text = "Erstveranlasser aus Feldkennungen 4241 und 4217 übernehmen";
			this.chbUseFirstInducer.UseVisualStyleBackColor = true;
			// 
			// ImportConfigurationForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(424, 425);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportConfigurationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LDT-Import-Konfiguration";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button ctrlSearchForErrorFolder;
		private System.Windows.Forms.TextBox ctrlErrorDestinationPath;
		private System.Windows.Forms.Label ctrlLabelDestinationPath;
		private System.Windows.Forms.ComboBox ctrlErrorHandlingType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button ctrlSearchForImportFileOrPath;
		private System.Windows.Forms.TextBox ctrlImportFileOrPath;
		private System.Windows.Forms.Label ctrlImportFileOrPathLabel;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.FolderBrowserDialog dlgSearchForImportPath;
		private System.Windows.Forms.FolderBrowserDialog dlgSearchForErrorPath;
		private System.Windows.Forms.ComboBox ctrlImportType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.OpenFileDialog dlgSearchForImportFile;
		private System.Windows.Forms.Label ctrlFileExtensionsLength;
		private System.Windows.Forms.TextBox ctrlFileExtensions;
		private System.Windows.Forms.ToolTip toolTip1;
		private Connect.Controls.NoticeControl ctrlFileExtensionsNotice;
		private System.Windows.Forms.ComboBox ctrlFileEncoding;
		private System.Windows.Forms.Label label1;
		private Connect.Controls.NoticeControl noticeControl1;
		private Connect.Controls.NoticeControl noticeControl2;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox3;
		private Connect.Controls.NoticeControl noticeControl3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox chbUseShortDateFormatForInsuranceStartEnd;
		private Connect.Controls.NoticeControl noticeControl4;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox actionSelection;
		private System.Windows.Forms.CheckBox processCommaSeparatedDiagnoses;
		private System.Windows.Forms.CheckBox customizeDiagnoses;
		private System.Windows.Forms.CheckBox showDiagnosesWindowInForeground;
		private System.Windows.Forms.CheckBox chbUseFirstInducer;
		private System.Windows.Forms.TextBox ctrlFkLongName;
		private System.Windows.Forms.Label lblFkLongName;
		private System.Windows.Forms.TextBox ctrlFkIcd10Code;
		private System.Windows.Forms.Label lblFkIcd10Code;
	}
}
