/*
 * A fixed dialog that collects a username and a password. Callers preset or read both through
 * Username and Password, which pass straight through to the two text boxes. The validation
 * delegate given to AddCheckedOkCancel ties OK to filled fields.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;

namespace fenlaNex.Connect.Core.Forms
{
    /// <summary>
    /// Asks for username and password. DialogResult.OK only with both fields filled.
    /// </summary>
    public class EnterUsernameAndPasswordForm : Form
    {
        private readonly TextBox tb_username = new TextBox { Left = 110, Top = 12, Width = 200 };
        /// <summary>
        /// UseSystemPasswordChar only masks the input on screen; Password still returns the plain
        /// text.
        /// </summary>
        private readonly TextBox tb_password = new TextBox { Left = 110, Top = 40, Width = 200, UseSystemPasswordChar = true };

        public EnterUsernameAndPasswordForm()
        {
            this.MakeFixedDialog("Anmeldung");
            ClientSize = new System.Drawing.Size(324, 106);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Benutzername:", Left = 12, Top = 15, AutoSize = true }, tb_username,
                new Label { Text = "Passwort:", Left = 12, Top = 43, AutoSize = true }, tb_password
            });
            // The delegate returns the message to show when the input is invalid and null when it
            // is valid. Username is checked with IsNullOrWhiteSpace but Password only with
            // IsNullOrEmpty, so a password made only of spaces passes.
            this.AddCheckedOkCancel(72, () => string.IsNullOrWhiteSpace(Username) || string.IsNullOrEmpty(Password)
                ? "Benutzername bzw. Passwort dürfen nicht leer sein." : null);
        }

        /// <summary>
        /// Holt bzw setzt den Benutzernamen.
        /// </summary>
        public string Username
        {
            get => tb_username.Text;
            set => tb_username.Text = value;
        }

        /// <summary>
        /// Holt bzw setzt das Passwort.
        /// </summary>
        public string Password
        {
            get => tb_password.Text;
            set => tb_password.Text = value;
        }
    }
}
