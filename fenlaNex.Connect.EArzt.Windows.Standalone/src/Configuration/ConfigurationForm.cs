/*
 * Shows a modal settings dialog for signing folders, connector login, certificate, card terminal
 * and mail (POP3/SMTP) accounts, and checks the entries before the dialog may close with OK. Each
 * public property reads or writes its control directly, so the controls themselves hold all state,
 * and a caller fills the properties before showing the form and reads them back afterwards. Port
 * properties parse their text and fall back to 0. CheckSettings runs a fixed chain of checks and
 * stops at the first failure with an error box. The OK handler and the card-terminal button both
 * go through it, and the card-terminal button then raises CardTerminalSelected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using log4net;
using log4net.Appender;

namespace fenlaNex.Connect.EArzt.Windows.Standalone.Configuration
{
    /// <summary>
    /// Form to configure the application.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly ILog Log = log4net.LogManager.GetLogger(typeof(ConfigurationForm));

        /// <summary>
        /// Gets or sets the path to the unsigned pdf documents.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string PathOfUnsignedFiles
        {
            get
            {
                // Returns the text exactly as shown in the box. OnUnsignedPathTextChanged has
                // usually trimmed it already, but whitespace-only text is left as it is.
                return UnsignedPathText.Text;
            }

            set
            {
                UnsignedPathText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the signed pdf documents.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string PathOfSignedFiles
        {
            get
            {
                // Same trimming behaviour as the unsigned path, through OnSignedPathTextChanged.
                return SignedPathText.Text;
            }

            set
            {
                SignedPathText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Mandant-Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public string MandantId
        {
            get
            {
                return txtMandantId.Text;
            }

            set
            {
                txtMandantId.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Client-Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public string ClientId
        {
            get
            {
                return txtClientId.Text;
            }

            set
            {
                txtClientId.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Workplace.
        /// </summary>
        /// <value>
        /// The Workplace.
        /// </value>
        public string Workplace
        {
            get
            {
                return txtWorkplace.Text;
            }

            set
            {
                txtWorkplace.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the User-Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public string UserId
        {
            get
            {
                return txtUserId.Text;
            }

            set
            {
                txtUserId.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Konnektor host ip.
        /// </summary>
        /// <value>
        /// The ip.
        /// </value>
        public string ConnectorHostIp
        {
            get
            {
                return txtConnectorIp.Text;
            }

            set
            {
                txtConnectorIp.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the card terminal id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public string CardTerminalId
        {
            get
            {
                return txtCardTerminalId.Text;
            }

            set
            {
                txtCardTerminalId.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the event service port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int EventServicePort
        {
            get
            {
                // int.TryParse with default styles accepts surrounding whitespace and a sign, so "
                // 8080 " gives 8080 and "-5" gives -5. Empty or non-numeric text such as "abc"
                // gives 0, which CheckSettings rejects for this port.
                int port;
                if (int.TryParse(txtEventServicePort.Text, out port))
                {
                    return port;
                }

                return 0;
            }

            set
            {
                // A value of 0 is written as the text "0", not as an empty box.
                txtEventServicePort.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the Konnektor certificate path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string CertificateFilePath
        {
            get
            {
                // The box is read-only in the UI, so it changes only through this setter or
                // OnCertificatePathSearchClick.
                return txtCertFile.Text;
            }

            set
            {
                txtCertFile.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Konnektor certificate file passwort.
        /// </summary>
        /// <value>
        /// The passwort.
        /// </value>
        public string CertificatePassword
        {
            get
            {
                // The box masks its input with the system password character, but this returns the
                // clear text.
                return txtCertPassword.Text;
            }

            set
            {
                txtCertPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the LDAP-Server port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int LdapServerPort
        {
            get
            {
                int port;
                // Unparsable or empty text gives 0. CheckSettings does not check this port, so 0
                // can reach the caller.
                if (int.TryParse(txtLdapPort.Text, out port))
                {
                    return port;
                }

                return 0;
            }

            set
            {
                txtLdapPort.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the Mail surname and name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string MailSenderUsername
        {
            get
            {
                return ctrlMailSenderUsername.Text;
            }

            set
            {
                ctrlMailSenderUsername.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the Mail password.
        /// </summary>
        /// <value>
        /// The passwort.
        /// </value>
        public string MailSenderPassword
        {
            get
            {
                return ctrlMailSenderPassword.Text;
            }

            set
            {
                ctrlMailSenderPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the SMTP-Server.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string SmtpServer
        {
            get
            {
                return ctrlSmtpServer.Text;
            }

            set
            {
                ctrlSmtpServer.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the SMTP-Server port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int SmtpServerPort
        {
            get
            {
                int port;
                // Falls back to 0 when the text does not parse. CheckSettings only requires that
                // the text parses, so a value of 0 or a negative value can pass validation.
                if (int.TryParse(ctrlSmtpPort.Text, out port))
                {
                    return port;
                }

                return 0;
            }

            set
            {
                ctrlSmtpPort.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the Mail surname and name for incoming messages.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string MailReceiverUsername
        {
            get
            {
                return ctrlMailReceiverUsername.Text;
            }

            set
            {
                ctrlMailReceiverUsername.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the mail password for incoming messages.
        /// </summary>
        /// <value>
        /// The passwort.
        /// </value>
        public string MailReceiverPassword
        {
            get
            {
                return ctrlMailReceiverPassword.Text;
            }

            set
            {
                ctrlMailReceiverPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the POP3-Server.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Pop3Server
        {
            get
            {
                return ctrlPop3Server.Text;
            }

            set
            {
                ctrlPop3Server.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the POP3-Server port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public int Pop3ServerPort
        {
            get
            {
                int port;
                // Uses the same fallback as the SMTP port: 0 on parse failure, and any parsable
                // integer is returned unchanged.
                if (int.TryParse(ctrlPop3Port.Text, out port))
                {
                    return port;
                }

                return 0;
            }

            set
            {
                ctrlPop3Port.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Emails should be deleted after their download.
        /// </summary>
        /// <value>
        /// <c>true</c> if delete Emails; otherwise, <c>false</c>.
        /// </value>
        public bool DeleteMailsAfterReceipt
        {
            get
            {
                // Reads the checkbox state directly. No validation applies to it.
                return this.chbDeleteMails.Checked;
            }

            set
            {
                this.chbDeleteMails.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to the received Emails.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string EmailDownloadPath
        {
            get
            {
                return txtEmailPath.Text;
            }

            set
            {
                txtEmailPath.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the path for sent Emails.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string EmailOutboxPath
        {
            get
            {
                return txtEmailOutboxPath.Text;
            }

            set
            {
                txtEmailOutboxPath.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to request delivery notifications for Emails.
        /// </summary>
        /// <value>
        /// <c>true</c>, if delivery notifications should be requested for Emails; otherwise, <c>false</c>.
        /// </value>
        public bool RequestDeliveryNotification
        {
            get
            {
                return this.chbDeliveryNotification.Checked;
            }

            set
            {
                this.chbDeliveryNotification.Checked = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationForm"/> class.
        /// </summary>
        public ConfigurationForm()
        {
            // Must run first, because it creates noticeControlCert and every other control that
            // the following lines and all properties use.
            InitializeComponent();

            // Returns the file of the first rolling file appender, or an empty string when log4net
            // has none configured.
            var logPath = GetLogPath();
            // Puts "Zertifikate" next to the log file's folder. For a log file C:\app\logs\app.log
            // this gives C:\app\logs\Zertifikate. Without a log file, Path.Combine with an empty
            // first part yields just "Zertifikate".
            var certDir = Path.Combine(string.IsNullOrEmpty(logPath) ? string.Empty : Path.GetDirectoryName(logPath), "Zertifikate");
            // The hint shows the folder computed above as the example location for the certificate
            // file.
            this.noticeControlCert.TooltipText = "Konfigurieren sie die Zertifikatsdatei z.B. in einem Ausgabeverzeichnis von fenlaNex #connect." + Environment.NewLine + Environment.NewLine + "Bsp.: " + certDir;
        }

        /// <summary>
        /// Checks the settings.
        /// </summary>
        /// <param name="checkTerminalId">if set to <c>true</c> [check terminal id].</param>
        /// <returns>True if everything is ok.</returns>
        public bool CheckSettings(bool checkTerminalId = true)
        {
            // The checks run in a fixed order and the method returns at the first failure, so the
            // user sees one message at a time. Fields further down stay unchecked until the
            // earlier ones pass.
            if (string.IsNullOrEmpty(this.PathOfUnsignedFiles) || !Directory.Exists(this.PathOfUnsignedFiles))
            {
                MessageBox.Show("Es ist kein Pfad für unsignierte PDFs konfiguriert oder der Pfad existiert nicht.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(this.PathOfSignedFiles) || !Directory.Exists(this.PathOfSignedFiles))
            {
                MessageBox.Show("Es ist kein Pfad für signierte PDFs konfiguriert oder der Pfad existiert nicht.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!Regex.Match(this.txtConnectorIp.Text, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}").Success)
            {
                MessageBox.Show("Sie haben keine oder eine ungültige Ip-Adresse für den Konnektor eingegeben.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(txtMandantId.Text))
            {
                MessageBox.Show("Es wurde keine Mandant-Id konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(txtClientId.Text))
            {
                MessageBox.Show("Es wurde keine Client-Id konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(txtWorkplace.Text))
            {
                MessageBox.Show("Es wurde kein Arbeitsplatz für die Konnektor-Anmeldung konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(txtUserId.Text))
            {
                MessageBox.Show("Es wurde keine UserId für die Konnektor-Anmeldung konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // One port variable is reused by all three port checks. Only the parse result matters,
            // except for the event service port, which must also be positive.
            IPAddress tmpIpAddress;
            int port;
            // A second, stricter check on the same box. Text that passed the pattern but does not
            // parse as an address fails here with a different message.
            if (string.IsNullOrEmpty(txtConnectorIp.Text) || !IPAddress.TryParse(txtConnectorIp.Text, out tmpIpAddress))
            {
                MessageBox.Show("Es wurde keine gültige Host-IP konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Zero and negative values are rejected here. "0" parses but fails the port <= 0 test.
            if (string.IsNullOrEmpty(txtEventServicePort.Text) || !int.TryParse(txtEventServicePort.Text, out port) || port <= 0)
            {
                MessageBox.Show("Es wurde kein gültiger Port für den Ereignisdienst konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // File.Exists also returns false for a path that names a folder.
            if (string.IsNullOrEmpty(txtCertFile.Text) || !File.Exists(txtCertFile.Text))
            {
                MessageBox.Show("Es wurde kein Zertifikat konfiguriert oder die Datei existiert nicht.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(txtCertPassword.Text))
            {
                MessageBox.Show("Es wurde kein Passwort für das Zertifikat konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Skipped when checkTerminalId is false. OnChooceCardTerminalClick passes false so the
            // terminal can be picked before an Id exists.
            if (checkTerminalId && string.IsNullOrEmpty(txtCardTerminalId.Text))
            {
                MessageBox.Show("Es wurde keine Id für den Kartenleser konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The user name is accepted only if it contains a '#'. For example, a plain "name"
            // without '#' fails.
            if (string.IsNullOrEmpty(this.ctrlMailReceiverUsername.Text) || !this.ctrlMailReceiverUsername.Text.Contains("#"))
            {
                MessageBox.Show("Es wurde kein Benutzername für den Posteingang konfiguriert oder er ist ungültig.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(this.ctrlMailReceiverPassword.Text))
            {
                MessageBox.Show("Es wurde kein Passwort für den Posteingang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(this.ctrlPop3Server.Text))
            {
                MessageBox.Show("Es wurde kein Server für den Posteingang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // This check only requires the text to parse, so "0" or "-1" pass, unlike the event
            // service port.
            if (string.IsNullOrEmpty(this.ctrlPop3Port.Text) || !int.TryParse(this.ctrlPop3Port.Text, out port))
            {
                MessageBox.Show("Es wurde kein gültiger Port für den Posteingang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The outgoing account applies the same '#' rule as the incoming one.
            if (string.IsNullOrEmpty(this.ctrlMailSenderUsername.Text) || !this.ctrlMailSenderUsername.Text.Contains("#"))
            {
                MessageBox.Show("Es wurde kein Benutzername für den Postausgang konfiguriert oder er ist ungültig.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(this.ctrlMailSenderPassword.Text))
            {
                MessageBox.Show("Es wurde kein Passwort für den Postausgang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(this.ctrlSmtpServer.Text))
            {
                MessageBox.Show("Es wurde kein Server für den Postausgang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (string.IsNullOrEmpty(this.ctrlSmtpPort.Text) || !int.TryParse(this.ctrlSmtpPort.Text, out port))
            {
                MessageBox.Show("Es wurde kein gültiger Port für den Postausgang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Directory.Exists is false for empty text, so an empty inbox folder fails here
            // without a separate emptiness test.
            if (!Directory.Exists(this.txtEmailPath.Text))
            {
                MessageBox.Show("Es wurde kein gültiges Verzeichnis für den Posteingang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!Directory.Exists(this.txtEmailOutboxPath.Text))
            {
                MessageBox.Show("Es wurde kein gültiges Verzeichnis für den Postausgang konfiguriert.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only when every check above passed. The LDAP port and the two checkboxes are
            // never checked.
            return true;
        }

        /// <summary>
        /// Gets the fully qualified path to a logfile if it has one.
        /// </summary>
        /// <returns>Path to logfile or an empty string.</returns>
        private static string GetLogPath()
        {
            // Searches the default log4net repository and takes the first appender that is a
            // RollingFileAppender.
            IAppender appender = LogManager.GetRepository().GetAppenders().FirstOrDefault(a => a is RollingFileAppender);
            if (appender != null)
            {
                // RollingFileAppender derives from FileAppender, whose File property holds the log
                // file path.
                return ((appender as RollingFileAppender) as FileAppender).File;
            }

            return string.Empty;
        }

        /// <summary>
        /// Searchs for the pdf path (onclick).
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUnsignedPathSearchClick(object sender, EventArgs e)
        {
            // The dialog opens on the folder currently typed in. The using block disposes it after
            // it closes.
            using (var dialog = new FolderBrowserDialog { SelectedPath = UnsignedPathText.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result writes back, so Cancel leaves the text unchanged. The
                    // write raises OnUnsignedPathTextChanged.
                    UnsignedPathText.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The pdf path changed (event).
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUnsignedPathTextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text is left untouched, so CheckSettings later rejects it through
            // Directory.Exists.
            if (!string.IsNullOrWhiteSpace(UnsignedPathText.Text))
            {
                // Writing through the property sets the same box again. For example, " C:\pdf "
                // becomes "C:\pdf", and the change re-enters this handler with the trimmed text.
                PathOfUnsignedFiles = UnsignedPathText.Text.Trim();
            }
        }

        /// <summary>
        /// Opens a folder picker for the signed-file path, preselected with the current text and
        /// written back only on OK. Behaves like OnUnsignedPathSearchClick.
        /// </summary>
        private void OnSignedPathSearchClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SignedPathText.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SignedPathText.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Trims the signed-file path in place whenever it changes and holds non-whitespace text.
        /// Behaves like OnUnsignedPathTextChanged.
        /// </summary>
        private void OnSignedPathTextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(SignedPathText.Text))
            {
                PathOfSignedFiles = SignedPathText.Text.Trim();
            }
        }

        /// <summary>
        /// Opens a file picker limited to .p12 files and stores the chosen full path in the
        /// read-only certificate box.
        /// </summary>
        private void OnCertificatePathSearchClick(object sender, EventArgs e)
        {
            using (var openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.InitialDirectory = this.CertificateFilePath;
                openFileDialog1.Title = "Zertifikat auswählen";
                // Only files ending in .p12 are listed. FilterIndex 1 selects this single filter.
                openFileDialog1.Filter = "p12 files (*.p12)|*.p12";
                openFileDialog1.FilterIndex = 1;
                // After the dialog closes, the process's current directory is restored to what it
                // was before.
                openFileDialog1.RestoreDirectory = true;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // This is the only UI path that fills the certificate box, because the box is
                    // read-only.
                    this.CertificateFilePath = openFileDialog1.FileName;
                }
            }
        }

        /// <summary>
        /// The OK Button was pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // OkButton has DialogResult.OK, so a click would close the modal form. Returning here
            // keeps that result when the settings are valid.
            if (this.CheckSettings())
            {
                return;
            }

            // Resetting the result to None cancels the close, so the dialog stays open after the
            // error box.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Occurs when [card terminal selected].
        /// </summary>
        public event EventHandler CardTerminalSelected;

        /// <summary>
        /// Event invoker for CardTerminalSelected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnChooceCardTerminalClick(object sender, EventArgs e)
        {
            // Validates everything except the card-terminal Id, since the handler of the event is
            // expected to supply it.
            if (!this.CheckSettings(false))
            {
                return;
            }

            // The delegate is copied to a local first, so an unsubscription between the null test
            // and the call cannot leave a null call.
            var handler = this.CardTerminalSelected;
            if (handler != null)
            {
                // Forwards the button as sender and the original click arguments. No subscriber
                // means nothing happens after validation.
                handler(sender, e);
            }
        }

        /// <summary>
        /// Searches for the path to save the emails.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnEmailPathSearchClick(object sender, EventArgs e)
        {
            // Opens a folder picker for the inbox folder, written back only on OK. Unlike the PDF
            // paths, no TextChanged trimming follows.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtEmailPath.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtEmailPath.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Searches for the path to save the sent emails.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnEmailOutboxPathSearchClick(object sender, EventArgs e)
        {
            // The outbox folder picker works the same way, without trimming. CheckSettings later
            // requires the folder to exist.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtEmailOutboxPath.Text })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtEmailOutboxPath.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when one was set, then lets the base class dispose
            // the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Set the Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpCardReader = new System.Windows.Forms.GroupBox();
            this.btnChooceCt = new System.Windows.Forms.Button();
            this.txtCardTerminalId = new System.Windows.Forms.TextBox();
            this.lblCardTerminalId = new System.Windows.Forms.Label();
            this.grpBoxConnectorCommon = new System.Windows.Forms.GroupBox();
            this.noticeControlCert = new fenlaNex.Connect.Controls.NoticeControl();
            this.txtCertFile = new System.Windows.Forms.TextBox();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.labelUserId = new System.Windows.Forms.Label();
            this.txtCertPassword = new System.Windows.Forms.TextBox();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.lblCertPassword = new System.Windows.Forms.Label();
            this.txtConnectorIp = new System.Windows.Forms.TextBox();
            this.btnOpenCertDialog = new System.Windows.Forms.Button();
            this.txtMandantId = new System.Windows.Forms.TextBox();
            this.lblCertFile = new System.Windows.Forms.Label();
            this.lblConnectorIp = new System.Windows.Forms.Label();
            this.lblMandantId = new System.Windows.Forms.Label();
            this.txtEventServicePort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtWorkplace = new System.Windows.Forms.TextBox();
            this.lblWorkplace = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SignedPathSearchButton = new System.Windows.Forms.Button();
            this.SignedPathText = new System.Windows.Forms.TextBox();
            this.lblPathOfSignedDocuments = new System.Windows.Forms.Label();
            this.UnsignedPathText = new System.Windows.Forms.TextBox();
            this.lblPathOfUnsignedDocuments = new System.Windows.Forms.Label();
            this.UnsignedPathSearchButton = new System.Windows.Forms.Button();
            this.directoryServiceTab = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chbDeliveryNotification = new System.Windows.Forms.CheckBox();
            this.btnEmailOutboxPath = new System.Windows.Forms.Button();
            this.ctrlSmtpServer = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ctrlMailSenderUsername = new System.Windows.Forms.TextBox();
            this.txtEmailOutboxPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctrlMailSenderPassword = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctrlSmtpPort = new System.Windows.Forms.TextBox();
            this.grpMail = new System.Windows.Forms.GroupBox();
            this.ctrlMailReceiverUsername = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ctrlMailReceiverPassword = new System.Windows.Forms.TextBox();
            this.btnEmailPath = new System.Windows.Forms.Button();
            this.llbEmailPath = new System.Windows.Forms.Label();
            this.txtEmailPath = new System.Windows.Forms.TextBox();
            this.chbDeleteMails = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ctrlPop3Port = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ctrlPop3Server = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtLdapPort = new System.Windows.Forms.TextBox();
            this.tabPage2.SuspendLayout();
            this.grpCardReader.SuspendLayout();
            this.grpBoxConnectorCommon.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.directoryServiceTab.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grpMail.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(273, 516);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "&Schließen";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(192, 516);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 23;
            this.OkButton.Text = "&OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpCardReader);
            this.tabPage2.Controls.Add(this.grpBoxConnectorCommon);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(332, 472);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Konnektor";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpCardReader
            // 
            this.grpCardReader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCardReader.Controls.Add(this.btnChooceCt);
            this.grpCardReader.Controls.Add(this.txtCardTerminalId);
            this.grpCardReader.Controls.Add(this.lblCardTerminalId);
            this.grpCardReader.Location = new System.Drawing.Point(6, 289);
            this.grpCardReader.Name = "grpCardReader";
            this.grpCardReader.Size = new System.Drawing.Size(308, 76);
            this.grpCardReader.TabIndex = 2;
            this.grpCardReader.TabStop = false;
            this.grpCardReader.Text = "Kartenleser";
            // 
            // btnChooceCt
            // 
            this.btnChooceCt.Location = new System.Drawing.Point(226, 45);
            this.btnChooceCt.Name = "btnChooceCt";
            this.btnChooceCt.Size = new System.Drawing.Size(75, 23);
            this.btnChooceCt.TabIndex = 4;
            this.btnChooceCt.Text = "Auswählen";
            this.btnChooceCt.UseVisualStyleBackColor = true;
            this.btnChooceCt.Click += new System.EventHandler(this.OnChooceCardTerminalClick);
            // 
            // txtCardTerminalId
            // 
            this.txtCardTerminalId.Location = new System.Drawing.Point(84, 19);
            this.txtCardTerminalId.Name = "txtCardTerminalId";
            this.txtCardTerminalId.Size = new System.Drawing.Size(217, 20);
            this.txtCardTerminalId.TabIndex = 2;
            // 
            // lblCardTerminalId
            // 
            this.lblCardTerminalId.AutoSize = true;
            this.lblCardTerminalId.Location = new System.Drawing.Point(7, 22);
            this.lblCardTerminalId.Name = "lblCardTerminalId";
            this.lblCardTerminalId.Size = new System.Drawing.Size(19, 13);
            this.lblCardTerminalId.TabIndex = 1;
            this.lblCardTerminalId.Text = "Id:";
            // 
            // grpBoxConnectorCommon
            // 
            this.grpBoxConnectorCommon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxConnectorCommon.Controls.Add(this.noticeControlCert);
            this.grpBoxConnectorCommon.Controls.Add(this.txtUserId);
            this.grpBoxConnectorCommon.Controls.Add(this.labelUserId);
            this.grpBoxConnectorCommon.Controls.Add(this.txtCertPassword);
            this.grpBoxConnectorCommon.Controls.Add(this.lblSeparator);
            this.grpBoxConnectorCommon.Controls.Add(this.lblCertPassword);
            this.grpBoxConnectorCommon.Controls.Add(this.txtConnectorIp);
            this.grpBoxConnectorCommon.Controls.Add(this.btnOpenCertDialog);
            this.grpBoxConnectorCommon.Controls.Add(this.txtCertFile);
            this.grpBoxConnectorCommon.Controls.Add(this.txtMandantId);
            this.grpBoxConnectorCommon.Controls.Add(this.lblCertFile);
            this.grpBoxConnectorCommon.Controls.Add(this.lblConnectorIp);
            this.grpBoxConnectorCommon.Controls.Add(this.lblMandantId);
            this.grpBoxConnectorCommon.Controls.Add(this.txtEventServicePort);
            this.grpBoxConnectorCommon.Controls.Add(this.lblPort);
            this.grpBoxConnectorCommon.Controls.Add(this.txtWorkplace);
            this.grpBoxConnectorCommon.Controls.Add(this.lblWorkplace);
            this.grpBoxConnectorCommon.Controls.Add(this.txtClientId);
            this.grpBoxConnectorCommon.Controls.Add(this.lblClientId);
            this.grpBoxConnectorCommon.Location = new System.Drawing.Point(6, 6);
            this.grpBoxConnectorCommon.Name = "grpBoxConnectorCommon";
            this.grpBoxConnectorCommon.Size = new System.Drawing.Size(308, 277);
            this.grpBoxConnectorCommon.TabIndex = 0;
            this.grpBoxConnectorCommon.TabStop = false;
            this.grpBoxConnectorCommon.Text = "Allgemein";
            // 
            // noticeControlCert
            // 
            this.noticeControlCert.AssociatedControl = this.txtCertFile;
            this.noticeControlCert.Icon = System.Windows.Forms.ToolTipIcon.Info;
            this.noticeControlCert.Location = new System.Drawing.Point(283, 221);
            this.noticeControlCert.Margin = new System.Windows.Forms.Padding(0);
            this.noticeControlCert.Name = "noticeControlCert";
            this.noticeControlCert.Size = new System.Drawing.Size(18, 18);
            this.noticeControlCert.TabIndex = 15;
            this.noticeControlCert.Text = "noticeControl1";
            this.noticeControlCert.TooltipText = null;
            this.noticeControlCert.TooltipTitle = "";
            // 
            // txtCertFile
            // 
            this.txtCertFile.Location = new System.Drawing.Point(84, 220);
            this.txtCertFile.Name = "txtCertFile";
            this.txtCertFile.ReadOnly = true;
            this.txtCertFile.Size = new System.Drawing.Size(166, 20);
            this.txtCertFile.TabIndex = 8;
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new System.Drawing.Point(84, 152);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(217, 20);
            this.txtUserId.TabIndex = 14;
            // 
            // labelUserId
            // 
            this.labelUserId.AutoSize = true;
            this.labelUserId.Location = new System.Drawing.Point(7, 155);
            this.labelUserId.Name = "labelUserId";
            this.labelUserId.Size = new System.Drawing.Size(41, 13);
            this.labelUserId.TabIndex = 13;
            this.labelUserId.Text = "UserId:";
            // 
            // txtCertPassword
            // 
            this.txtCertPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCertPassword.Location = new System.Drawing.Point(84, 244);
            this.txtCertPassword.Name = "txtCertPassword";
            this.txtCertPassword.Size = new System.Drawing.Size(190, 20);
            this.txtCertPassword.TabIndex = 11;
            this.txtCertPassword.UseSystemPasswordChar = true;
            // 
            // lblSeparator
            // 
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(6, 212);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(295, 1);
            this.lblSeparator.TabIndex = 10;
            // 
            // lblCertPassword
            // 
            this.lblCertPassword.AutoSize = true;
            this.lblCertPassword.Location = new System.Drawing.Point(7, 247);
            this.lblCertPassword.Name = "lblCertPassword";
            this.lblCertPassword.Size = new System.Drawing.Size(53, 13);
            this.lblCertPassword.TabIndex = 10;
            this.lblCertPassword.Text = "Passwort:";
            // 
            // txtConnectorIp
            // 
            this.txtConnectorIp.Location = new System.Drawing.Point(84, 17);
            this.txtConnectorIp.Name = "txtConnectorIp";
            this.txtConnectorIp.Size = new System.Drawing.Size(217, 20);
            this.txtConnectorIp.TabIndex = 1;
            // 
            // btnOpenCertDialog
            // 
            this.btnOpenCertDialog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenCertDialog.Location = new System.Drawing.Point(256, 218);
            this.btnOpenCertDialog.Name = "btnOpenCertDialog";
            this.btnOpenCertDialog.Size = new System.Drawing.Size(24, 23);
            this.btnOpenCertDialog.TabIndex = 9;
            this.btnOpenCertDialog.Text = "...";
            this.btnOpenCertDialog.UseVisualStyleBackColor = true;
            this.btnOpenCertDialog.Click += new System.EventHandler(this.OnCertificatePathSearchClick);
            // 
            // txtMandantId
            // 
            this.txtMandantId.Location = new System.Drawing.Point(84, 72);
            this.txtMandantId.Name = "txtMandantId";
            this.txtMandantId.Size = new System.Drawing.Size(217, 20);
            this.txtMandantId.TabIndex = 3;
            // 
            // lblCertFile
            // 
            this.lblCertFile.AutoSize = true;
            this.lblCertFile.Location = new System.Drawing.Point(7, 223);
            this.lblCertFile.Name = "lblCertFile";
            this.lblCertFile.Size = new System.Drawing.Size(51, 13);
            this.lblCertFile.TabIndex = 0;
            this.lblCertFile.Text = "Zertifikat:";
            // 
            // lblConnectorIp
            // 
            this.lblConnectorIp.AutoSize = true;
            this.lblConnectorIp.Location = new System.Drawing.Point(7, 20);
            this.lblConnectorIp.Name = "lblConnectorIp";
            this.lblConnectorIp.Size = new System.Drawing.Size(71, 13);
            this.lblConnectorIp.TabIndex = 0;
            this.lblConnectorIp.Text = "Konnektor-Ip:";
            // 
            // lblMandantId
            // 
            this.lblMandantId.AutoSize = true;
            this.lblMandantId.Location = new System.Drawing.Point(7, 75);
            this.lblMandantId.Name = "lblMandantId";
            this.lblMandantId.Size = new System.Drawing.Size(64, 13);
            this.lblMandantId.TabIndex = 5;
            this.lblMandantId.Text = "Mandant-Id:";
            // 
            // txtEventServicePort
            // 
            this.txtEventServicePort.Location = new System.Drawing.Point(141, 180);
            this.txtEventServicePort.Name = "txtEventServicePort";
            this.txtEventServicePort.Size = new System.Drawing.Size(160, 20);
            this.txtEventServicePort.TabIndex = 7;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(7, 183);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(128, 13);
            this.lblPort.TabIndex = 9;
            this.lblPort.Text = "Port des Ereignisdienstes:";
            // 
            // txtWorkplace
            // 
            this.txtWorkplace.Location = new System.Drawing.Point(84, 126);
            this.txtWorkplace.Name = "txtWorkplace";
            this.txtWorkplace.Size = new System.Drawing.Size(217, 20);
            this.txtWorkplace.TabIndex = 5;
            // 
            // lblWorkplace
            // 
            this.lblWorkplace.AutoSize = true;
            this.lblWorkplace.Location = new System.Drawing.Point(7, 129);
            this.lblWorkplace.Name = "lblWorkplace";
            this.lblWorkplace.Size = new System.Drawing.Size(64, 13);
            this.lblWorkplace.TabIndex = 7;
            this.lblWorkplace.Text = "Arbeitsplatz:";
            // 
            // txtClientId
            // 
            this.txtClientId.Location = new System.Drawing.Point(84, 100);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(217, 20);
            this.txtClientId.TabIndex = 4;
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Location = new System.Drawing.Point(7, 103);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(48, 13);
            this.lblClientId.TabIndex = 3;
            this.lblClientId.Text = "Client-Id:";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(332, 472);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Allgemein";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.SignedPathSearchButton);
            this.groupBox2.Controls.Add(this.SignedPathText);
            this.groupBox2.Controls.Add(this.lblPathOfSignedDocuments);
            this.groupBox2.Controls.Add(this.UnsignedPathText);
            this.groupBox2.Controls.Add(this.lblPathOfUnsignedDocuments);
            this.groupBox2.Controls.Add(this.UnsignedPathSearchButton);
            this.groupBox2.Location = new System.Drawing.Point(7, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 125);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pfade eArztbrief Dateien";
            // 
            // SignedPathSearchButton
            // 
            this.SignedPathSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SignedPathSearchButton.Location = new System.Drawing.Point(266, 89);
            this.SignedPathSearchButton.Name = "SignedPathSearchButton";
            this.SignedPathSearchButton.Size = new System.Drawing.Size(31, 23);
            this.SignedPathSearchButton.TabIndex = 20;
            this.SignedPathSearchButton.Text = "...";
            this.SignedPathSearchButton.UseVisualStyleBackColor = true;
            this.SignedPathSearchButton.Click += new System.EventHandler(this.OnSignedPathSearchClick);
            // 
            // SignedPathText
            // 
            this.SignedPathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SignedPathText.Location = new System.Drawing.Point(9, 91);
            this.SignedPathText.Name = "SignedPathText";
            this.SignedPathText.Size = new System.Drawing.Size(251, 20);
            this.SignedPathText.TabIndex = 19;
            this.SignedPathText.TextChanged += new System.EventHandler(this.OnSignedPathTextChanged);
            // 
            // lblPathOfSignedDocuments
            // 
            this.lblPathOfSignedDocuments.AutoSize = true;
            this.lblPathOfSignedDocuments.Location = new System.Drawing.Point(6, 75);
            this.lblPathOfSignedDocuments.Name = "lblPathOfSignedDocuments";
            this.lblPathOfSignedDocuments.Size = new System.Drawing.Size(173, 13);
            this.lblPathOfSignedDocuments.TabIndex = 18;
            this.lblPathOfSignedDocuments.Text = "Pfad für signierte eArztbrief Dateien";
            // 
            // UnsignedPathText
            // 
            this.UnsignedPathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UnsignedPathText.Location = new System.Drawing.Point(9, 43);
            this.UnsignedPathText.Name = "UnsignedPathText";
            this.UnsignedPathText.Size = new System.Drawing.Size(251, 20);
            this.UnsignedPathText.TabIndex = 16;
            this.UnsignedPathText.TextChanged += new System.EventHandler(this.OnUnsignedPathTextChanged);
            // 
            // lblPathOfUnsignedDocuments
            // 
            this.lblPathOfUnsignedDocuments.AutoSize = true;
            this.lblPathOfUnsignedDocuments.Location = new System.Drawing.Point(6, 27);
            this.lblPathOfUnsignedDocuments.Name = "lblPathOfUnsignedDocuments";
            this.lblPathOfUnsignedDocuments.Size = new System.Drawing.Size(133, 13);
            this.lblPathOfUnsignedDocuments.TabIndex = 15;
            this.lblPathOfUnsignedDocuments.Text = "Pfad für eArztbrief Eingang";
            // 
            // UnsignedPathSearchButton
            // 
            this.UnsignedPathSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UnsignedPathSearchButton.Location = new System.Drawing.Point(266, 41);
            this.UnsignedPathSearchButton.Name = "UnsignedPathSearchButton";
            this.UnsignedPathSearchButton.Size = new System.Drawing.Size(31, 23);
            this.UnsignedPathSearchButton.TabIndex = 17;
            this.UnsignedPathSearchButton.Text = "...";
            this.UnsignedPathSearchButton.UseVisualStyleBackColor = true;
            this.UnsignedPathSearchButton.Click += new System.EventHandler(this.OnUnsignedPathSearchClick);
            // 
            // directoryServiceTab
            // 
            this.directoryServiceTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.directoryServiceTab.Controls.Add(this.tabPage1);
            this.directoryServiceTab.Controls.Add(this.tabPage2);
            this.directoryServiceTab.Controls.Add(this.tabPage3);
            this.directoryServiceTab.Location = new System.Drawing.Point(12, 12);
            this.directoryServiceTab.Name = "directoryServiceTab";
            this.directoryServiceTab.SelectedIndex = 0;
            this.directoryServiceTab.Size = new System.Drawing.Size(340, 498);
            this.directoryServiceTab.TabIndex = 23;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.grpMail);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(332, 472);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "KIM";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.chbDeliveryNotification);
            this.groupBox4.Controls.Add(this.btnEmailOutboxPath);
            this.groupBox4.Controls.Add(this.ctrlSmtpServer);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.ctrlMailSenderUsername);
            this.groupBox4.Controls.Add(this.txtEmailOutboxPath);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.ctrlMailSenderPassword);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.ctrlSmtpPort);
            this.groupBox4.Location = new System.Drawing.Point(3, 262);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(326, 207);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Postausgang";
            // 
            // chbDeliveryNotification
            // 
            this.chbDeliveryNotification.AutoSize = true;
            this.chbDeliveryNotification.Location = new System.Drawing.Point(9, 179);
            this.chbDeliveryNotification.Name = "chbDeliveryNotification";
            this.chbDeliveryNotification.Size = new System.Drawing.Size(160, 17);
            this.chbDeliveryNotification.TabIndex = 27;
            this.chbDeliveryNotification.Text = "Zustellbestätigung anfordern";
            this.chbDeliveryNotification.UseVisualStyleBackColor = true;
            // 
            // btnEmailOutboxPath
            // 
            this.btnEmailOutboxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmailOutboxPath.Location = new System.Drawing.Point(282, 143);
            this.btnEmailOutboxPath.Name = "btnEmailOutboxPath";
            this.btnEmailOutboxPath.Size = new System.Drawing.Size(31, 23);
            this.btnEmailOutboxPath.TabIndex = 26;
            this.btnEmailOutboxPath.Text = "...";
            this.btnEmailOutboxPath.UseVisualStyleBackColor = true;
            this.btnEmailOutboxPath.Click += new System.EventHandler(this.OnEmailOutboxPathSearchClick);
            // 
            // ctrlSmtpServer
            // 
            this.ctrlSmtpServer.Location = new System.Drawing.Point(111, 71);
            this.ctrlSmtpServer.Name = "ctrlSmtpServer";
            this.ctrlSmtpServer.Size = new System.Drawing.Size(190, 20);
            this.ctrlSmtpServer.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 129);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(111, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "Pfad für Email-Ablage:";
            // 
            // ctrlMailSenderUsername
            // 
            this.ctrlMailSenderUsername.Location = new System.Drawing.Point(111, 20);
            this.ctrlMailSenderUsername.Name = "ctrlMailSenderUsername";
            this.ctrlMailSenderUsername.Size = new System.Drawing.Size(190, 20);
            this.ctrlMailSenderUsername.TabIndex = 2;
            // 
            // txtEmailOutboxPath
            // 
            this.txtEmailOutboxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailOutboxPath.Location = new System.Drawing.Point(9, 145);
            this.txtEmailOutboxPath.Name = "txtEmailOutboxPath";
            this.txtEmailOutboxPath.Size = new System.Drawing.Size(267, 20);
            this.txtEmailOutboxPath.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Benutzername:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Passwort:";
            // 
            // ctrlMailSenderPassword
            // 
            this.ctrlMailSenderPassword.Location = new System.Drawing.Point(111, 45);
            this.ctrlMailSenderPassword.Name = "ctrlMailSenderPassword";
            this.ctrlMailSenderPassword.Size = new System.Drawing.Size(190, 20);
            this.ctrlMailSenderPassword.TabIndex = 3;
            this.ctrlMailSenderPassword.UseSystemPasswordChar = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "SMTP-Server:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "SMTP-Port:";
            // 
            // ctrlSmtpPort
            // 
            this.ctrlSmtpPort.Location = new System.Drawing.Point(111, 97);
            this.ctrlSmtpPort.Name = "ctrlSmtpPort";
            this.ctrlSmtpPort.Size = new System.Drawing.Size(190, 20);
            this.ctrlSmtpPort.TabIndex = 5;
            // 
            // grpMail
            // 
            this.grpMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMail.Controls.Add(this.ctrlMailReceiverUsername);
            this.grpMail.Controls.Add(this.label12);
            this.grpMail.Controls.Add(this.label13);
            this.grpMail.Controls.Add(this.ctrlMailReceiverPassword);
            this.grpMail.Controls.Add(this.btnEmailPath);
            this.grpMail.Controls.Add(this.llbEmailPath);
            this.grpMail.Controls.Add(this.txtEmailPath);
            this.grpMail.Controls.Add(this.chbDeleteMails);
            this.grpMail.Controls.Add(this.label10);
            this.grpMail.Controls.Add(this.ctrlPop3Port);
            this.grpMail.Controls.Add(this.label8);
            this.grpMail.Controls.Add(this.ctrlPop3Server);
            this.grpMail.Location = new System.Drawing.Point(3, 66);
            this.grpMail.Name = "grpMail";
            this.grpMail.Size = new System.Drawing.Size(326, 191);
            this.grpMail.TabIndex = 3;
            this.grpMail.TabStop = false;
            this.grpMail.Text = "Posteingang";
            // 
            // ctrlMailReceiverUsername
            // 
            this.ctrlMailReceiverUsername.Location = new System.Drawing.Point(112, 19);
            this.ctrlMailReceiverUsername.Name = "ctrlMailReceiverUsername";
            this.ctrlMailReceiverUsername.Size = new System.Drawing.Size(190, 20);
            this.ctrlMailReceiverUsername.TabIndex = 20;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 21;
            this.label12.Text = "Benutzername:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 23;
            this.label13.Text = "Passwort:";
            // 
            // ctrlMailReceiverPassword
            // 
            this.ctrlMailReceiverPassword.Location = new System.Drawing.Point(112, 44);
            this.ctrlMailReceiverPassword.Name = "ctrlMailReceiverPassword";
            this.ctrlMailReceiverPassword.Size = new System.Drawing.Size(190, 20);
            this.ctrlMailReceiverPassword.TabIndex = 22;
            this.ctrlMailReceiverPassword.UseSystemPasswordChar = true;
            // 
            // btnEmailPath
            // 
            this.btnEmailPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmailPath.Location = new System.Drawing.Point(281, 159);
            this.btnEmailPath.Name = "btnEmailPath";
            this.btnEmailPath.Size = new System.Drawing.Size(31, 23);
            this.btnEmailPath.TabIndex = 19;
            this.btnEmailPath.Text = "...";
            this.btnEmailPath.UseVisualStyleBackColor = true;
            this.btnEmailPath.Click += new System.EventHandler(this.OnEmailPathSearchClick);
            // 
            // llbEmailPath
            // 
            this.llbEmailPath.AutoSize = true;
            this.llbEmailPath.Location = new System.Drawing.Point(6, 145);
            this.llbEmailPath.Name = "llbEmailPath";
            this.llbEmailPath.Size = new System.Drawing.Size(111, 13);
            this.llbEmailPath.TabIndex = 18;
            this.llbEmailPath.Text = "Pfad für Email-Ablage:";
            // 
            // txtEmailPath
            // 
            this.txtEmailPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmailPath.Location = new System.Drawing.Point(9, 161);
            this.txtEmailPath.Name = "txtEmailPath";
            this.txtEmailPath.Size = new System.Drawing.Size(266, 20);
            this.txtEmailPath.TabIndex = 17;
            // 
            // chbDeleteMails
            // 
            this.chbDeleteMails.AutoSize = true;
            this.chbDeleteMails.Location = new System.Drawing.Point(9, 125);
            this.chbDeleteMails.Name = "chbDeleteMails";
            this.chbDeleteMails.Size = new System.Drawing.Size(244, 17);
            this.chbDeleteMails.TabIndex = 15;
            this.chbDeleteMails.Text = "Emails nach dem Abholen serverseitig löschen";
            this.chbDeleteMails.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 99);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "POP3-Port:";
            // 
            // ctrlPop3Port
            // 
            this.ctrlPop3Port.Location = new System.Drawing.Point(112, 96);
            this.ctrlPop3Port.Name = "ctrlPop3Port";
            this.ctrlPop3Port.Size = new System.Drawing.Size(190, 20);
            this.ctrlPop3Port.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "POP3-Server:";
            // 
            // ctrlPop3Server
            // 
            this.ctrlPop3Server.Location = new System.Drawing.Point(112, 70);
            this.ctrlPop3Server.Name = "ctrlPop3Server";
            this.ctrlPop3Server.Size = new System.Drawing.Size(190, 20);
            this.ctrlPop3Server.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtLdapPort);
            this.groupBox3.Location = new System.Drawing.Point(3, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(308, 56);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "LDAP-Verzeichnis";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Port:";
            // 
            // txtLdapPort
            // 
            this.txtLdapPort.Location = new System.Drawing.Point(112, 19);
            this.txtLdapPort.Name = "txtLdapPort";
            this.txtLdapPort.Size = new System.Drawing.Size(190, 20);
            this.txtLdapPort.TabIndex = 1;
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(367, 557);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.directoryServiceTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Konfiguration";
            this.tabPage2.ResumeLayout(false);
            this.grpCardReader.ResumeLayout(false);
            this.grpCardReader.PerformLayout();
            this.grpBoxConnectorCommon.ResumeLayout(false);
            this.grpBoxConnectorCommon.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.directoryServiceTab.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grpMail.ResumeLayout(false);
            this.grpMail.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Starts as null and is not assigned in InitializeComponent, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This button is the form's CancelButton, so Esc or a click closes the dialog with Cancel
        /// and never runs CheckSettings.
        /// </summary>
        private System.Windows.Forms.Button CloseButton;
        /// <summary>
        /// Its preset DialogResult.OK is what OkButton_Click overrides with None when validation
        /// fails.
        /// </summary>
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpCardReader;
        /// <summary>
        /// Required by CheckSettings unless it is called with checkTerminalId set to false.
        /// </summary>
        private System.Windows.Forms.TextBox txtCardTerminalId;
        private System.Windows.Forms.Label lblCardTerminalId;
        private System.Windows.Forms.GroupBox grpBoxConnectorCommon;
        private System.Windows.Forms.TextBox txtCertPassword;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Label lblCertPassword;
        /// <summary>
        /// Validated twice, first by the digit pattern and then by IPAddress.TryParse.
        /// </summary>
        private System.Windows.Forms.TextBox txtConnectorIp;
        private System.Windows.Forms.Button btnOpenCertDialog;
        /// <summary>
        /// Read-only and filled only through CertificateFilePath or the .p12 file dialog.
        /// </summary>
        private System.Windows.Forms.TextBox txtCertFile;
        private System.Windows.Forms.TextBox txtMandantId;
        private System.Windows.Forms.Label lblCertFile;
        private System.Windows.Forms.Label lblConnectorIp;
        private System.Windows.Forms.Label lblMandantId;
        private System.Windows.Forms.TextBox txtEventServicePort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtWorkplace;
        private System.Windows.Forms.Label lblWorkplace;
        private System.Windows.Forms.TextBox txtClientId;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Its TextChanged event is wired to OnUnsignedPathTextChanged, which trims the entry.
        /// </summary>
        private System.Windows.Forms.TextBox UnsignedPathText;
        private System.Windows.Forms.Label lblPathOfUnsignedDocuments;
        private System.Windows.Forms.Button UnsignedPathSearchButton;
        /// <summary>
        /// Despite its name, this holds all three pages: general paths, connector, and KIM mail and
        /// LDAP.
        /// </summary>
        private System.Windows.Forms.TabControl directoryServiceTab;
        private System.Windows.Forms.Button btnChooceCt;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.Label labelUserId;
        /// <summary>
        /// Its TextChanged event is wired to OnSignedPathTextChanged, which trims the entry.
        /// </summary>
        private System.Windows.Forms.TextBox SignedPathText;
        private System.Windows.Forms.Label lblPathOfSignedDocuments;
        private System.Windows.Forms.Button SignedPathSearchButton;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Backs LdapServerPort. CheckSettings does not look at it.
        /// </summary>
        private System.Windows.Forms.TextBox txtLdapPort;
        /// <summary>
        /// Its tooltip text is built in the constructor from the log file location, after the
        /// designer sets it to null.
        /// </summary>
        private fenlaNex.Connect.Controls.NoticeControl noticeControlCert;
        private System.Windows.Forms.GroupBox grpMail;
        /// <summary>
        /// Must contain '#' to pass CheckSettings, and the same applies to the sender name.
        /// </summary>
        private System.Windows.Forms.TextBox ctrlMailReceiverUsername;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox ctrlMailReceiverPassword;
        private System.Windows.Forms.Button btnEmailPath;
        private System.Windows.Forms.Label llbEmailPath;
        private System.Windows.Forms.TextBox txtEmailPath;
        /// <summary>
        /// Backs DeleteMailsAfterReceipt and is not validated.
        /// </summary>
        private System.Windows.Forms.CheckBox chbDeleteMails;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ctrlPop3Port;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ctrlPop3Server;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Backs RequestDeliveryNotification and is not validated.
        /// </summary>
        private System.Windows.Forms.CheckBox chbDeliveryNotification;
        private System.Windows.Forms.Button btnEmailOutboxPath;
        private System.Windows.Forms.TextBox ctrlSmtpServer;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox ctrlMailSenderUsername;
        private System.Windows.Forms.TextBox txtEmailOutboxPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctrlMailSenderPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Must hold parsable integer text for CheckSettings to pass.
        /// </summary>
        private System.Windows.Forms.TextBox ctrlSmtpPort;
    }
}
