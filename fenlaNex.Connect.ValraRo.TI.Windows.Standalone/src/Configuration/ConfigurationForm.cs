/*
 * Builds a fixed-size settings dialog with three tabs and exposes every setting as a property that
 * reads or writes the matching control directly. Each tab is a two-column table that static
 * helpers fill row by row, one label cell and one control cell per row. Test and selection buttons
 * do nothing themselves: they raise the public events with the form as sender, so a handler can
 * read the current, unsaved values through the properties. The chosen doctor ids are the one
 * setting not held in a control; ShowDoctorForm keeps them in a list property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Configuration
{
    /// <summary>
    /// The SoldaVia-TI settings on three tabs (lab server and documents, Konnektor, KIM), with the
    /// tests it offers raised as events: the plugin runs them with the values shown here.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// Assigned once in the constructor; the properties below are thin wrappers over these
        /// controls, so they are usable only after construction.
        /// </summary>
        private readonly TextBox txtServerAddress, txtUsername, txtPassword, txtWorkstation, txtUnsignedPath, txtSignedPath;
        private readonly CheckBox chbAutoRequest, chbRestrictRequest, chbDeleteMails, chbDeliveryNotification;
        private readonly NumericUpDown numRequestItems, numEventServicePort, numLdapPort, numSmtpPort, numPop3Port;
        private readonly TextBox txtMandantId, txtClientId, txtWorkplace, txtUserId, txtConnectorIp, txtCertFile, txtCertPassword, txtCardTerminalId;
        private readonly TextBox txtSenderUsername, txtSenderPassword, txtSmtpServer, txtReceiverUsername, txtReceiverPassword, txtPop3Server, txtDownloadPath, txtOutboxPath;

        /// <summary>
        /// Raised through the null-conditional operator, so clicking a button whose event has no
        /// subscriber does nothing.
        /// </summary>
        public event EventHandler OnTestServerSettings;
        public event EventHandler OnGetDoctors;
        public event EventHandler OnTestDirectoryService;
        public event EventHandler OnTestDirectoryServiceHttp;
        public event EventHandler OnTestCardTerminal;
        public event EventHandler OnCardTerminalSelected;
        public event EventHandler OnSendTestMail;

        public ConfigurationForm()
        {
            ClientSize = new Size(560, 560);
            this.MakeFixedDialog("SoldaVia-TI konfigurieren");

            var tabs = new TabControl { Dock = DockStyle.Fill };
            // Rows appear top to bottom in the order of these calls, so moving a call moves the
            // row on screen.
            var general = AddPage(tabs, "Allgemein");
            txtServerAddress = AddText(general, "Server-Adresse:");
            txtUsername = AddText(general, "Benutzername:");
            txtPassword = AddText(general, "Passwort:", true);
            txtWorkstation = AddText(general, "Arbeitsplatz:");
            // The sender passed on is the form, not the clicked button, together with the click's
            // EventArgs.
            AddButtons(general, ("Verbindung testen", (s, e) => OnTestServerSettings?.Invoke(this, e)));
            txtUnsignedPath = AddFolder(general, "Unsignierte Dokumente:");
            txtSignedPath = AddFolder(general, "Signierte Dokumente:");
            chbAutoRequest = AddCheck(general, "Unsignierte Dokumente beim Öffnen abrufen");
            chbRestrictRequest = AddCheck(general, "Nur Dokumente der ausgewählten Ärzte abrufen");
            AddButtons(general, ("Ärzte auswählen...", (s, e) => OnGetDoctors?.Invoke(this, e)));
            numRequestItems = AddNumber(general, "Dokumente je Abruf (0 = alle):");

            var connector = AddPage(tabs, "Konnektor");
            txtMandantId = AddText(connector, "Mandant-Id:");
            txtClientId = AddText(connector, "Client-Id:");
            txtWorkplace = AddText(connector, "Arbeitsplatz-Id:");
            txtUserId = AddText(connector, "User-Id:");
            txtConnectorIp = AddText(connector, "Konnektor-IP:");
            numEventServicePort = AddNumber(connector, "Port Ereignisdienst:");
            txtCertFile = AddFile(connector, "Zertifikat (.p12):");
            txtCertPassword = AddText(connector, "Zertifikatspasswort:", true);
            txtCardTerminalId = AddText(connector, "Kartenleser-Id:");
            // Both tuples go to one AddButtons call, so the two buttons share one row.
            AddButtons(connector, ("Auswählen...", (s, e) => OnCardTerminalSelected?.Invoke(this, e)),
                ("Kartenleser testen", (s, e) => OnTestCardTerminal?.Invoke(this, e)));
            AddButtons(connector, ("Dienstverzeichnis (https)", (s, e) => OnTestDirectoryService?.Invoke(this, e)),
                ("Dienstverzeichnis (http)", (s, e) => OnTestDirectoryServiceHttp?.Invoke(this, e)));

            var kim = AddPage(tabs, "KIM");
            txtPop3Server = AddText(kim, "Posteingang (POP3):");
            numPop3Port = AddNumber(kim, "Port:");
            txtReceiverUsername = AddText(kim, "Benutzername:");
            txtReceiverPassword = AddText(kim, "Passwort:", true);
            chbDeleteMails = AddCheck(kim, "Emails nach dem Abruf auf dem Server löschen");
            txtDownloadPath = AddFolder(kim, "Ablage Posteingang:");
            txtSmtpServer = AddText(kim, "Postausgang (SMTP):");
            numSmtpPort = AddNumber(kim, "Port:");
            txtSenderUsername = AddText(kim, "Benutzername:");
            txtSenderPassword = AddText(kim, "Passwort:", true);
            txtOutboxPath = AddFolder(kim, "Ablage Postausgang:");
            numLdapPort = AddNumber(kim, "Port Verzeichnisdienst:");
            chbDeliveryNotification = AddCheck(kim, "Zustellbestätigung anfordern");
            AddButtons(kim, ("Testmail an sich selbst", (s, e) => OnSendTestMail?.Invoke(this, e)));

            this.AddOkCancel(tabs);
        }

        public string ServerAddress { get => txtServerAddress.Text; set => txtServerAddress.Text = value; }
        public string Username { get => txtUsername.Text; set => txtUsername.Text = value; }
        public string Password { get => txtPassword.Text; set => txtPassword.Text = value; }
        public string Workstation { get => txtWorkstation.Text; set => txtWorkstation.Text = value; }
        public string PathOfUnsignedFiles { get => txtUnsignedPath.Text; set => txtUnsignedPath.Text = value; }
        public string PathOfSignedFiles { get => txtSignedPath.Text; set => txtSignedPath.Text = value; }
        public bool AutoRequestUnsignedDocuments { get => chbAutoRequest.Checked; set => chbAutoRequest.Checked = value; }
        public bool RestrictUnsignedDocumentsRequest { get => chbRestrictRequest.Checked; set => chbRestrictRequest.Checked = value; }
        /// <summary>
        /// Not tied to any control: it starts empty and ShowDoctorForm replaces the whole list on
        /// OK rather than changing it in place.
        /// </summary>
        public List<int> UnsignedDocumentSenderDoctorIds { get; set; } = new List<int>();
        /// <summary>
        /// NumericUpDown keeps a decimal, cast here to int; AddNumber allows 0 to 65535, and
        /// setting a value outside that range, e.g. 70000, makes the control throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int UnsignedDocumentRequestItems { get => (int)numRequestItems.Value; set => numRequestItems.Value = value; }
        public string MandantId { get => txtMandantId.Text; set => txtMandantId.Text = value; }
        public string ClientId { get => txtClientId.Text; set => txtClientId.Text = value; }
        public string Workplace { get => txtWorkplace.Text; set => txtWorkplace.Text = value; }
        public string UserId { get => txtUserId.Text; set => txtUserId.Text = value; }
        public string ConnectorHostIp { get => txtConnectorIp.Text.Trim(); set => txtConnectorIp.Text = value; }
        public int EventServicePort { get => (int)numEventServicePort.Value; set => numEventServicePort.Value = value; }
        public string CertificateFilePath { get => txtCertFile.Text; set => txtCertFile.Text = value; }
        public string CertificatePassword { get => txtCertPassword.Text; set => txtCertPassword.Text = value; }
        public string CardTerminalId { get => txtCardTerminalId.Text.Trim(); set => txtCardTerminalId.Text = value; }
        public int LdapServerPort { get => (int)numLdapPort.Value; set => numLdapPort.Value = value; }
        public string MailSenderUsername { get => txtSenderUsername.Text.Trim(); set => txtSenderUsername.Text = value; }
        public string MailSenderPassword { get => txtSenderPassword.Text; set => txtSenderPassword.Text = value; }
        public string SmtpServer { get => txtSmtpServer.Text.Trim(); set => txtSmtpServer.Text = value; }
        public int SmtpServerPort { get => (int)numSmtpPort.Value; set => numSmtpPort.Value = value; }
        public string MailReceiverUsername { get => txtReceiverUsername.Text.Trim(); set => txtReceiverUsername.Text = value; }
        public string MailReceiverPassword { get => txtReceiverPassword.Text; set => txtReceiverPassword.Text = value; }
        public string Pop3Server { get => txtPop3Server.Text.Trim(); set => txtPop3Server.Text = value; }
        public int Pop3ServerPort { get => (int)numPop3Port.Value; set => numPop3Port.Value = value; }
        public bool DeleteMailsAfterReceipt { get => chbDeleteMails.Checked; set => chbDeleteMails.Checked = value; }
        public string EmailDownloadPath { get => txtDownloadPath.Text; set => txtDownloadPath.Text = value; }
        public string EmailOutboxPath { get => txtOutboxPath.Text; set => txtOutboxPath.Text = value; }
        public bool RequestDeliveryNotification { get => chbDeliveryNotification.Checked; set => chbDeliveryNotification.Checked = value; }

        /// <summary>
        /// Lets the user tick the doctors whose unsigned documents are fetched; OK takes the ticks
        /// over into UnsignedDocumentSenderDoctorIds.
        /// </summary>
        public void ShowDoctorForm(List<DoctorInfo> doctors, List<int> selectedDoctorIds)
        {
            // The using block disposes the dialog and its child controls once ShowDialog returns.
            using (var form = new Form { Text = "Ärzte auswählen", ClientSize = new Size(380, 300), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (var doctor in doctors)
                {
                    // Each item is the DoctorInfo object itself, shown through its ToString; an id
                    // in selectedDoctorIds that matches no doctor is ignored here and is missing
                    // from the list saved on OK.
                    list.Items.Add(doctor, selectedDoctorIds.Contains(doctor.Id));
                }

                // Setting DialogResult on the button closes the modal dialog with OK; closing it
                // any other way leaves UnsignedDocumentSenderDoctorIds unchanged.
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                // The list is added first so the button docked to the bottom is laid out before
                // the fill, and the list takes only the space left above it.
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Ids follow the order of the checked items, which is the order of the doctors
                    // passed in; nothing checked gives an empty list.
                    UnsignedDocumentSenderDoctorIds = list.CheckedItems.Cast<DoctorInfo>().Select(d => d.Id).ToList();
                }
            }
        }

        /// <summary>
        /// A fixed 190-pixel label column and a control column taking the remaining width;
        /// AutoScroll lets a long tab scroll. The panel, not the page, is returned because rows are
        /// added to it.
        /// </summary>
        private static TableLayoutPanel AddPage(TabControl tabs, string title)
        {
            var page = new TabPage(title);
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            page.Controls.Add(panel);
            tabs.TabPages.Add(page);
            return panel;
        }

        /// <summary>
        /// With two columns and no fixed row count, the panel places controls left to right and
        /// wraps, so adding exactly one label and one control per call keeps every label in the
        /// first column. The top margin of 7 lowers the label text toward the level of the control
        /// beside it.
        /// </summary>
        private static T Row<T>(TableLayoutPanel panel, string label, T control) where T : Control
        {
            panel.Controls.Add(new Label { Text = label, AutoSize = true, Margin = new Padding(3, 7, 3, 3) });
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
            return control;
        }

        private static TextBox AddText(TableLayoutPanel panel, string label, bool password = false) =>
            Row(panel, label, new TextBox { UseSystemPasswordChar = password });

        /// <summary>
        /// Minimum stays at its default of 0 and DecimalPlaces at 0, so the value is a whole number
        /// from 0 to 65535.
        /// </summary>
        private static NumericUpDown AddNumber(TableLayoutPanel panel, string label) =>
            Row(panel, label, new NumericUpDown { Maximum = 65535 });

        /// <summary>
        /// An empty label still fills the first cell to keep the pairing; the check box carries the
        /// visible text itself.
        /// </summary>
        private static CheckBox AddCheck(TableLayoutPanel panel, string label) =>
            Row(panel, "", new CheckBox { Text = label, AutoSize = true });

        /// <summary>
        /// The click handler captures this text box, opens the folder dialog at its current text
        /// and writes back only when the user confirms with OK.
        /// </summary>
        private static TextBox AddFolder(TableLayoutPanel panel, string label)
        {
            var text = AddText(panel, label);
            AddButtons(panel, ("Ordner wählen...", (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = text.Text })
                {
                    if (dialog.ShowDialog() == DialogResult.OK) text.Text = dialog.SelectedPath;
                }
            }));
            return text;
        }

        /// <summary>
        /// Like AddFolder, the handler writes the chosen path back only on OK; the dialog does not
        /// start from the text box's current value.
        /// </summary>
        private static TextBox AddFile(TableLayoutPanel panel, string label)
        {
            var text = AddText(panel, label);
            AddButtons(panel, ("Datei wählen...", (s, e) =>
            {
                // The .p12 filter is listed first, so it is the one selected when the dialog
                // opens.
                using (var dialog = new OpenFileDialog { Filter = "Zertifikate (*.p12)|*.p12|Alle Dateien (*.*)|*.*" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK) text.Text = dialog.FileName;
                }
            }));
            return text;
        }

        /// <summary>
        /// All buttons of one call go into a single flow panel in the control cell, beside an empty
        /// label, so they share a row; a call with no tuples still adds an empty row.
        /// </summary>
        private static void AddButtons(TableLayoutPanel panel, params (string Text, EventHandler Click)[] buttons)
        {
            var flow = Row(panel, "", new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty });
            foreach (var (text, click) in buttons)
            {
                var button = new Button { Text = text, AutoSize = true };
                button.Click += click;
                flow.Controls.Add(button);
            }
        }
    }
}
