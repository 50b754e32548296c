using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.GDT.Windows.Import.Diagnosen
{
    /// <summary>
    /// Lets the user tick the diagnoses of an imported order that are taken over; none ticked
    /// means the order goes on without diagnoses.
    /// </summary>
    public class CustomizeDiagnosesForm : Form
    {
        private readonly CheckedListBox diagnosesList = new CheckedListBox { CheckOnClick = true };

        /// <summary>
        /// The ticked diagnoses in list order.
        /// </summary>
        public List<string> SelectedDiagnoses => diagnosesList.CheckedItems.Cast<string>().ToList();

        /// <summary>
        /// The items are copied, so the caller's list is not changed here.
        /// </summary>
        public CustomizeDiagnosesForm(List<string> diagnoses)
        {
            diagnosesList.Items.AddRange(diagnoses.ToArray());
            FormLayout.InitDialog(this, "Diagnosen auswählen", 420, 320, diagnosesList);
            // Brings the dialog to the front when it opens over another application.
            Shown += (_, __) => Activate();
        }
    }
}
