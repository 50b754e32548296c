/*
 * A fixed dialog that asks for the second-factor code and whether this device should be trusted.
 * TwoFactorCode and MarkDeviceAsTrusted read and set the text box and the checkbox directly.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;

namespace fenlaNex.Connect.Core.Forms
{
    /// <summary>
    /// Asks for the code of the second factor. DialogResult.OK only with a non-empty code.
    /// </summary>
    public class TwoFactorForm : Form
    {
        private readonly TextBox txt_twoFactorCode = new TextBox { Left = 12, Top = 32, Width = 300 };
        private readonly CheckBox chb_deviceIsTrusted = new CheckBox { Text = "Diesem Gerät vertrauen", Left = 12, Top = 60, Width = 300 };

        public TwoFactorForm()
        {
            this.MakeFixedDialog("Zwei-Faktor-Authentifizierung");
            ClientSize = new System.Drawing.Size(324, 122);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Code für den zweiten Faktor:", Left = 12, Top = 12, AutoSize = true },
                txt_twoFactorCode, chb_deviceIsTrusted
            });
            // The check uses IsNullOrEmpty, so a code made only of spaces is accepted. A null
            // result from the delegate means the input is valid.
            this.AddCheckedOkCancel(88, () => string.IsNullOrEmpty(TwoFactorCode) ? "Der Code für den zweiten Faktor darf nicht leer sein." : null);
        }

        public string TwoFactorCode
        {
            get => txt_twoFactorCode.Text;
            set => txt_twoFactorCode.Text = value;
        }

        /// <summary>
        /// This is only the checkbox state; the form itself does nothing with it.
        /// </summary>
        public bool MarkDeviceAsTrusted
        {
            get => chb_deviceIsTrusted.Checked;
            set => chb_deviceIsTrusted.Checked = value;
        }
    }
}
