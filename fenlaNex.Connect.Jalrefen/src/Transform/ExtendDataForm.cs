/*
 * Dialog for checking and completing order data before it is sent. The caller fills the public
 * properties and calls SetSelectedDoctor, shows the form, and on OK reads the same properties
 * back. OnLoad copies the properties into the controls and hides the rows that the
 * ExtendedPatientInformation flags do not ask for. OnFormClosing copies the controls back only
 * when the dialog result is OK, so Cancel leaves every property as it was. Each row's label is
 * kept in its control's Tag, which lets SetRowVisible hide the label and the control together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    /// <summary>
    /// Asks before an order goes to the CHANNEL: the doctor, the treatment type and, as far as
    /// ExtendedPatientInformation allows, diagnoses and ICD-10 codes, pregnancy and the exclusion
    /// number. The properties are read when the dialog opens and written back on OK, which needs a
    /// doctor.
    /// </summary>
    public class ExtendDataForm : Form
    {
        private readonly Label patientLabel = new Label { AutoSize = true };
        private readonly ComboBox doctorComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly ComboBox treatmentTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly CheckedListBox diagnosisList = new CheckedListBox { Width = 300, Height = 80, CheckOnClick = true };
        private readonly CheckedListBox icd10CodesList = new CheckedListBox { Width = 300, Height = 80, CheckOnClick = true };
        private readonly NumericUpDown pregnancyWeekInput = new NumericUpDown { Maximum = 45 };
        private readonly NumericUpDown pregnancyCycleInput = new NumericUpDown { Maximum = 6 };
        private readonly ComboBox exclusionNumberComboBox = new ComboBox { Width = 300 };
        /// <summary>
        /// Starts disabled. The doctor combo box's SelectedIndexChanged handler enables it once a
        /// doctor is selected, so the dialog cannot be confirmed without one.
        /// </summary>
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
        /// <summary>
        /// Preselected doctor, set through SetSelectedDoctor before the dialog opens. OnFormClosing
        /// replaces it with the chosen doctor on OK.
        /// </summary>
        private DoctorInformation selectedDoctor;

        public OrderPrepare Data { get; set; }
        public DoctorInformation[] Doctors { get; set; } = new DoctorInformation[0];
        public string[] Diagnosis { get; set; } = new string[0];
        public string[] SelectedDiagnosis { get; set; } = new string[0];
        public string[] Icd10Codes { get; set; } = new string[0];
        public string[] SelectedIcd10Codes { get; set; } = new string[0];
        public string[] ExclusionNumbers { get; set; } = new string[0];
        public string SelectedExclusionNumber { get; set; } = "";
        public ExtendedPatientInformationMask ExtendedPatientInformation { get; set; }
        public OrderPrepareTreatmentType SelectedTreatmentType { get; set; }
        public int SelectedPregnancyWeek { get; set; }
        public int SelectedPregnancyCycle { get; set; }

        public ExtendDataForm()
        {
            this.MakeFixedDialog("Auftrag an CGM CHANNEL übermitteln");
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            void AddRow(string label, Control control)
            {
                // The label goes into the control's Tag, so that SetRowVisible finds it.
                control.Tag = new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left };
                // The label must be added before the control so that, in the two-column table,
                // each label lands in the left cell of its row.
                table.Controls.Add((Control)control.Tag);
                table.Controls.Add(control);
            }
            AddRow("Patient:", patientLabel);
            AddRow("Arzt:", doctorComboBox);
            AddRow("Behandlungsart:", treatmentTypeComboBox);
            AddRow("Diagnosen:", diagnosisList);
            AddRow("ICD-10-Codes:", icd10CodesList);
            AddRow("Schwangerschaftswoche:", pregnancyWeekInput);
            AddRow("Schwangerschaftstag:", pregnancyCycleInput);
            AddRow("Ausschlussnummer:", exclusionNumberComboBox);

            var buttons = this.NewOkCancelBar(okButton);
            buttons.AutoSize = true;
            buttons.Dock = DockStyle.Fill;
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);

            // The handler is attached here in the constructor, so OnLoad's preselection of a
            // listed doctor already raises it and enables OK.
            doctorComboBox.SelectedIndexChanged += (sender, e) => okButton.Enabled = doctorComboBox.SelectedItem != null;
            // Every value of the enum is offered. OnLoad selects the order's own treatment type,
            // or Unknown when the order has none.
            treatmentTypeComboBox.DataSource = Enum.GetValues(typeof(OrderPrepareTreatmentType));
        }

        public void SetSelectedDoctor(DoctorInformation doctor)
        {
            selectedDoctor = doctor;
        }

        public DoctorInformation GetSelectedDoctor()
        {
            return selectedDoctor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Missing patient parts become empty text; without Data only the comma and spaces
            // remain. The birth date is shown as day.month.year.
            patientLabel.Text = $"{Data?.Patient?.Lastname}, {Data?.Patient?.Firstname} {Data?.Patient?.DateOfBirth?.ToString("dd.MM.yyyy")}";
            doctorComboBox.Items.AddRange(Doctors);
            doctorComboBox.SelectedItem = selectedDoctor;
            treatmentTypeComboBox.SelectedItem = Data?.Order?.TreatmentType ?? OrderPrepareTreatmentType.Unknown;

            var showDiagnosis = (ExtendedPatientInformation & ExtendedPatientInformationMask.Diagnosis) == ExtendedPatientInformationMask.Diagnosis;
            var showPregnancy = (ExtendedPatientInformation & ExtendedPatientInformationMask.Pregnancy) == ExtendedPatientInformationMask.Pregnancy;
            var showExclusionNumber = (ExtendedPatientInformation & ExtendedPatientInformationMask.ExclusionNumber) == ExtendedPatientInformationMask.ExclusionNumber;
            // Only offered diagnoses are listed, each checked when it is among SelectedDiagnosis.
            // A selected diagnosis that is not in Diagnosis gets no entry.
            foreach (var item in Diagnosis)
            {
                diagnosisList.Items.Add(item, SelectedDiagnosis.Contains(item));
            }
            // Union keeps preselected codes that are not offered and drops duplicates. For
            // example, Icd10Codes {A, B} with SelectedIcd10Codes {B, C} lists A unchecked and B
            // and C checked.
            foreach (var item in Icd10Codes.Union(SelectedIcd10Codes))
            {
                icd10CodesList.Items.Add(item, SelectedIcd10Codes.Contains(item));
            }
            // NumericUpDown rejects values above its Maximum, so the stored duration is clamped
            // first. 50 weeks shows as 45 and 9 days as 6; no pregnancy data gives 0.
            pregnancyWeekInput.Value = Math.Min(Data?.Order?.Pregnancy?.DurationInWeeks ?? 0, (int)pregnancyWeekInput.Maximum);
            pregnancyCycleInput.Value = Math.Min(Data?.Order?.Pregnancy?.DurationInDays ?? 0, (int)pregnancyCycleInput.Maximum);
            // The combo box keeps the default DropDown style, so besides the listed numbers it
            // accepts any typed text, which is read back through Text.
            exclusionNumberComboBox.Items.AddRange(ExclusionNumbers);
            exclusionNumberComboBox.Text = SelectedExclusionNumber;

            // Visibility is applied last. Hidden rows still hold the values loaded above, and
            // OnFormClosing reads them back like visible ones.
            SetRowVisible(diagnosisList, showDiagnosis);
            SetRowVisible(icd10CodesList, showDiagnosis);
            SetRowVisible(pregnancyWeekInput, showPregnancy);
            SetRowVisible(pregnancyCycleInput, showPregnancy);
            SetRowVisible(exclusionNumberComboBox, showExclusionNumber);
        }

        private static void SetRowVisible(Control control, bool visible)
        {
            ((Control)control.Tag).Visible = visible;
            control.Visible = visible;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The OK button's DialogResult sets this when it closes the form. Closing by Cancel or
            // the window's close box leaves the previous values in place.
            if (DialogResult == DialogResult.OK)
            {
                selectedDoctor = (DoctorInformation)doctorComboBox.SelectedItem;
                SelectedTreatmentType = (OrderPrepareTreatmentType)treatmentTypeComboBox.SelectedItem;
                // The arrays are rebuilt from the checked entries, so unchecking every entry
                // yields empty arrays, not null.
                SelectedDiagnosis = diagnosisList.CheckedItems.Cast<string>().ToArray();
                SelectedIcd10Codes = icd10CodesList.CheckedItems.Cast<string>().ToArray();
                SelectedPregnancyWeek = (int)pregnancyWeekInput.Value;
                SelectedPregnancyCycle = (int)pregnancyCycleInput.Value;
                SelectedExclusionNumber = exclusionNumberComboBox.Text;
            }
            base.OnFormClosing(e);
        }
    }
}
