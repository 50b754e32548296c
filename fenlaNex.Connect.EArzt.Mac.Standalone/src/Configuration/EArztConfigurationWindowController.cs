/*
 * Backs a settings window for a connector, signing folders and mail transport, and exposes each
 * text field and checkbox as a string, nullable int or bool property so a caller can fill the form
 * and read it back. AwakeFromNib forwards the window's close to OnClose. WindowDidLoad raises
 * OnLoadDone and then attaches the button handlers in AddEvents. The OK button runs CheckSettings,
 * which walks four groups of checks in a fixed order and stops at the first failure after showing
 * an error dialog; only a full pass sets OkClicked and closes the window. The browse buttons open
 * a modal NSOpenPanel and write the chosen path into their field, and the card terminal button
 * raises CardTerminalSelected only after the connector checks pass.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

using AppKit;

using Foundation;

using fenlaNex.Connect.Core.Mac.Forms;

using log4net;
using log4net.Appender;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Configuration
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under its own name, so the nib can name it
    /// as the controller type.
    /// </summary>
    [Register(nameof(EArztConfigurationWindowController))]
    public class EArztConfigurationWindowController : NSWindowController
    {
        /// <summary>
        /// Used by the runtime when it wraps an existing native controller through its handle.
        /// </summary>
        public EArztConfigurationWindowController(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Exported as initWithCoder: so the controller can be created when it is unarchived from a
        /// nib.
        /// </summary>
        [Export("initWithCoder:")]
        public EArztConfigurationWindowController(NSCoder coder) : base(coder)
        {
        }

        /// <summary>
        /// Loads the window from the nib named "EArztConfigurationWindow", which nameof yields as a
        /// plain string.
        /// </summary>
        public EArztConfigurationWindowController() : base(nameof(EArztConfigurationWindow))
        {
        }

        /// <summary>
        /// Runs after the nib's outlets are connected, so Window is available here.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // The window may always close, including through its title bar button; in that case
            // OkClicked keeps whatever value it had.
            Window.WindowShouldClose =  _ => true;
            // Forwards the native WillClose to OnClose, so a subscriber learns of every close,
            // whether from OK, Cancel or the title bar.
            Window.WillClose += (sender, e) => OnClose?.Invoke(sender, e);
        }

        /// <summary>
        /// Outlets are already connected at this point, so subscribers of OnLoadDone can set the
        /// properties below.
        /// </summary>
        public override void WindowDidLoad()
        {
            // Raised before AddEvents, so OnLoadDone handlers run before any button handler is
            // attached.
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
            AddEvents();
        }

        /// <summary>
        /// Set to true only in the OK handler after CheckSettings passes; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool OkClicked { get; private set; }
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        /// <summary>
        /// Each string property reads its text field directly, and its setter writes an empty
        /// string when given null.
        /// </summary>
        public string PathOfUnsignedFiles
        {
            get { return txt_pathUnsigned.StringValue; }
            set { txt_pathUnsigned.StringValue = value ?? string.Empty; }
        }

        public string PathOfSignedFiles
        {
            get { return txt_pathSigned.StringValue; }
            set { txt_pathSigned.StringValue = value ?? string.Empty; }
        }

        public string MandantId
        {
            get { return txt_mandantId.StringValue; }
            set { txt_mandantId.StringValue = value ?? string.Empty; }
        }

        public string ClientId
        {
            get { return txt_clientId.StringValue; }
            set { txt_clientId.StringValue = value ?? string.Empty; }
        }

        public string Workplace
        {
            get { return txt_workplace.StringValue; }
            set { txt_workplace.StringValue = value ?? string.Empty; }
        }

        public string UserId
        {
            get { return txt_userId.StringValue; }
            set { txt_userId.StringValue = value ?? string.Empty; }
        }

        public string ConnectorHostIp
        {
            get { return txt_connectorIp.StringValue; }
            set { txt_connectorIp.StringValue = value ?? string.Empty; }
        }

        public string CardTerminalId
        {
            get { return txt_cardTerminalId.StringValue; }
            set { txt_cardTerminalId.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// The getter returns null when the text is not a whole int: "8080" gives 8080, while "" or
        /// "80a" give null. "-1" parses to -1, because only CheckConnectorMainSettings rejects
        /// values at or below zero. In the setter a null int? turns into an empty string through
        /// ToString, so setting null clears the field.
        /// </summary>
        public int? EventServicePort
        {
            get { return int.TryParse(txt_eventServicePort.StringValue, out var eventServicePort) ? eventServicePort : (int?) null; }
            set { txt_eventServicePort.StringValue = value.ToString(); }
        }

        public string CertificateFilePath
        {
            get { return txt_certFilePath.StringValue; }
            set { txt_certFilePath.StringValue = value ?? string.Empty; }
        }

        public string CertificatePassword
        {
            get { return txt_certPassword.StringValue; }
            set { txt_certPassword.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Parses the LDAP port field the same way as EventServicePort, returning null for text
        /// that is not an int.
        /// </summary>
        public int? LdapServerPort
        {
            get { return int.TryParse(txt_ldapPort.StringValue, out var ldapPort) ? ldapPort : (int?) null; }
            set { txt_ldapPort.StringValue = value.ToString(); }
        }

        public string MailSenderUsername
        {
            get { return txt_mailSenderUsername.StringValue; }
            set { txt_mailSenderUsername.StringValue = value ?? string.Empty; }
        }

        public string MailSenderPassword
        {
            get { return txt_mailSenderPassword.StringValue; }
            set { txt_mailSenderPassword.StringValue = value ?? string.Empty; }
        }

        public string SmtpServer
        {
            get { return txt_smtpServer.StringValue; }
            set { txt_smtpServer.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Parses the SMTP port field in the same way; a null value written through the setter
        /// leaves the field empty.
        /// </summary>
        public int? SmtpServerPort
        {
            get { return int.TryParse(txt_smtpServerPort.StringValue, out var smtpPort) ? smtpPort : (int?) null; }
            set { txt_smtpServerPort.StringValue = value.ToString(); }
        }

        public string MailReceiverUsername
        {
            get { return txt_mailReceiverUsername.StringValue; }
            set { txt_mailReceiverUsername.StringValue = value ?? string.Empty; }
        }

        public string MailReceiverPassword
        {
            get { return txt_mailReceiverPassword.StringValue; }
            set { txt_mailReceiverPassword.StringValue = value ?? string.Empty; }
        }

        public string Pop3Server
        {
            get { return txt_Pop3Server.StringValue; }
            set { txt_Pop3Server.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Parses the POP3 port field in the same way as the other port properties.
        /// </summary>
        public int? Pop3ServerPort
        {
            get { return int.TryParse(txt_Pop3Port.StringValue, out var pop3Port) ? pop3Port : (int?) null; }
            set { txt_Pop3Port.StringValue = value.ToString(); }
        }

        /// <summary>
        /// Only the On state reads as true; Off or a mixed state reads as false.
        /// </summary>
        public bool DeleteMailsAfterReceipt
        {
            get { return chb_deleteMails.State == NSCellStateValue.On; }
            set { chb_deleteMails.State = value ? NSCellStateValue.On : NSCellStateValue.Off; }
        }

        public string EmailDownloadPath
        {
            get { return txt_pathInbox.StringValue; }
            set { txt_pathInbox.StringValue = value ?? string.Empty; }
        }

        public string EmailOutboxPath
        {
            get { return txt_pathOutbox.StringValue; }
            set { txt_pathOutbox.StringValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Uses the same mapping as DeleteMailsAfterReceipt: On is true and anything else is false.
        /// </summary>
        public bool RequestDeliveryNotification
        {
            get { return chb_requestDeliveryNotification.State == NSCellStateValue.On; }
            set { chb_requestDeliveryNotification.State = value ? NSCellStateValue.On : NSCellStateValue.Off; }
        }

        public event EventHandler TestServerSettings;
        public event EventHandler TestDirectoryService;
        public event EventHandler TestDirectoryServiceHttp;
        public event EventHandler TestCardTerminal;
        /// <summary>
        /// Raised only by the card terminal button, and only after CheckConnectorMainSettings
        /// passes.
        /// </summary>
        public event EventHandler CardTerminalSelected;
        public event EventHandler SendTestMail;

        /// <summary>
        /// Because &amp;&amp; short-circuits, at most one error dialog appears. For example, an
        /// empty unsigned-files path fails CheckMainSettings, and the connector, card terminal and
        /// mail checks never run.
        /// </summary>
        public bool CheckSettings()
        {
            return CheckMainSettings() && CheckConnectorMainSettings() && CheckCardTerminalSettings() && CheckConnectorMailSettings();
        }

        /// <summary>
        /// Both folders must exist on disk at the time of the check, so a typed path to a folder
        /// that has not been created fails here.
        /// </summary>
        private bool CheckMainSettings()
        {
            if (string.IsNullOrEmpty(PathOfUnsignedFiles) || !System.IO.Directory.Exists(PathOfUnsignedFiles))
            {
                MessageDialogHandler.ShowErrorDialog("Es ist kein Pfad für unsignierte PDFs konfiguriert oder der Pfad existiert nicht.");
                return false;
            }

            if (string.IsNullOrEmpty(PathOfSignedFiles) || !System.IO.Directory.Exists(PathOfSignedFiles))
            {
                MessageDialogHandler.ShowErrorDialog("Es ist kein Pfad für signierte PDFs konfiguriert oder der Pfad existiert nicht.");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Reads the text fields directly rather than the properties; the checks run top to bottom
        /// and the first failure returns false.
        /// </summary>
        private bool CheckConnectorMainSettings()
        {
            var ipAdr = Regex.Match(txt_connectorIp.StringValue, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
            if (!ipAdr.Success)
            {
                MessageDialogHandler.ShowErrorDialog("Sie haben keine oder eine ungültige Ip-Adresse für den Konnektor eingegeben.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_mandantId.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde keine Mandant-Id konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_clientId.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde keine Client-Id konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_workplace.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Arbeitsplatz für die Konnektor-Anmeldung konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_userId.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde keine UserId für die Konnektor-Anmeldung konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_connectorIp.StringValue) || !IPAddress.TryParse(txt_connectorIp.StringValue, out _))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde keine gültige Host-IP konfiguriert.");
                return false;
            }

            // The port must parse as an int greater than zero, so "0", "-5" and "abc" fail. No
            // upper bound is checked here, so "70000" passes.
            if (string.IsNullOrEmpty(txt_eventServicePort.StringValue) || !int.TryParse(txt_eventServicePort.StringValue, out var port) || port <= 0)
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiger Port für den Ereignisdienst konfiguriert.");
                return false;
            }

            // The certificate file must exist at check time, and the password below only has to be
            // non-empty.
            if (string.IsNullOrEmpty(txt_certFilePath.StringValue) || !System.IO.File.Exists(txt_certFilePath.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Zertifikat konfiguriert oder die Datei existiert nicht.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_certPassword.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Passwort für das Zertifikat konfiguriert.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only checks that a terminal id is present, whether it was typed or filled in after
        /// CardTerminalSelected.
        /// </summary>
        private bool CheckCardTerminalSettings()
        {
            if (string.IsNullOrEmpty(txt_cardTerminalId.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde keine Id für den Kartenleser konfiguriert.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Covers the sender and receiver accounts, the SMTP and POP3 servers, the LDAP port and
        /// both mail folders.
        /// </summary>
        private bool CheckConnectorMailSettings()
        {
            // The username must contain a '#': "abc#def" passes, while "abcdef" fails even though
            // it is non-empty.
            if (string.IsNullOrEmpty(txt_mailSenderUsername.StringValue) || !txt_mailSenderUsername.StringValue.Contains("#"))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Benutzername für den KIM-Transport konfiguriert oder er ist ungültig.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_mailSenderPassword.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Passwort für den Postausgang konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_smtpServer.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein SMTP-Server konfiguriert.");
                return false;
            }

            // The SMTP port follows the same rule as the event service port: it must parse as an
            // int greater than zero.
            if (string.IsNullOrEmpty(txt_smtpServerPort.StringValue) || !int.TryParse(txt_smtpServerPort.StringValue, out var smtpPort) || smtpPort <= 0)
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiger Port für den SMTP-Server konfiguriert.");
                return false;
            }

            // The receiver username must also contain a '#', like the sender's.
            if (string.IsNullOrEmpty(txt_mailReceiverUsername.StringValue) || !txt_mailReceiverUsername.StringValue.Contains("#"))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Benutzername für den Posteingang konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_mailReceiverPassword.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Passwort für den Posteingang konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_Pop3Server.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein POP3-Server konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_Pop3Password.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein Passwort für den POP3-Server konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(txt_Pop3Port.StringValue) || !int.TryParse(txt_Pop3Port.StringValue, out var popPort) || popPort <= 0)
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiger Port für den Pop3-Server konfiguriert.");
                return false;
            }

            // The LDAP port is checked inside the mail group, so it is only reached when every
            // earlier mail check has passed.
            if (string.IsNullOrEmpty(txt_ldapPort.StringValue) || !int.TryParse(txt_ldapPort.StringValue, out var ldapPort) || ldapPort <= 0)
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiger Port für den LDAP-Server konfiguriert.");
                return false;
            }

            // Both mail folders are read through their properties and must exist as directories
            // when the check runs.
            if (string.IsNullOrEmpty(EmailDownloadPath) || !System.IO.Directory.Exists(EmailDownloadPath))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiges Verzeichnis für den Posteingang konfiguriert.");
                return false;
            }

            if (string.IsNullOrEmpty(EmailOutboxPath) || !System.IO.Directory.Exists(EmailOutboxPath))
            {
                MessageDialogHandler.ShowErrorDialog("Es wurde kein gültiges Verzeichnis für den Postausgang konfiguriert.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a folder picker that starts in the field's folder if that folder exists.
        /// </summary>
        private void OnUnsignedPathSearchClick(object sender, EventArgs e)
        {
            AskUserForDirectoryPath(txt_pathUnsigned);
        }

        private void OnSignedPathSearchClick(object sender, EventArgs e)
        {
            AskUserForDirectoryPath(txt_pathSigned);
        }

        /// <summary>
        /// Restricts the panel to a single file with the p12 extension; folders cannot be chosen.
        /// </summary>
        private void OnCertificatePathSearchClick(object sender, EventArgs e)
        {
            var openPanel = NSOpenPanel.OpenPanel;
            openPanel.CanChooseDirectories = false;
            openPanel.CanChooseFiles = true;
            openPanel.AllowsMultipleSelection = false;
            openPanel.AllowedFileTypes = new[] {"p12"};
            var result = openPanel.RunModal();

            // A RunModal result of 1 is the OK response; any other result, such as Cancel, leaves
            // the field unchanged.
            if (result != 1)
            {
                return;
            }

            var urls = openPanel.Urls;
            var path = urls.FirstOrDefault();
            // Takes the first selected URL and stores it as a local path; a null URL writes an
            // empty string.
            txt_certFilePath.StringValue = RetrievePathFromNsUrl(path);
        }

        /// <summary>
        /// Only shows a hint with a sample certificate folder derived from the log file location;
        /// no field is changed.
        /// </summary>
        private void OnBtnHelpCertClicked(object sender, EventArgs e)
        {
            var logpath = GetLogPath();
            // GetParent of the log file path is the folder holding the log. The second GetParent
            // goes one level higher. For example, "/Apps/fenlaNex/iConnect/app.log" gives
            // "/Apps/fenlaNex/Zertifikate" as certpath.
            var iConnectorPath = System.IO.Directory.GetParent(logpath).FullName;
            var fenlaNexPath = System.IO.Directory.GetParent(iConnectorPath).FullName;
            var certpath = System.IO.Path.Combine(fenlaNexPath, "Zertifikate");

            MessageDialogHandler.ShowInfoDialog($"Konfigurieren sie die Zertifikatsdatei z.B. in einem Unterverzeichnis von fenlaNex #iConnect.{Environment.NewLine}{Environment.NewLine}Bsp.: {certpath}");
        }


        /// <summary>
        /// When a check fails, its dialog has already been shown and the window stays open so the
        /// input can be corrected.
        /// </summary>
        private void btn_okClicked()
        {
            if (CheckSettings())
            {
                OkClicked = true;
                // Closes the application's current key window, not Window directly.
                NSApplication.SharedApplication.KeyWindow.Close();
            }
        }

        /// <summary>
        /// Closes without running any check, so OkClicked keeps its earlier value.
        /// </summary>
        private void btn_cancelClicked()
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        /// <summary>
        /// Only the connector checks run here, not the folder, card terminal or mail checks.
        /// </summary>
        private void OnChooceCardTerminalClick(object sender, EventArgs e)
        {
            if (!CheckConnectorMainSettings())
            {
                // The failing check has already shown its dialog, so nothing more is reported
                // before returning.
                return;
            }

            CardTerminalSelected?.Invoke(sender, e);
        }
        /// <summary>
        /// Lets the user pick the folder that backs EmailDownloadPath.
        /// </summary>
        private void OnEmailPathSearchClick()
        {
            AskUserForDirectoryPath(txt_pathInbox);
        }

        /// <summary>
        /// Lets the user pick the folder that backs EmailOutboxPath.
        /// </summary>
        private void OnEmailOutboxPathSearchClick()
        {
            AskUserForDirectoryPath(txt_pathOutbox);
        }

        /// <summary>
        /// Shared by all folder browse buttons: only folders can be chosen, and the result is
        /// written into the given field.
        /// </summary>
        private void AskUserForDirectoryPath(NSTextField nsTextField)
        {
            // A null field means the outlet is not connected, and the method returns without
            // opening a panel.
            if (nsTextField == null)
            {
                return;
            }

            var openPanel = NSOpenPanel.OpenPanel;
            openPanel.CanChooseDirectories = true;
            openPanel.CanChooseFiles       = false;

            // The panel starts in the current folder only when the field's text names an existing
            // directory; otherwise it uses its default start location.
            if (System.IO.Directory.Exists(nsTextField.StringValue))
            {
                openPanel.Directory = nsTextField.StringValue;
            }

            var result = openPanel.RunModal();
            // Any result other than 1 (OK) keeps the field's current text.
            if (result != 1)
            {
                return;
            }

            var urls = openPanel.Urls;
            // Only the first URL is used if several come back.
            var path = urls.FirstOrDefault();
            nsTextField.StringValue = RetrievePathFromNsUrl(path);
        }

        private static string RetrievePathFromNsUrl(NSUrl url)
        {
            // Null gives an empty string, so the caller clears its field rather than failing.
            if (url == null)
            {
                return string.Empty;
            }

            try
            {
                var uri = new Uri(url.ToString());
                return uri.LocalPath;
            }
            catch (Exception)
            {
                // Text that Uri cannot parse also gives an empty string instead of throwing.
                return string.Empty;
            }
        }

        /// <summary>
        /// Called once from WindowDidLoad; each call adds another set of handlers, so a second call
        /// would make each click run twice.
        /// </summary>
        private void AddEvents()
        {
            btn_ok.Activated += (_, __) => btn_okClicked();
            btn_cancel.Activated += (_, __) => btn_cancelClicked();
            btn_pathUnsignedSearch.Activated += (sender, e) => OnUnsignedPathSearchClick(sender, e);
            btn_pathSignedSearch.Activated += (sender, e) => OnSignedPathSearchClick(sender, e);
            btn_certFileSearch.Activated += (sender, e) => OnCertificatePathSearchClick(sender, e);
            btn_helpCert.Activated += (sender, e) => OnBtnHelpCertClicked(sender, e);
            btn_chooseCardTerminal.Activated += (sender, e) => OnChooceCardTerminalClick(sender, e);
            // The inbox and outbox handlers take no arguments, so their lambdas drop sender and
            // args.
            btn_searchPathInbox.Activated += (_, __) => OnEmailPathSearchClick();
            btn_searchPathOutbox.Activated += (_, __) => OnEmailOutboxPathSearchClick();
        }

        /// <summary>
        /// Returns the File setting of the first RollingFileAppender in the log4net repository. If
        /// no such appender is configured, First throws an InvalidOperationException.
        /// </summary>
        private static string GetLogPath()
        {
            var appender = LogManager.GetRepository().GetAppenders().First(a => a is RollingFileAppender);
            if (appender != null)
            {
                // The cast uses "as", so a non-matching appender yields an empty string rather
                // than an exception.
                var rfa = appender as RollingFileAppender;
                return rfa != null ? rfa.File : "";
            }
            return "";
        }

        /// <summary>
        /// Each Outlet property is filled from the nib connection of the same name when the window
        /// loads.
        /// </summary>
        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_certFileSearch { get; set; }

        [Outlet]
        private NSButton btn_chooseCardTerminal { get; set; }

        [Outlet]
        private NSButton btn_helpCert { get; set; }

        [Outlet]
        private NSButton btn_ok { get; set; }

        [Outlet]
        private NSButton btn_pathSignedSearch { get; set; }

        [Outlet]
        private NSButton btn_pathUnsignedSearch { get; set; }

        [Outlet]
        private NSButton btn_searchPathInbox { get; set; }

        [Outlet]
        private NSButton btn_searchPathOutbox { get; set; }

        [Outlet]
        private NSButton chb_deleteMails { get; set; }

        [Outlet]
        private NSButton chb_requestDeliveryNotification { get; set; }

        /// <summary>
        /// The tab view that holds the settings pages; no code here reads it.
        /// </summary>
        [Outlet]
        private NSTabView SettingTabControl { get; set; }

        [Outlet]
        private NSTextField txt_cardTerminalId { get; set; }

        [Outlet]
        private NSTextField txt_certFilePath { get; set; }

        /// <summary>
        /// The secure field masks the certificate password as it is typed.
        /// </summary>
        [Outlet]
        private NSSecureTextField txt_certPassword { get; set; }

        [Outlet]
        private NSTextField txt_clientId { get; set; }

        [Outlet]
        private NSTextField txt_connectorIp { get; set; }

        [Outlet]
        private NSTextField txt_eventServicePort { get; set; }

        [Outlet]
        private NSTextField txt_ldapPort { get; set; }

        [Outlet]
        private NSSecureTextField txt_mailReceiverPassword { get; set; }

        [Outlet]
        private NSTextField txt_mailReceiverUsername { get; set; }

        [Outlet]
        private NSTextField txt_mailSenderPassword { get; set; }

        [Outlet]
        private NSTextField txt_mailSenderUsername { get; set; }

        [Outlet]
        private NSTextField txt_mandantId { get; set; }

        [Outlet]
        private NSSecureTextField txt_password { get; set; }

        [Outlet]
        private NSTextField txt_pathInbox { get; set; }

        [Outlet]
        private NSTextField txt_pathOutbox { get; set; }

        [Outlet]
        private NSTextField txt_pathSigned { get; set; }

        [Outlet]
        private NSTextField txt_pathUnsigned { get; set; }

        [Outlet]
        private NSTextField txt_Pop3Password { get; set; }

        [Outlet]
        private NSTextField txt_Pop3Port { get; set; }

        [Outlet]
        private NSTextField txt_Pop3Server { get; set; }

        [Outlet]
        private NSTextField txt_smtpServer { get; set; }

        [Outlet]
        private NSTextField txt_smtpServerPort { get; set; }

        [Outlet]
        private NSTextField txt_userId { get; set; }

        [Outlet]
        private NSTextField txt_workplace { get; set; }

        /// <summary>
        /// Disposes the managed wrapper of each outlet and sets it to null. Afterwards any property
        /// that reads a field would throw a NullReferenceException.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if (btn_certFileSearch != null)
            {
                btn_certFileSearch.Dispose();
                btn_certFileSearch = null;
            }

            if (btn_chooseCardTerminal != null)
            {
                btn_chooseCardTerminal.Dispose();
                btn_chooseCardTerminal = null;
            }

            if (btn_helpCert != null)
            {
                btn_helpCert.Dispose();
                btn_helpCert = null;
            }

            if (btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }

            if (btn_pathSignedSearch != null)
            {
                btn_pathSignedSearch.Dispose();
                btn_pathSignedSearch = null;
            }

            if (btn_pathUnsignedSearch != null)
            {
                btn_pathUnsignedSearch.Dispose();
                btn_pathUnsignedSearch = null;
            }

            if (btn_searchPathInbox != null)
            {
                btn_searchPathInbox.Dispose();
                btn_searchPathInbox = null;
            }

            if (btn_searchPathOutbox != null)
            {
                btn_searchPathOutbox.Dispose();
                btn_searchPathOutbox = null;
            }

            if (chb_deleteMails != null)
            {
                chb_deleteMails.Dispose();
                chb_deleteMails = null;
            }

            if (chb_requestDeliveryNotification != null)
            {
                chb_requestDeliveryNotification.Dispose();
                chb_requestDeliveryNotification = null;
            }

            if (SettingTabControl != null)
            {
                SettingTabControl.Dispose();
                SettingTabControl = null;
            }

            if (txt_cardTerminalId != null)
            {
                txt_cardTerminalId.Dispose();
                txt_cardTerminalId = null;
            }

            if (txt_certFilePath != null)
            {
                txt_certFilePath.Dispose();
                txt_certFilePath = null;
            }

            if (txt_certPassword != null)
            {
                txt_certPassword.Dispose();
                txt_certPassword = null;
            }

            if (txt_clientId != null)
            {
                txt_clientId.Dispose();
                txt_clientId = null;
            }

            if (txt_connectorIp != null)
            {
                txt_connectorIp.Dispose();
                txt_connectorIp = null;
            }

            if (txt_eventServicePort != null)
            {
                txt_eventServicePort.Dispose();
                txt_eventServicePort = null;
            }

            if (txt_ldapPort != null)
            {
                txt_ldapPort.Dispose();
                txt_ldapPort = null;
            }

            if (txt_mailReceiverPassword != null)
            {
                txt_mailReceiverPassword.Dispose();
                txt_mailReceiverPassword = null;
            }

            if (txt_mailReceiverUsername != null)
            {
                txt_mailReceiverUsername.Dispose();
                txt_mailReceiverUsername = null;
            }

            if (txt_mailSenderPassword != null)
            {
                txt_mailSenderPassword.Dispose();
                txt_mailSenderPassword = null;
            }

            if (txt_mailSenderUsername != null)
            {
                txt_mailSenderUsername.Dispose();
                txt_mailSenderUsername = null;
            }

            if (txt_mandantId != null)
            {
                txt_mandantId.Dispose();
                txt_mandantId = null;
            }

            if (txt_password != null)
            {
                txt_password.Dispose();
                txt_password = null;
            }

            if (txt_pathInbox != null)
            {
                txt_pathInbox.Dispose();
                txt_pathInbox = null;
            }

            if (txt_pathOutbox != null)
            {
                txt_pathOutbox.Dispose();
                txt_pathOutbox = null;
            }

            if (txt_pathSigned != null)
            {
                txt_pathSigned.Dispose();
                txt_pathSigned = null;
            }

            if (txt_pathUnsigned != null)
            {
                txt_pathUnsigned.Dispose();
                txt_pathUnsigned = null;
            }

            if (txt_Pop3Password != null)
            {
                txt_Pop3Password.Dispose();
                txt_Pop3Password = null;
            }

            if (txt_Pop3Port != null)
            {
                txt_Pop3Port.Dispose();
                txt_Pop3Port = null;
            }

            if (txt_Pop3Server != null)
            {
                txt_Pop3Server.Dispose();
                txt_Pop3Server = null;
            }

            if (txt_smtpServer != null)
            {
                txt_smtpServer.Dispose();
                txt_smtpServer = null;
            }

            if (txt_smtpServerPort != null)
            {
                txt_smtpServerPort.Dispose();
                txt_smtpServerPort = null;
            }

            if (txt_userId != null)
            {
                txt_userId.Dispose();
                txt_userId = null;
            }

            if (txt_workplace != null)
            {
                txt_workplace.Dispose();
                txt_workplace = null;
            }
        }

        /// <summary>
        /// A log4net logger named after this controller's type.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof (EArztConfigurationWindowController));
    }
}
