/*
 * Shows a fixed-size modal dialog that lists the given DoctorInfo entries in a drop-down list and
 * preselects the first one. After ShowDialog returns OK, the caller reads the choice from
 * SelectedDoctor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process
{
    /// <summary>
    /// Asks for the one doctor whose unsigned documents are fetched (the Mac ChooseDoctorWindow's
    /// counterpart).
    /// </summary>
    public class SelectDoctorForm : Form
    {
        private readonly ComboBox comboDoctors = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 32), Width = 356 };

        public SelectDoctorForm(List<DoctorInfo> doctors)
        {
            Text = "Arzt auswählen";
            ClientSize = new Size(380, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            comboDoctors.Items.AddRange(doctors.ToArray());
            // The list must hold at least one doctor, because on an empty combo box setting
            // SelectedIndex to 0 throws ArgumentOutOfRangeException.
            comboDoctors.SelectedIndex = 0;

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 66) };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(293, 66) };
            Controls.AddRange(new Control[] { new Label { Text = "Dokumente abrufen für:", AutoSize = true, Location = new Point(12, 12) }, comboDoctors, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns null only if an item is not a DoctorInfo; the drop-down list style and the
        /// preselection keep an entry chosen.
        /// </summary>
        public DoctorInfo SelectedDoctor => comboDoctors.SelectedItem as DoctorInfo;
    }
}
