/*
 * Builds two modal picker dialogs. SelectItemForm lays out a label, a read-only drop-down, OK and
 * Cancel, and enables OK only while UpdateOk allows it. SelectSenderForm adds a second drop-down
 * with the chosen sender's doctors, refills it whenever the sender changes and extends the OK rule
 * to the doctor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.BL.Transform;

namespace fenlaNex.Connect.fenlaNex.Transform.Processing
{
    /// <summary>Choice of one item from a list; OK only with an item chosen.</summary>
    public class SelectItemForm<T> : Form where T : class
    {
        /// <summary>
        /// DropDownList lets the user pick only from Items, never type a value.
        /// </summary>
        protected readonly ComboBox List = new ComboBox { Left = 12, Top = 32, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
        protected readonly Button Ok = new Button { Text = "OK", Width = 80, DialogResult = DialogResult.OK };

        public SelectItemForm(string title, string label, IEnumerable<T> items, T selected)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(384, 110);
            var cancel = new Button { Text = "Abbrechen", Width = 80, Left = 292, Top = 76, DialogResult = DialogResult.Cancel };
            Ok.Left = 206;
            Ok.Top = 76;
            List.Items.AddRange(items.Cast<object>().ToArray());
            // An initial item that is null or not among the items leaves nothing selected.
            List.SelectedItem = selected;
            List.SelectedIndexChanged += (_, e) => UpdateOk();
            Controls.AddRange(new Control[] { new Label { Text = label, Left = 12, Top = 10, AutoSize = true }, List, Ok, cancel });
            AcceptButton = Ok;
            CancelButton = cancel;
            // For SelectSenderForm the override runs here while withDoctor is still false;
            // FillDoctors recomputes OK at the end of that constructor.
            UpdateOk();
        }

        public T SelectedItem => List.SelectedItem as T;

        protected virtual void UpdateOk() => Ok.Enabled = List.SelectedItem != null;
    }

    /// <summary>
    /// Choice of the sender and, when it has several doctors and a doctor is asked for, one of them; a sender
    /// with one doctor gives that doctor.
    /// </summary>
    public class SelectSenderForm : SelectItemForm<Sender>
    {
        private readonly ComboBox doctors = new ComboBox { Left = 12, Top = 84, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Label doctorLabel = new Label { Text = "Arzt:", Left = 12, Top = 62, AutoSize = true };
        private readonly bool withDoctor;

        public SelectSenderForm(IEnumerable<Sender> senders, string senderId, string doctorId, bool withDoctor)
            : base("Einsender auswählen", "Einsender:", senders.ToList(), senders.FirstOrDefault(s => s.Id == senderId))
        {
            this.withDoctor = withDoctor;
            ClientSize = new Size(384, 162);
            Ok.Top = 128;
            foreach (Control button in Controls.OfType<Button>()) button.Top = 128;
            Controls.Add(doctorLabel);
            Controls.Add(doctors);
            // Runs after the base handler, so a sender change refills the doctors and reevaluates
            // OK; passing null drops the earlier doctor choice.
            List.SelectedIndexChanged += (_, e) => FillDoctors(null);
            FillDoctors(doctorId);
        }

        private void FillDoctors(string doctorId)
        {
            // A sender whose Doctors is null counts as having none.
            Doctor[] list = SelectedItem?.Doctors ?? new Doctor[0];
            doctors.Items.Clear();
            doctors.Items.AddRange(list.Cast<object>().ToArray());
            doctors.SelectedItem = list.FirstOrDefault(d => d.Id == doctorId);
            // Shown only when a doctor is asked for and there are at least two to choose from.
            doctorLabel.Visible = doctors.Visible = withDoctor && list.Length > 1;
            // Removing before adding keeps one subscription however often the list is refilled.
            doctors.SelectedIndexChanged -= DoctorChanged;
            doctors.SelectedIndexChanged += DoctorChanged;
            UpdateOk();
        }

        private void DoctorChanged(object sender, System.EventArgs e) => UpdateOk();

        public Sender SelectedSender => SelectedItem;

        /// <summary>
        /// Null without withDoctor; the chosen doctor when there are two or more; otherwise the
        /// sender's only doctor, or null.
        /// </summary>
        public Doctor SelectedDoctor => !withDoctor ? null : doctors.Items.Count > 1 ? doctors.SelectedItem as Doctor : SelectedItem?.Doctors.FirstOrDefault();

        /// <summary>
        /// Example: withDoctor true and a sender with three doctors, none picked, keeps OK
        /// disabled; with one doctor only the sender is needed.
        /// </summary>
        protected override void UpdateOk() => Ok.Enabled = SelectedItem != null && (doctors == null || !withDoctor || doctors.Items.Count < 2 || doctors.SelectedItem != null);
    }
}
