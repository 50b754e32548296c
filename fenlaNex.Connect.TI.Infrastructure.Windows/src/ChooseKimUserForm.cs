/*
 * Modal dialog that looks up KIM accounts in an LDAP directory by first and last name and returns
 * the row the user picks. Each click on Suchen opens, binds and disposes its own LdapClient using
 * the server, port and SSL flag from the constructor. It then fills the list with one row per
 * account and keeps that row's AccountInfo in the Tag. ChooseSelected reads the Tag back into
 * SelectedAccount and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Services.Ldap;
using log4net;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    /// <summary>
    /// Searches the directory (VZD) for KIM addresses by first and last name and lets the user
    /// pick one (Windows counterpart of SearchKimAddressWindowController in
    /// fenlaNex.Connect.TI.Infrastructure.Mac.Forms). An empty name field matches everything.
    /// </summary>
    public class ChooseKimUserForm : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ChooseKimUserForm));

        /// <summary>
        /// These settings are kept only to open a new connection on each search; no connection
        /// lasts beyond one search.
        /// </summary>
        private readonly string server;
        private readonly int port;
        private readonly bool useSsl;

        private readonly TextBox txtFirstName = new TextBox { Left = 80, Top = 12, Width = 150 };
        private readonly TextBox txtLastName = new TextBox { Left = 80, Top = 40, Width = 150 };
        private readonly Button btnSearch = new Button { Text = "Suchen", Left = 240, Top = 38, Width = 80 };
        /// <summary>
        /// MultiSelect is off, so SelectedItems holds at most one row and ChooseSelected can take
        /// index 0.
        /// </summary>
        private readonly ListView accountList = new ListView { Left = 12, Top = 72, Width = 476, Height = 220, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public ChooseKimUserForm(string server, int port, bool useSsl)
        {
            this.server = server;
            this.port = port;
            this.useSsl = useSsl;

            Text = "KIM-Adresse suchen";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(500, 340);

            // The OK button has no DialogResult of its own. It closes the dialog only through
            // ChooseSelected, which does nothing when no row is selected.
            var ok = new Button { Text = "OK", Left = 332, Top = 304, Width = 75 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 413, Top = 304, Width = 75 };
            accountList.Columns.Add("Vorname", 120);
            accountList.Columns.Add("Nachname", 120);
            accountList.Columns.Add("KIM-Adresse", 230);

            btnSearch.Click += (s, e) => SearchKimUser();
            ok.Click += (s, e) => ChooseSelected();
            accountList.DoubleClick += (s, e) => ChooseSelected();

            Controls.AddRange(new Control[]
            {
                new Label { Text = "Vorname:", Left = 12, Top = 15, AutoSize = true }, txtFirstName,
                new Label { Text = "Nachname:", Left = 12, Top = 43, AutoSize = true }, txtLastName,
                btnSearch, accountList, ok, cancel
            });
            // Enter in a name field runs the search instead of closing the dialog.
            AcceptButton = btnSearch;
            CancelButton = cancel;
        }

        /// <summary>
        /// Set by OK or a double-click on a row; null if the dialog is closed any other way.
        /// </summary>
        public AccountInfo SelectedAccount { get; private set; }

        private void SearchKimUser()
        {
            btnSearch.Enabled = false;
            // The list is cleared before the query, so a failed search leaves it empty rather than
            // showing earlier results.
            accountList.Items.Clear();
            try
            {
                List<AccountInfo> accounts;
                // Only the part before the first colon is used as the host, so "directory:636"
                // gives "directory". The port always comes from the separate argument.
                using (var ldap = new LdapClient(server.Split(':')[0], port, useSsl))
                {
                    ldap.Bind();
                    // The wildcard * replaces only a null or empty field; a field holding spaces
                    // is sent as typed.
                    var firstName = string.IsNullOrEmpty(txtFirstName.Text) ? "*" : txtFirstName.Text;
                    var lastName = string.IsNullOrEmpty(txtLastName.Text) ? "*" : txtLastName.Text;
                    accounts = ldap.FindAccountListByName(firstName, lastName);
                }

                // The rows are filled after the client has been disposed, from the list it
                // returned.
                foreach (var account in accounts)
                {
                    accountList.Items.Add(new ListViewItem(new[] { account.Firstname, account.Lastname, account.MailAddress }) { Tag = account });
                }
            }
            catch (Exception ex)
            {
                Log.Error("Fehler bei der Abfrage des Adressbuchs.", ex);
                MessageBox.Show(this, "Fehler bei der Abfrage des Adressbuchs." + Environment.NewLine + Environment.NewLine + ex.Message,
                    "Adressbuch", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs after success and after failure, so the search button never stays
                // disabled.
                btnSearch.Enabled = true;
            }
        }

        private void ChooseSelected()
        {
            if (accountList.SelectedItems.Count == 0)
            {
                return;
            }

            // Each row's Tag was set to its AccountInfo when the row was added, so this cast holds
            // for every row.
            SelectedAccount = (AccountInfo)accountList.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
