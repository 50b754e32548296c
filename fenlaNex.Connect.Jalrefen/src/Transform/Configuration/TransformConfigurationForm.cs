/*
 * Edits the CGM CHANNEL transform settings on working copies that are pushed into the controls in
 * OnLoad and written back in OnFormClosing. Doctors are edited through a list plus a set of detail
 * text boxes. Selecting a doctor fills the boxes via ShowDoctor, and every keystroke in a box
 * writes all boxes back into the selected doctor via StoreDoctor. The showingDoctor flag keeps
 * these two steps from feeding each other. The exclusion number box can be replaced from a
 * built-in CSV resource or from a chosen CSV file, keeping the first column of each line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.Jalrefen.Transform.Storage;
using fenlaNex.Connect.Shared;

namespace fenlaNex.Connect.Jalrefen.Transform.Configuration
{
    /// <summary>
    /// Settings of the CGM CHANNEL transform: working mode, request mode, the extra data asked per
    /// order, browser, polling delay, database, the doctors with their CHANNEL access, and the
    /// lists offered per order (diagnoses, ICD-10 codes, exclusion numbers; one entry a line). The
    /// properties are read when the dialog opens and written back on OK.
    /// </summary>
    public class TransformConfigurationForm : Form
    {
        /// <summary>
        /// The entry at index i stands for (RequestMode)i: OnLoad selects by (int)RequestMode and
        /// OnFormClosing casts the index back, so this order must follow the enum values.
        /// </summary>
        private static readonly string[] RequestModeNames = { "Einzelauftrag", "Serienauftrag", "Patientenübersicht", "Nur speichern (unbekannter Empfänger)" };
        /// <summary>
        /// The position in this array is the position in the checked list; e.g. ticking the first
        /// and third rows yields Diagnosis | ExclusionNumber.
        /// </summary>
        private static readonly (ExtendedPatientInformationMask Flag, string Text)[] ExtendedPatientInformationItems =
        {
            (ExtendedPatientInformationMask.Diagnosis, "Diagnosen abfragen"),
            (ExtendedPatientInformationMask.Pregnancy, "Schwangerschaft abfragen"),
            (ExtendedPatientInformationMask.ExclusionNumber, "Ausschlussnummer abfragen"),
            (ExtendedPatientInformationMask.TransferWithoutMainWindow, "Übertragen ohne CHANNEL-Fenster"),
        };

        private readonly ComboBox workingModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320, FormattingEnabled = true };
        private readonly ComboBox requestModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly CheckedListBox extendedPatientInformationList = new CheckedListBox { Width = 320, Height = 70, CheckOnClick = true };
        private readonly ComboBox browserComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly CheckBox startBrowserOnlyOnceCheckBox = new CheckBox { Text = "CHANNEL-Tab wiederverwenden (Internet Explorer)", AutoSize = true };
        /// <summary>
        /// Polling delay in seconds, 10 to 86400; OnLoad clamps the stored value into this range.
        /// </summary>
        private readonly NumericUpDown delayTimeInput = new NumericUpDown { Minimum = 10, Maximum = 86400 };
        private readonly TextBox databasePathTextBox = new TextBox { Width = 290 };
        private readonly CheckBox storeTransferredDataCheckBox = new CheckBox { Text = "Übertragene LDT-Daten im Protokollverzeichnis ablegen", AutoSize = true };
        private readonly ListBox doctorsList = new ListBox { Width = 320, Height = 70 };
        private readonly TextBox doctorName = new TextBox { Width = 320 }, doctorLanr = new TextBox { Width = 320 }, doctorBsnr = new TextBox { Width = 320 },
            doctorUrl = new TextBox { Width = 320 }, doctorCustomer = new TextBox { Width = 320 }, doctorLogin = new TextBox { Width = 320 },
            doctorPassword = new TextBox { Width = 320, UseSystemPasswordChar = true };
        private readonly TextBox diagnosisTextBox = new TextBox { Width = 320, Height = 60, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox icd10CodesTextBox = new TextBox { Width = 320, Height = 60, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox exclusionNumbersTextBox = new TextBox { Width = 320, Height = 60, Multiline = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Working copies of the doctors, bound as the list's data source; Doctors is replaced by
        /// them only on OK.
        /// </summary>
        private readonly List<DoctorInformation> doctors = new List<DoctorInformation>();
        /// <summary>
        /// True while ShowDoctor fills the boxes, so that StoreDoctor ignores the TextChanged
        /// events this raises.
        /// </summary>
        private bool showingDoctor;

        public ExtendedPatientInformationMask ExtendedPatientInformation { get; set; }
        public RequestMode RequestMode { get; set; }
        public AdditionalSettingsMask AdditionalSettings { get; set; }
        /// <summary>
        /// Defaults are empty arrays because OnLoad reads them without null checks.
        /// </summary>
        public DoctorInformation[] Doctors { get; set; } = new DoctorInformation[0];
        public string[] Diagnosis { get; set; } = new string[0];
        public string[] Icd10Codes { get; set; } = new string[0];
        public string[] ExclusionNumbers { get; set; } = new string[0];
        /// <summary>
        /// "" matches the key of the default browser entry added in the constructor.
        /// </summary>
        public string SelectedBrowser { get; set; } = "";
        public int DelayTime { get; set; }
        public string DatabasePath { get; set; }
        public bool StoreTransferredDataInLogFolder { get; set; }
        public WorkingModeMask WorkingMode { get; set; }

        public TransformConfigurationForm()
        {
            this.MakeFixedDialog("CGM CHANNEL konfigurieren");
            // The form grows and shrinks to fit the table, so adding rows needs no size change
            // here.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            // The table has two columns, and controls fill cells left to right, so each call makes
            // one row; adding a single control elsewhere would shift every following label into
            // the wrong column.
            void AddRow(string label, Control control)
            {
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            }
            // Puts several controls into one cell, so they count as a single control for AddRow.
            FlowLayoutPanel Flow(params Control[] controls)
            {
                var flow = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
                flow.Controls.AddRange(controls);
                return flow;
            }

            var databaseNotice = new NoticeControl { TooltipText = EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage(), AssociatedControl = databasePathTextBox };
            var addDoctorButton = new Button { Text = "Neu", AutoSize = true };
            var removeDoctorButton = new Button { Text = "Entfernen", AutoSize = true };
            var defaultExclusionNumbersButton = new Button { Text = "Standardliste", AutoSize = true };
            var importExclusionNumbersButton = new Button { Text = "CSV importieren…", AutoSize = true };

            AddRow("Arbeitsweise:", workingModeComboBox);
            AddRow("Abfragemodus:", requestModeComboBox);
            AddRow("Zusätzliche Angaben:", extendedPatientInformationList);
            AddRow("Browser:", Flow(browserComboBox, startBrowserOnlyOnceCheckBox));
            AddRow("Abfrageintervall (Sekunden):", delayTimeInput);
            AddRow("Datenbank:", Flow(databasePathTextBox, databaseNotice));
            AddRow("", storeTransferredDataCheckBox);
            AddRow("Ärzte:", Flow(doctorsList, addDoctorButton, removeDoctorButton));
            AddRow("Name:", doctorName);
            AddRow("LANR:", doctorLanr);
            AddRow("BSNR:", doctorBsnr);
            AddRow("CHANNEL-Adresse:", doctorUrl);
            AddRow("Kunde:", doctorCustomer);
            AddRow("Benutzer:", doctorLogin);
            AddRow("Passwort:", doctorPassword);
            AddRow("Diagnosen:", diagnosisTextBox);
            AddRow("ICD-10-Codes:", icd10CodesTextBox);
            AddRow("Ausschlussnummern:", Flow(exclusionNumbersTextBox, defaultExclusionNumbersButton, importExclusionNumbersButton));

            var buttons = this.NewOkCancelBar();
            buttons.AutoSize = true;
            buttons.Dock = DockStyle.Fill;
            // Spanning both columns puts the OK/Cancel bar in its own final row.
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);

            // Items are the boxed enum values; the Format handler below shows the Name from each
            // value's DisplayAttribute, so every WorkingModeMask member needs one or First()
            // throws.
            workingModeComboBox.Items.AddRange(Enum.GetValues(typeof(WorkingModeMask)).Cast<object>().ToArray());
            workingModeComboBox.Format += (sender, e) => e.Value = typeof(WorkingModeMask).GetField(e.ListItem.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false).Cast<DisplayAttribute>().First().Name;
            requestModeComboBox.Items.AddRange(RequestModeNames);
            extendedPatientInformationList.Items.AddRange(ExtendedPatientInformationItems.Select(x => x.Text).ToArray());
            // Key "" is the system's default browser; the others come from the registry.
            browserComboBox.Items.Add(new Browser("", "Standardbrowser", ""));
            // The default entry stays at index 0, which OnLoad uses as fallback.
            browserComboBox.Items.AddRange(Browser.GetInstalledBrowsers());

            doctorsList.SelectedIndexChanged += (sender, e) => ShowDoctor();
            foreach (var textBox in new[] { doctorName, doctorLanr, doctorBsnr, doctorUrl, doctorCustomer, doctorLogin, doctorPassword })
            {
                // Each keystroke in any detail box stores all seven boxes into the selected
                // doctor.
                textBox.TextChanged += (sender, e) => StoreDoctor();
            }
            addDoctorButton.Click += (sender, e) =>
            {
                doctors.Add(new DoctorInformation { Name = "Neuer Arzt" });
                // Resetting DataSource makes the list box rebind, because a plain List<T> raises
                // no change notifications; selecting the new last item then fills the boxes with
                // "Neuer Arzt".
                doctorsList.DataSource = null;
                doctorsList.DataSource = doctors;
                doctorsList.SelectedIndex = doctors.Count - 1;
            };
            removeDoctorButton.Click += (sender, e) =>
            {
                if (doctorsList.SelectedItem is DoctorInformation doctor)
                {
                    doctors.Remove(doctor);
                    doctorsList.DataSource = null;
                    doctorsList.DataSource = doctors;
                    // Called explicitly, so the boxes match the item now selected, or are cleared
                    // when no doctor is left.
                    ShowDoctor();
                }
            };
            // Splitting at both CR and LF leaves empty strings between CRLF pairs;
            // ReadExclusionNumbers drops them, since their first column is blank or absent.
            defaultExclusionNumbersButton.Click += (sender, e) => exclusionNumbersTextBox.Lines = ReadExclusionNumbers(Properties.Resources.DefaultExclusionNumbersCsv.Split('\r', '\n'));
            importExclusionNumbersButton.Click += (sender, e) =>
            {
                // Cancelling the file dialog leaves the box as it is; a chosen file, read as
                // UTF-8, replaces the whole list.
                using (var dialog = new OpenFileDialog { Filter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        var csv = new CSVFile();
                        csv.Load(dialog.FileName, System.Text.Encoding.UTF8);
                        exclusionNumbersTextBox.Lines = ReadExclusionNumbers(csv);
                    }
                }
            };
        }

        /// <summary>
        /// The first column of every line that has one, e.g. "13001;Text" with separator ';'.
        /// </summary>
        private static string[] ReadExclusionNumbers(CSVFile csv)
        {
            // First columns are trimmed, empty results dropped, order and duplicates kept.
            return csv.Lines.Where(line => line.Columns.Count > 0).Select(line => line.Columns[0].Trim()).Where(x => x.Length > 0).ToArray();
        }

        /// <summary>
        /// Lets the resource text, given as raw lines, go through the same CSV parsing as an
        /// imported file.
        /// </summary>
        private static string[] ReadExclusionNumbers(string[] lines)
        {
            var csv = new CSVFile();
            csv.LoadFromLines(lines);
            return ReadExclusionNumbers(csv);
        }

        private void ShowDoctor()
        {
            // No selection gives null, and every box is then cleared.
            var doctor = doctorsList.SelectedItem as DoctorInformation;
            // Every Text assignment below raises TextChanged; without the flag, setting the name
            // would store the previous doctor's other fields into the newly selected one.
            showingDoctor = true;
            doctorName.Text = doctor?.Name ?? "";
            doctorLanr.Text = doctor?.Lanr ?? "";
            doctorBsnr.Text = doctor?.Bsnr ?? "";
            doctorUrl.Text = doctor?.Url ?? "";
            doctorCustomer.Text = doctor?.Customer ?? "";
            doctorLogin.Text = doctor?.Login ?? "";
            // GetPassword is called only when a stored password exists; otherwise the box is
            // emptied.
            doctorPassword.Text = doctor?.Password == null ? "" : doctor.GetPassword();
            showingDoctor = false;
        }

        private void StoreDoctor()
        {
            // Also returns when nothing is selected, so typing with an empty list changes no
            // doctor.
            if (showingDoctor || !(doctorsList.SelectedItem is DoctorInformation doctor))
            {
                return;
            }
            doctor.Name = doctorName.Text;
            doctor.Lanr = doctorLanr.Text;
            doctor.Bsnr = doctorBsnr.Text;
            doctor.Url = doctorUrl.Text;
            doctor.Customer = doctorCustomer.Text;
            doctor.Login = doctorLogin.Text;
            // The password is passed through ChangePassword on every store, not assigned directly.
            doctor.ChangePassword(doctorPassword.Text);
            // Shows the changed name in the list.
            ((CurrencyManager)BindingContext[doctors]).Refresh();
        }

        /// <summary>
        /// base.OnLoad runs first and raises Load; the controls are then filled from the properties
        /// the caller set before showing the dialog.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Matches by value against the boxed enum items added in the constructor.
            workingModeComboBox.SelectedItem = WorkingMode;
            requestModeComboBox.SelectedIndex = (int)RequestMode;
            for (var i = 0; i < ExtendedPatientInformationItems.Length; i++)
            {
                extendedPatientInformationList.SetItemChecked(i, (ExtendedPatientInformation & ExtendedPatientInformationItems[i].Flag) != 0);
            }
            // A stored key no longer in the list, e.g. an uninstalled browser, falls back to the
            // default entry.
            browserComboBox.SelectedItem = browserComboBox.Items.Cast<Browser>().FirstOrDefault(x => x.Key == SelectedBrowser) ?? browserComboBox.Items[0];
            startBrowserOnlyOnceCheckBox.Checked = (AdditionalSettings & AdditionalSettingsMask.StartBrowserOnlyOnce) != 0;
            // E.g. a DelayTime of 0 shows 10, and OK then stores 10.
            delayTimeInput.Value = Math.Max(delayTimeInput.Minimum, Math.Min(delayTimeInput.Maximum, DelayTime));
            databasePathTextBox.Text = DatabasePath;
            storeTransferredDataCheckBox.Checked = StoreTransferredDataInLogFolder;
            // Copies, so that Cancel leaves the plugin's doctors as they were.
            doctors.AddRange(Doctors.Select(x => new DoctorInformation { Name = x.Name, Lanr = x.Lanr, Bsnr = x.Bsnr, Url = x.Url, Customer = x.Customer, Login = x.Login, Password = x.Password }));
            doctorsList.DataSource = doctors;
            diagnosisTextBox.Lines = Diagnosis;
            icd10CodesTextBox.Lines = Icd10Codes;
            exclusionNumbersTextBox.Lines = ExclusionNumbers;
        }

        /// <summary>
        /// Writes the controls back only on OK, before base.OnFormClosing raises FormClosing to any
        /// handlers.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                WorkingMode = (WorkingModeMask)workingModeComboBox.SelectedItem;
                RequestMode = (RequestMode)requestModeComboBox.SelectedIndex;
                // ORs the flags of the ticked rows, starting from None, so no ticks give None.
                ExtendedPatientInformation = ExtendedPatientInformationItems.Where((x, i) => extendedPatientInformationList.GetItemChecked(i)).Aggregate(ExtendedPatientInformationMask.None, (mask, x) => mask | x.Flag);
                SelectedBrowser = ((Browser)browserComboBox.SelectedItem).Key;
                // After OK this holds only the StartBrowserOnlyOnce flag or None, whatever other
                // flags were set before.
                AdditionalSettings = startBrowserOnlyOnceCheckBox.Checked ? AdditionalSettingsMask.StartBrowserOnlyOnce : AdditionalSettingsMask.None;
                DelayTime = (int)delayTimeInput.Value;
                DatabasePath = databasePathTextBox.Text;
                StoreTransferredDataInLogFolder = storeTransferredDataCheckBox.Checked;
                // The edited working copies become the new array.
                Doctors = doctors.ToArray();
                // Only lines that are blank after trimming are dropped; kept lines are stored as
                // typed, e.g. "A", "  ", " B" give "A", " B".
                Diagnosis = diagnosisTextBox.Lines.Where(x => x.Trim().Length > 0).ToArray();
                Icd10Codes = icd10CodesTextBox.Lines.Where(x => x.Trim().Length > 0).ToArray();
                ExclusionNumbers = exclusionNumbersTextBox.Lines.Where(x => x.Trim().Length > 0).ToArray();
            }
            base.OnFormClosing(e);
        }
    }
}
