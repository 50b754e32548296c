/*
 * A WinForms user control that shows data box settings as typed properties over its child
 * controls, on a settings tab and an archiving tab. Each setting property reads and writes one or
 * two child controls directly. The control's change events are forwarded as one public event per
 * setting, so a host can react to edits. The two drop-down lists hold GenericSelection items built
 * in the constructor, and their properties map enum values to and from those items. Some handlers
 * also keep dependent controls enabled in step, and the constructor fires a few of them once so
 * the starting enabled state matches the defaults.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    public class DataBoxConfigurationControl : UserControl
    {
        #region components

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Label label2;
        private ComboBox comboBox1;
        private FolderBrowserDialog folderBrowserDialog1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private TextBox textBox3;
        private CheckBox checkBox1;
        private CheckBox checkBox4;
        private Label label3;
        private ComboBox comboBox2;
        private Label label4;
        private TextBox textBox2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Holds the archiving period and path controls. It is enabled only while
        /// ctrlArchivingEnabled is checked, and it starts disabled to match the unchecked box.
        /// </summary>
        private GroupBox groupBox1;
        private TextBox ctrlArchivingPath;
        private Label label6;
        /// <summary>
        /// Its range of 1 to 3650 is set in InitializeComponent, and the ArchivingPeriod setter
        /// clamps values into that range.
        /// </summary>
        private NumericUpDown ctrlArchivingPeriod;
        private Label label5;
        private CheckBox ctrlArchivingEnabled;
        private Button button2;
        private FolderBrowserDialog folderBrowserDialog2;

        #endregion

        #region general

        #region DestinationPath

        public string DestinationPath
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        /// <summary>
        /// Raised on every text change and again when the box loses focus, so a subscriber can see
        /// it twice for one edit.
        /// </summary>
        public event EventHandler DestinationPathChanged;

        protected virtual void OnDestinationPathChanged(object sender, EventArgs e)
        {
            DestinationPathChanged?.Invoke(sender, e);
        }

        #endregion

        #region FileMode

        /// <summary>
        /// Display texts for the file mode list. The constructor pairs each text with a
        /// DataBoxFileMode value, and only the value leaves the control through FileMode.
        /// </summary>
        public const string DataBoxFileMode_Overwrite = "Überschreiben";
        public const string DataBoxFileMode_OverwriteAndAppend = "Überschreiben, dann Anhängen";
        public const string DataBoxFileMode_Append = "Anhängen";
        public const string DataBoxFileMode_TryLater = "Nicht abrufen";
        public const string DataBoxFileMode_AddCounter = "Um Zähler erweitern (*_1, *_2)";

        public DataBoxFileMode FileMode
        {
            get
            {
                // Needs an item to be selected. The constructor selects the first one, and the
                // list is a drop-down list, so the user can only pick among the items.
                return ((GenericSelection<DataBoxFileMode>)comboBox1.SelectedItem).Value;
            }
            set
            {
                // Finds the item whose Value equals the given mode. If no item matches, the
                // current selection is left unchanged.
                foreach (object item in comboBox1.Items)
                {
                    GenericSelection<DataBoxFileMode> selection = (GenericSelection<DataBoxFileMode>)item;
                    if (selection.Value == value)
                    {
                        comboBox1.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        public event EventHandler FileModeChanged;

        /// <summary>
        /// Wired to both SelectedIndexChanged and Leave, so leaving the list raises FileModeChanged
        /// even when the choice did not change.
        /// </summary>
        protected virtual void OnFileModeChanged(object sender, EventArgs e)
        {
            FileModeChanged?.Invoke(sender, e);
        }

        #endregion

        #region CombineLdt8201AndLdt8203

        public bool CombineLdt8201AndLdt8203
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        public event EventHandler CombineLdt8201AndLdt8203Changed;

        protected virtual void OnCombineLdt8201AndLdt8203Changed(object sender, EventArgs e)
        {
            CombineLdt8201AndLdt8203Changed?.Invoke(sender, e);
        }

        #endregion

        #region CombineLdt8202

        public bool CombineLdt8202
        {
            get { return checkBox4.Checked; }
            set { checkBox4.Checked = value; }
        }

        public event EventHandler CombineLdt8202Changed;

        protected virtual void OnCombineLdt8202Changed(object sender, EventArgs e)
        {
            // Raised with this control as the sender, unlike OnCombineLdt8201AndLdt8203Changed,
            // which passes on the sender it received.
            CombineLdt8202Changed?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region EmptyDirectoryBeforeRetrieval

        public bool EmptyDirectoryBeforeRetrieval
        {
            get
            {
                return checkBox2.Checked;
            }
            set
            {
                checkBox2.Checked = value;
            }
        }

        /// <summary>
        /// Has no On method. It is raised by checkBox2_CheckedChanged.
        /// </summary>
        public event EventHandler EmptyDirectoryBeforeRetrievalChanged;

        #endregion

        #region ForcedFileExtension

        public string ForcedFileExtension
        {
            get
            {
                // Returns the text only when the box is checked and the text is not blank. For
                // example, a checked box containing only spaces still yields an empty string.
                if (checkBox3.Checked && !string.IsNullOrWhiteSpace(textBox3.Text))
                    return textBox3.Text;

                return "";
            }
            set
            {
                // Checks the box only for non-blank input: "txt" checks it and shows txt, while
                // null unchecks it and leaves the text empty. Setting Checked first raises
                // ForcedFileExtensionChanged before the text is updated, and the text change then
                // raises it again.
                checkBox3.Checked = !string.IsNullOrWhiteSpace(value);
                textBox3.Text = value ?? "";
            }
        }

        public event EventHandler ForcedFileExtensionChanged;

        protected virtual void OnForcedFileExtensionChanged(object sender, EventArgs e)
        {
            ForcedFileExtensionChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #region SpecialTreatment

        public const string DataBoxSpecialTreatment_None = "Keine";
        public const string DataBoxSpecialTreatment_Medistar = "Medistar LDT2";

        public DataBoxSpecialTreatment SpecialTreatment
        {
            get
            {
                // Read the same way as FileMode. The constructor selects None first, so an item is
                // selected.
                return ((GenericSelection<DataBoxSpecialTreatment>)comboBox2.SelectedItem).Value;
            }
            set
            {
                foreach (object item in comboBox2.Items)
                {
                    GenericSelection<DataBoxSpecialTreatment> selection = (GenericSelection<DataBoxSpecialTreatment>)item;
                    if (selection.Value == value)
                    {
                        comboBox2.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        public event EventHandler SpecialTreatmentChanged;

        protected virtual void OnSpecialTreatmentChanged(object sender, EventArgs e)
        {
            // Only the Medistar choice enables the forced file name box. The change reaches label4
            // through textBox2_EnabledChanged, and this also runs on Leave.
            textBox2.Enabled = ((GenericSelection<DataBoxSpecialTreatment>)comboBox2.SelectedItem).Value == DataBoxSpecialTreatment.Medistar;
            SpecialTreatmentChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #region SpecialTreatmentForcedFileName

        public string SpecialTreatmentForcedFileName
        {
            get
            {
                return textBox2.Text;
            }
            set
            {
                textBox2.Text = value ?? "";
            }
        }

        public event EventHandler SpecialTreatmentForcedFileNameChanged;

        protected virtual void OnSpecialTreatmentForcedFileNameChanged(object sender, EventArgs e)
        {
            SpecialTreatmentForcedFileNameChanged?.Invoke(this, EventArgs.Empty);
        }

        private void textBox2_EnabledChanged(object sender, EventArgs e)
        { 
            // Keeps the label's enabled state in step with the text box it describes.
            label4.Enabled = textBox2.Enabled;
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path. Only an OK result writes back, and that write
            // raises DestinationPathChanged through TextChanged.
            folderBrowserDialog1.SelectedPath = textBox1.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textBox1.Text = folderBrowserDialog1.SelectedPath;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            EmptyDirectoryBeforeRetrievalChanged?.Invoke(this, EventArgs.Empty);
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // Disables the extension box while the override is off. It then raises
            // ForcedFileExtensionChanged, because the getter's result depends on the check state.
            textBox3.Enabled = checkBox3.Checked;
            OnForcedFileExtensionChanged(this, EventArgs.Empty);
        }

        #endregion

        #region archive

        #region ArchivingEnabled

        public bool ArchivingEnabled
        {
            get
            {
                return ctrlArchivingEnabled.Checked;
            }
            set
            {
                ctrlArchivingEnabled.Checked = value;
            }
        }

        public event EventHandler ArchivingEnabledChanged;

        private void OnArchivingEnabledChanged(object sender, EventArgs e)
        {
            // Turns all archiving options on or off together with the checkbox.
            groupBox1.Enabled = ctrlArchivingEnabled.Checked;
            ArchivingEnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as button1_Click for the archiving path. An OK result
            // raises ArchivingPathChanged.
            folderBrowserDialog2.SelectedPath = ctrlArchivingPath.Text;
            if (folderBrowserDialog2.ShowDialog() == DialogResult.OK)
                ctrlArchivingPath.Text = folderBrowserDialog2.SelectedPath;
        }

        #endregion
        #region ArchivingPeriod

        public int ArchivingPeriod
        {
            get
            {
                return (int)ctrlArchivingPeriod.Value;
            }
            set
            {
                // Clamps the value into the control's range before assigning it, because
                // NumericUpDown throws on out-of-range values: 0 becomes 1, 5000 becomes 3650, and
                // 30 stays 30.
                ctrlArchivingPeriod.Value = value < ctrlArchivingPeriod.Minimum ? ctrlArchivingPeriod.Minimum : 
                    value > ctrlArchivingPeriod.Maximum ? ctrlArchivingPeriod.Maximum : value;
            }
        }

        public event EventHandler ArchivingPeriodChanged;

        protected virtual void OnArchivingPeriodChanged(object sender, EventArgs e)
        {
            ArchivingPeriodChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #region ArchivingPath

        public string ArchivingPath
        {
            get
            {
                return ctrlArchivingPath.Text;
            }
            set
            {
                ctrlArchivingPath.Text = value;
            }
        }

        public event EventHandler ArchivingPathChanged;

        protected virtual void OnArchivingPathChanged(object sender, EventArgs e)
        {
            ArchivingPathChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #endregion

        #region construction

        public DataBoxConfigurationControl()
        {
            InitializeComponent();

            //combobox manually recreate to avoid design-time prolems with recreation on component resize
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(new object[] 
            {
                new GenericSelection<DataBoxFileMode>(DataBoxFileMode.Overwrite, DataBoxFileMode_Overwrite),
                new GenericSelection<DataBoxFileMode>(DataBoxFileMode.OverwriteAndAppend, DataBoxFileMode_OverwriteAndAppend),
                new GenericSelection<DataBoxFileMode>(DataBoxFileMode.Append, DataBoxFileMode_Append),
                new GenericSelection<DataBoxFileMode>(DataBoxFileMode.TryLater, DataBoxFileMode_TryLater),
                new GenericSelection<DataBoxFileMode>(DataBoxFileMode.AddCounter, DataBoxFileMode_AddCounter)
            });
            // Ensures an item is selected, so the FileMode getter has an item to cast.
            comboBox1.SelectedIndex = 0;

            //apply defaults
            checkBox3.Checked = true;
            // CheckedChanged fires only on a real change, so switching the box on and back off
            // runs checkBox3_CheckedChanged and leaves textBox3 disabled to match the unchecked
            // box.
            checkBox3.Checked = false;

            checkBox1.Checked = true;
            checkBox1.Checked = false;

            //combobox manually recreate to avoid design-time prolems with recreation on component resize
            comboBox2.Items.Clear();
            comboBox2.Items.AddRange(new object[] 
            {
                new GenericSelection<DataBoxSpecialTreatment>(DataBoxSpecialTreatment.None, DataBoxSpecialTreatment_None),
                new GenericSelection<DataBoxSpecialTreatment>(DataBoxSpecialTreatment.Medistar, DataBoxSpecialTreatment_Medistar)
            });
            // Selecting None raises SelectedIndexChanged, which runs OnSpecialTreatmentChanged.
            // That disables textBox2 and, through its EnabledChanged handler, label4.
            comboBox2.SelectedIndex = 0;
        }
        #endregion

        #region cleaning

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when called through Dispose, not from a finalizer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree and wires each change event to the handlers above. Layout is
        /// suspended while properties are set, and BeginInit and EndInit on the numeric box apply
        /// its range and settings as one initialization.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            button1 = new Button();
            label2 = new Label();
            comboBox1 = new ComboBox();
            folderBrowserDialog1 = new FolderBrowserDialog();
            checkBox2 = new CheckBox();
            checkBox3 = new CheckBox();
            textBox3 = new TextBox();
            checkBox1 = new CheckBox();
            checkBox4 = new CheckBox();
            label3 = new Label();
            comboBox2 = new ComboBox();
            label4 = new Label();
            textBox2 = new TextBox();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            groupBox1 = new GroupBox();
            button2 = new Button();
            ctrlArchivingPath = new TextBox();
            label6 = new Label();
            ctrlArchivingPeriod = new NumericUpDown();
            label5 = new Label();
            ctrlArchivingEnabled = new CheckBox();
            folderBrowserDialog2 = new FolderBrowserDialog();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ctrlArchivingPeriod).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 0;
            label1.Text = "Zielverzeichnis:";
            // 
            // textBox1
            // 
            textBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            textBox1.Location = new System.Drawing.Point(7, 20);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(400, 20);
            textBox1.TabIndex = 1;
            textBox1.TextChanged += new EventHandler(this.OnDestinationPathChanged);
            textBox1.Leave += new EventHandler(this.OnDestinationPathChanged);
            // 
            // button1
            // 
            button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            button1.Location = new System.Drawing.Point(413, 19);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(32, 23);
            button1.TabIndex = 2;
            button1.Text = "...";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(this.button1_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 72);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(145, 13);
            label2.TabIndex = 4;
            label2.Text = "Dateien mit gleichem Namen:";
            // 
            // comboBox1
            // 
            comboBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(7, 88);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(438, 21);
            comboBox1.TabIndex = 5;
            comboBox1.SelectedIndexChanged += new EventHandler(this.OnFileModeChanged);
            comboBox1.Leave += new EventHandler(this.OnFileModeChanged);
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new System.Drawing.Point(7, 46);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(136, 17);
            checkBox2.TabIndex = 3;
            checkBox2.Text = "Ordner vor Abruf leeren";
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Location = new System.Drawing.Point(7, 117);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(176, 17);
            checkBox3.TabIndex = 9;
            checkBox3.Text = "Dateierweiterung überschreiben";
            checkBox3.UseVisualStyleBackColor = true;
            checkBox3.CheckedChanged += new EventHandler(this.checkBox3_CheckedChanged);
            // 
            // textBox3
            // 
            textBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            textBox3.Location = new System.Drawing.Point(189, 115);
            textBox3.Name = "textBox3";
            textBox3.Size = new System.Drawing.Size(256, 20);
            textBox3.TabIndex = 10;
            textBox3.TextChanged += new EventHandler(this.OnForcedFileExtensionChanged);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(7, 140);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(362, 17);
            checkBox1.TabIndex = 11;
            checkBox1.Text = "LDT-Datensätze für Facharzt und Mikrobiologie bei gleichem Header zusammenführen";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler(this.OnCombineLdt8201AndLdt8203Changed);
            // 
            // checkBox4
            // 
            checkBox4.AutoSize = true;
            checkBox4.Location = new System.Drawing.Point(7, 163);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new System.Drawing.Size(308, 17);
            checkBox4.TabIndex = 12;
            checkBox4.Text = "LDT-Datensätze für Laborgemeinschaft bei gleichem Header zusammenführen";
            checkBox4.UseVisualStyleBackColor = true;
            checkBox4.CheckedChanged += new EventHandler(this.OnCombineLdt8202Changed);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 189);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(128, 13);
            label3.TabIndex = 13;
            label3.Text = "Datei-Sonderbehandlung:";
            // 
            // comboBox2
            // 
            comboBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(141, 186);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(304, 21);
            comboBox2.TabIndex = 14;
            comboBox2.SelectedIndexChanged += new EventHandler(this.OnSpecialTreatmentChanged);
            comboBox2.Leave += new EventHandler(this.OnSpecialTreatmentChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(7, 216);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(126, 13);
            label4.TabIndex = 15;
            label4.Text = "Erzwungener Dateiname:";
            // 
            // textBox2
            // 
            textBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            textBox2.Location = new System.Drawing.Point(141, 213);
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(304, 20);
            textBox2.TabIndex = 16;
            textBox2.EnabledChanged += new EventHandler(this.textBox2_EnabledChanged);
            textBox2.TextChanged += new EventHandler(this.OnSpecialTreatmentForcedFileNameChanged);
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(460, 265);
            tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(textBox2);
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(comboBox2);
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(checkBox4);
            tabPage1.Controls.Add(checkBox1);
            tabPage1.Controls.Add(textBox3);
            tabPage1.Controls.Add(checkBox3);
            tabPage1.Controls.Add(checkBox2);
            tabPage1.Controls.Add(comboBox1);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(button1);
            tabPage1.Controls.Add(textBox1);
            tabPage1.Controls.Add(label1);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(4);
            tabPage1.Size = new System.Drawing.Size(452, 239);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Einstellungen";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(groupBox1);
            tabPage2.Controls.Add(ctrlArchivingEnabled);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(4);
            tabPage2.Size = new System.Drawing.Size(452, 239);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Archivierung";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox1.Controls.Add(button2);
            groupBox1.Controls.Add(ctrlArchivingPath);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(ctrlArchivingPeriod);
            groupBox1.Controls.Add(label5);
            groupBox1.Location = new System.Drawing.Point(7, 30);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(438, 202);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Archivierungsoptionen";
            groupBox1.Enabled = false;
            // 
            // button2
            // 
            button2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            button2.Location = new System.Drawing.Point(400, 45);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(32, 23);
            button2.TabIndex = 4;
            button2.Text = "...";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(this.button2_Click);
            // 
            // ctrlArchivingPath
            // 
            ctrlArchivingPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ctrlArchivingPath.Location = new System.Drawing.Point(158, 47);
            ctrlArchivingPath.Name = "ctrlArchivingPath";
            ctrlArchivingPath.Size = new System.Drawing.Size(236, 20);
            ctrlArchivingPath.TabIndex = 3;
            ctrlArchivingPath.TextChanged += new EventHandler(this.OnArchivingPathChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 50);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(80, 13);
            label6.TabIndex = 2;
            label6.Text = "Zielverzeichnis:";
            // 
            // ctrlArchivingPeriod
            // 
            ctrlArchivingPeriod.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ctrlArchivingPeriod.Location = new System.Drawing.Point(158, 19);
            ctrlArchivingPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ctrlArchivingPeriod.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            ctrlArchivingPeriod.Name = "ctrlArchivingPeriod";
            ctrlArchivingPeriod.Size = new System.Drawing.Size(274, 20);
            ctrlArchivingPeriod.TabIndex = 1;
            ctrlArchivingPeriod.ValueChanged += new EventHandler(this.OnArchivingPeriodChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 21);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(146, 13);
            label5.TabIndex = 0;
            label5.Text = "Archivierungsdauer in Tagen:";
            // 
            // ctrlArchivingEnabled
            // 
            ctrlArchivingEnabled.AutoSize = true;
            ctrlArchivingEnabled.Location = new System.Drawing.Point(7, 7);
            ctrlArchivingEnabled.Name = "ctrlArchivingEnabled";
            ctrlArchivingEnabled.Size = new System.Drawing.Size(110, 17);
            ctrlArchivingEnabled.TabIndex = 0;
            ctrlArchivingEnabled.Text = "Daten archivieren";
            ctrlArchivingEnabled.UseVisualStyleBackColor = true;
            ctrlArchivingEnabled.CheckedChanged += new EventHandler(this.OnArchivingEnabledChanged);
            // 
            // DataBoxConfigurationControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Margin = new Padding(0);
            Name = "DataBoxConfigurationControl";
            Size = new System.Drawing.Size(460, 265);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ctrlArchivingPeriod).EndInit();
            ResumeLayout(false);

        }
        #endregion

    }
}
