/*
 * Dialog that asks for a licence id: the OK button stays disabled until the trimmed text parses as
 * a GUID, and LicenseId parses that same trimmed text.
 */
using System;
using System.Windows.Forms;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// Asks for the id of the licence to request from the licence server.
    /// </summary>
    public class LicenseIdForm : DialogForm
    {
        private readonly TextBox licenseId = new TextBox();

        public LicenseIdForm()
            : base("Lizenz eingeben", "Es ist keine gültige Lizenz vorhanden. Bitte geben Sie Ihre Lizenz-Id ein (z. B. 01234567-89ab-cdef-0123-456789abcdef):", "Lizenz anfordern")
        {
            Panel panel = new Panel { Padding = new Padding(6) };
            licenseId.Dock = DockStyle.Top;
            panel.Controls.Add(licenseId);
            AddContent(panel);
            ActiveControl = licenseId;
            OkButton.Enabled = false;
            licenseId.TextChanged += (sender, e) => OkButton.Enabled = Guid.TryParse(licenseId.Text.Trim(), out _);
        }

        /// <summary>
        /// Guid.Parse throws on text that doesn't parse, so read this only after the dialog
        /// returned OK.
        /// </summary>
        public Guid LicenseId => Guid.Parse(licenseId.Text.Trim());
    }
}
