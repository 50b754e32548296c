/*
 * Two-list picker dialog. The diagnoses passed to the constructor start in the available list, and
 * the user moves them to the assigned list by double-click, the <> button or the Alle buttons.
 * SelectedDiagnoses reads the assigned list once the dialog ends. OK requires at least one
 * assigned diagnosis. The Ignore button ("Ohne Diagnose") instead empties the assigned list and
 * turns its result into OK, so the caller gets an OK result with no diagnoses.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace fenlaNex.Connect.LDT.Windows.Import.Diagnoses
{
    public partial class CustomizeDiagnosesForm : Form
    {
        public List<string> SelectedDiagnoses { get { return assignedDiagnoses.Items.Cast<string>().ToList(); } }

        public CustomizeDiagnosesForm(List<string> data)
        {
            InitializeComponent();

            // A null list throws only after InitializeComponent has created the controls.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            availableDiagnoses.Items.AddRange(data.ToArray());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This path ends with OK without passing through ok_Click, so the at-least-one check
            // there does not apply.
            if (DialogResult == DialogResult.Ignore)
            {
                //Clear assigned diagnoses to ensure that there are no diagnoses in the result!
                this.assignedDiagnoses.Items.Clear();

                //Set result to "OK", since we want no diagnoses.
                DialogResult = DialogResult.OK;
            }
            base.OnFormClosed(e);
        }

        #region Event Handling

        /// <summary>
        /// Remove deletes the first equal item in the source, so with duplicate strings the list
        /// keeps the same contents whichever copy was clicked.
        /// </summary>
        void MoveItem(ListBox.ObjectCollection source, ListBox.ObjectCollection destination, object item)
        {
            destination.Add(item);
            source.Remove(item);
        }

        private void assignedDiagnoses_DoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 when the double-click hits empty space below the last
            // item.
            int index = assignedDiagnoses.IndexFromPoint(e.Location);
            if (index != -1)
            {
                MoveItem(assignedDiagnoses.Items, availableDiagnoses.Items, assignedDiagnoses.Items[index]);
            }
        }

        private void availableDiagnoses_DoubleClick(object sender, MouseEventArgs e)
        {
            int index = availableDiagnoses.IndexFromPoint(e.Location);
            if (index != -1)
            {
                MoveItem(availableDiagnoses.Items, assignedDiagnoses.Items, availableDiagnoses.Items[index]);
            }
        }

        private void allAvailableDiagnoses_Click(object sender, EventArgs e)
        {
            assignedDiagnoses.Items.AddRange(availableDiagnoses.Items);
            availableDiagnoses.Items.Clear();
        }

        private void allAssignedDiagnoses_Click(object sender, EventArgs e)
        {
            availableDiagnoses.Items.AddRange(assignedDiagnoses.Items);
            assignedDiagnoses.Items.Clear();
        }

        /// <summary>
        /// Both checks run, so with an item selected in each list a single click moves items in
        /// both directions.
        /// </summary>
        private void assign_Click(object sender, EventArgs e)
        {
            if (availableDiagnoses.SelectedItem != null)
            {
                MoveItem(availableDiagnoses.Items, assignedDiagnoses.Items, availableDiagnoses.SelectedItem);
            }

            if (assignedDiagnoses.SelectedItem != null)
            {
                MoveItem(assignedDiagnoses.Items, availableDiagnoses.Items, assignedDiagnoses.SelectedItem);
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (assignedDiagnoses.Items.Count == 0)
            {
                MessageBox.Show("Bitte wählen Sie mindestens eine Diagnose aus!", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The OK button's DialogResult would close the form; resetting it to None keeps
                // the form open after the message.
                DialogResult = DialogResult.None;
            }
        }

        private void CustomizeDiagnosesForm_Shown(object sender, EventArgs e)
        {
            // Activate and BringToFront give the dialog focus when it first appears.
            this.Activate();
            this.BringToFront();
        }

        #endregion
    }
}
