using System;
using System.Windows.Forms;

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
            Text = "Zwei-Faktor-Authentifizierung";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(324, 122);
            var ok = new Button { Text = "OK", Left = 154, Top = 88 };
            var cancel = new Button { Text = "Abbrechen", Left = 235, Top = 88, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                if (string.IsNullOrEmpty(TwoFactorCode))
                    MessageBox.Show(this, "Der Code für den zweiten Faktor darf nicht leer sein.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Code für den zweiten Faktor:", Left = 12, Top = 12, AutoSize = true },
                txt_twoFactorCode, chb_deviceIsTrusted, ok, cancel
            });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string TwoFactorCode
        {
            get => txt_twoFactorCode.Text;
            set => txt_twoFactorCode.Text = value;
        }

        public bool MarkDeviceAsTrusted
        {
            get => chb_deviceIsTrusted.Checked;
            set => chb_deviceIsTrusted.Checked = value;
        }
    }
}
