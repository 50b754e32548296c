using System.Windows.Forms;
using fenlaNex.Connect.GDT.BL.Export.Overview;

namespace fenlaNex.Connect.GDT.Windows.Export.Overview
{
    /// <summary>
    /// Lists the orders in the export folder that the practice software has not picked up yet, one
    /// row per order of each patient.
    /// </summary>
    public class OrdersOverview : Form
    {
        private readonly ListView orders = new ListView { View = View.Details, FullRowSelect = true };

        public OrdersOverview()
        {
            orders.Columns.Add("Patient", 200);
            orders.Columns.Add("Auftrag", 120);
            orders.Columns.Add("Anforderungen", 260);
            FormLayout.InitDialog(this, "Nicht importierte Aufträge", 600, 360, orders);
        }

        public void SetData(PatientOrderInformation[] data)
        {
            orders.Items.Clear();
            foreach (var patient in data)
            {
                // The birth date follows in short date format, e.g. "Muster, Max (01.02.1980)".
                var name = patient.Lastname + ", " + patient.Firstname + (patient.DateOfBirth != null ? $" ({patient.DateOfBirth:d})" : "");
                foreach (var entry in patient)
                {
                    orders.Items.Add(new ListViewItem(new[] { name, entry.OrderNumber, string.Join(", ", entry.Requests) }));
                }
            }
        }
    }
}
