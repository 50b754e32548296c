/*
 * Runs the Windows Forms side of a document signing workflow on top of an inherited standalone
 * plugin. A configuration dialog loads the inherited settings, lets the user test the server,
 * directory service, card terminal and mail settings with the values currently typed in, and
 * writes everything back only on OK. A signing dialog connects its events to handlers for signing,
 * PIN actions, card refresh, remote download and sending signed PDFs by mail, and POP3 inbox and
 * outbox views handle received and sent mail. The currentSignForm field keeps at most one signing
 * dialog open at a time. A background task, started in Start and stopped in Shutdown, watches a
 * named trigger handle so another process can open that dialog or bring it to the front.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using log4net;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.ValraRo.BL;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Configuration;
using fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process;
using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.TI.Services;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.MailService;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.SignatureService;
using fenlaNex.Connect.TI.Infrastructure.Windows.Forms;
using Result = fenlaNex.Connect.TI.Services.SignatureService.Result1;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IStandalonePlugin contract, so a
    /// composition container that imports that contract can create it.
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// Holds the signing dialog while ShowSignForm has it open and is null otherwise.
        /// ShowSignForm and the trigger loop check it so that a second request brings the open
        /// dialog to the front instead of creating another one. ShowSignForm resets it to null when
        /// the connector check fails and again after the dialog closes.
        /// </summary>
        private SignForm currentSignForm = null;

        /// <summary>
        /// A single log4net logger shared by all instances; errors from every handler in this class
        /// are written through it.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(StandalonePlugin));
   

        /// <summary>
        /// Passed as the optional entropy to both ProtectedData.Protect in Crypt and
        /// ProtectedData.Unprotect in Decrypt. Both calls must get the same bytes, so changing this
        /// array makes every stored password fail to unprotect, and Decrypt then returns an empty
        /// string.
        /// </summary>
        private static readonly byte[] additionalEntropy = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        /// <summary>
        /// Der Name des lokalen Triggerevents wird mit diesem Präfix beginnen.
        /// Achtung: Eine Änderung dieses Wertes erfordert auch Änderungen an allen externen Quellcodes.
        /// </summary>
        public const string LocalTriggerEventNamePrefix = "fenlanex_connect_soldavia_ti";

        /// <summary>
        /// Mit diesem Wert wird die Zeit für <see cref="WaitHandle.WaitOne(TimeSpan)"/> angegeben.
        /// </summary>
        public const int LocalTriggerWaitTimeoutInMilliseconds = 20;

        /// <summary>
        /// Mit diesem Wert wird die Zeit für <see cref="Task.Wait(TimeSpan)"/> angegeben.
        /// </summary>
        public const int LocalTriggerShutdownTimeoutInMilliseconds = 10000;

        /// <summary>
        /// Created fresh by StartExternalTrigger and cancelled and cleared by StopExternalTrigger;
        /// its token is the only stop signal the trigger loop checks.
        /// </summary>
        private CancellationTokenSource externalTriggerCancellationSource;
        /// <summary>
        /// A cold task built by PrepareExternalTriggerTask; it runs only after StartExternalTrigger
        /// calls Start, and StopExternalTrigger waits on it before clearing it.
        /// </summary>
        private Task externalTrigger;


        /// <summary>
        /// These five device properties forward to the DeviceIdentification singleton;
        /// SignDocumentsRequestedAsync reads the same singleton directly when it sets credentials.
        /// </summary>
        protected override string DeviceKey => DeviceIdentification.Instance.DeviceKey;
        protected override string OperatingSystem => DeviceIdentification.Instance.OperatingSystem;
        protected override string OperatingSystemVersion => DeviceIdentification.Instance.OperatingSystemVersion;
        protected override string DeviceModel => DeviceIdentification.Instance.DeviceModel;
        protected override string DeviceName => DeviceIdentification.Instance.DeviceName;

        /// <summary>
        /// Returns true only when the user closes the dialog with OK, after copying every field
        /// back into the plugin settings. On cancel the settings stay as they were, apart from an
        /// empty Server that may have been created just below. The test handlers only read the
        /// form's current, unsaved values.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            // Without a configured server, an empty one is created so the form initialiser can
            // read its properties. A warning then goes through PluginInvoker, and ShowMessage does
            // nothing when PluginInvoker is null.
            if (Server == null)
            {
                Server = new FenlaNexServer
                {
                    Name = "",
                    Password = "",
                    ServerAddress = "",
                    Username = "",
                    Workstation = "",
                };
                ShowMessage("Es ist kein Remote-Server konfiguriert", PluginMessageType.Warning);
            }

            // The form starts with the current settings; the using block disposes it on every
            // path, including the early return after OK.
            using (var configurationForm = new ConfigurationForm
            {
                ServerAddress = Server.ServerAddress,
                Username = Server.Username,
                Password = Server.Password,
                Workstation = Server.Workstation,
                PathOfUnsignedFiles = PathOfUnsignedFiles,
                PathOfSignedFiles = PathOfSignedFiles,
                MandantId = MandantId,
                ClientId = ClientId,
                Workplace = Workplace,
                UserId = UserId,
                ConnectorHostIp = ConnectorHostIp,
                EventServicePort = EventServicePort,
                CertificateFilePath = CertificateFilePath,
                CertificatePassword = CertificatePassword,
                CardTerminalId = CardTerminalId,
                LdapServerPort = LdapServerPort,
                MailSenderUsername = MailSenderUsername,
                MailSenderPassword = MailSenderPassword,
                SmtpServer = SmtpServer,
                SmtpServerPort = SmtpServerPort,
                MailReceiverUsername = MailReceiverUsername,
                MailReceiverPassword = MailReceiverPassword,
                Pop3Server = Pop3Server,
                Pop3ServerPort = Pop3ServerPort,
                DeleteMailsAfterReceipt = DeleteMailsAfterReceipt,
                EmailDownloadPath = EmailDownloadPath,
                EmailOutboxPath = EmailOutboxPath,
                AutoRequestUnsignedDocuments = AutoRequestUnsignedDocuments,
                RestrictUnsignedDocumentsRequest = RestrictUnsignedDocumentsRequest,
                UnsignedDocumentSenderDoctorIds = UnsignedDocumentDoctorIds,
                RequestDeliveryNotification = RequestDeliveryNotification,
                UnsignedDocumentRequestItems = UnsignedDocumentRequestItems
            })
            {
                // Builds a temporary server from the unsaved form fields, so a test never changes
                // Server. Any exception from TestServerSettingsAsync becomes an error box that
                // shows its message.
                configurationForm.OnTestServerSettings += async (_, __) =>
                {
                    try
                    {
                        var server = new FenlaNexServer
                        {
                            Name = "",
                            Username = configurationForm.Username,
                            Password = configurationForm.Password,
                            ServerAddress = configurationForm.ServerAddress,
                            Workstation = configurationForm.Workstation,
                        };

                        await TestServerSettingsAsync(server);

                        MessageBox.Show("Verbindungstest erfolgreich!", "Verbindungstest", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show($"Verbindungstest fehlgeschlagen!{Environment.NewLine}{Environment.NewLine}{e.Message}",
                            "Verbindungstest", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };

                // Lists the doctors for the typed-in server. The wait form is disposed before
                // ShowDoctorForm runs, so it closes before the picker appears. The picker gets the
                // saved UnsignedDocumentDoctorIds as its preselection, not the form's current
                // value.
                configurationForm.OnGetDoctors += async (_, __) =>
                {
                    try
                    {
                        var server = new FenlaNexServer
                        {
                            Name = "",
                            Username = configurationForm.Username,
                            Password = configurationForm.Password,
                            ServerAddress = configurationForm.ServerAddress,
                            Workstation = configurationForm.Workstation,
                        };

                        // Assigned inside the using block so it is still available after the wait
                        // form is disposed.
                        List<DoctorInfo> doctorsInfo;
                        using (var waitForm = new ProcessWaitForm("Die Abfrage der Ärzte läuft...", "Abfrage"))
                        {
                            waitForm.Show();
                            doctorsInfo = await GetDoctors(server);
                        }

                        configurationForm.ShowDoctorForm(doctorsInfo, UnsignedDocumentDoctorIds);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show($"Bei der Abfrage der Einsender und Ärzte ist ein Fehler aufgetreten!{Environment.NewLine}" +
                            $"{Environment.NewLine}{e.Message}",
                            "Abfrage der Einsender und Ärzte", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };

                // The https check loads the client certificate from the form's path and password.
                // It sets that certificate on ServiceDirectoryCache before RefreshAsync, so the
                // refresh runs with the certificate typed into the form rather than a saved one.
                configurationForm.OnTestDirectoryService += async (_, __) =>
                {
                    try
                    {
                        var directoryServiceAddress = BuildServiceDirectoryAddress(configurationForm.ConnectorHostIp, "https");
                        var certToUse = LoadCertificate(configurationForm.CertificateFilePath,
                            configurationForm.CertificatePassword);
                        ServiceDirectoryCache.Certificate = certToUse;

                        await ServiceDirectoryCache.RefreshAsync(directoryServiceAddress);

                        // An empty result means the refresh found no services; the box points the
                        // user to the log for details and the handler stops there.
                        var serviceNames = ServiceDirectoryCache.GetServiceNames();
                        if (!serviceNames.Any())
                        {
                            MessageBox.Show($"Fehler bei der Abfrage des Verzeichnisdienstes!{Environment.NewLine}" +
                                            "Es konnten keine Services ermittelt werden." +
                                            $"{Environment.NewLine}{Environment.NewLine}" +
                                            "Nähere Informationen finden Sie im Log.",
                                            "Abfrage des Dienstverzeichnisses",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                            return;
                        }

                        // Each service's info object is appended through its string form, and all
                        // of them appear together in one message box.
                        var sb = new StringBuilder();
                        foreach (var serviceName in serviceNames)
                        {
                            var serviceInfo = ServiceDirectoryCache.GetServiceInfo(serviceName);
                            sb.Append(serviceInfo);
                        }

                        MessageBox.Show(sb.ToString(), "Abfrage des Dienstverzeichnisses", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage des Dienstverzeichnisses!",
                            "Dienstverzeichnis abfragen", e);
                    }
                };

                // The http variant sets the cache certificate to null first, so a certificate left
                // over from an earlier https check is not used for this refresh.
                configurationForm.OnTestDirectoryServiceHttp += async (_, __) =>
                {
                    try
                    {
                        var directoryServiceAddress = BuildServiceDirectoryAddress(configurationForm.ConnectorHostIp, "http");
                        ServiceDirectoryCache.Certificate = null;

                        await ServiceDirectoryCache.RefreshAsync(directoryServiceAddress);

                        var serviceNames = ServiceDirectoryCache.GetServiceNames();
                        if (!serviceNames.Any())
                        {
                            MessageBox.Show($"Fehler bei der Abfrage des Verzeichnisdienstes!{Environment.NewLine}" +
                                            "Es konnten keine Services ermittelt werden." +
                                            $"{Environment.NewLine}{Environment.NewLine}" +
                                            "Nähere Informationen finden Sie im Log.",
                                            "Abfrage des Dienstverzeichnisses",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                            return;
                        }

                        var sb = new StringBuilder();
                        foreach (var serviceName in serviceNames)
                        {
                            var serviceInfo = ServiceDirectoryCache.GetServiceInfo(serviceName);
                            sb.Append(serviceInfo);
                        }

                        MessageBox.Show(sb.ToString(), "Abfrage des Dienstverzeichnisses", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage des Dienstverzeichnisses!",
                            "Dienstverzeichnis abfragen", e);
                    }
                };

                // Builds the directory address, certificate and call context from the form's
                // values and shows the text returned by TestCardTerminalAndCardsAsync for the
                // typed CardTerminalId. Failures go through LogAndShowErrorOnConnectorAction,
                // which prefixes connector faults.
                configurationForm.OnTestCardTerminal += async (_, __) =>
                {
                    try
                    {
                        var directoryServiceAddress = BuildServiceDirectoryAddress(configurationForm.ConnectorHostIp, "https");
                        var certToUse = LoadCertificate(configurationForm.CertificateFilePath,
                            configurationForm.CertificatePassword);
                        var context = BuildCallContext(configurationForm.MandantId, configurationForm.ClientId,
                            configurationForm.Workplace, configurationForm.UserId);

                        MessageBox.Show(await TestCardTerminalAndCardsAsync(configurationForm.CardTerminalId,
                                directoryServiceAddress, certToUse, context),
                            "Abfrage des Kartenlesers", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage des Kartenlesers!",
                            "Kartenleser abfragen", e);
                    }
                };

                // Fetches the connector's card terminals with the form's settings and shows a
                // chooser. The form's CardTerminalId changes only when the user confirms with OK
                // and a terminal is selected; it is saved only if the configuration dialog is
                // later closed with OK.
                configurationForm.OnCardTerminalSelected += async (_, __) =>
                {
                    try
                    {
                        var directoryServiceAddress = BuildServiceDirectoryAddress(configurationForm.ConnectorHostIp, "https");
                        var certToUse = LoadCertificate(configurationForm.CertificateFilePath,
                            configurationForm.CertificatePassword);
                        var context = BuildCallContext(configurationForm.MandantId, configurationForm.ClientId,
                            configurationForm.Workplace, configurationForm.UserId);

                        var terminals =
                            await TestGetCardTerminalsAsync(directoryServiceAddress, certToUse, context);

                        using (var selectTerminalForm = new ChooseTerminalForm(terminals.ToArray()))
                        {
                            if (selectTerminalForm.ShowDialog() == DialogResult.OK)
                            {
                                var selectedTerminal = selectTerminalForm.SelectedTerminal;
                                if (selectedTerminal != null)
                                {
                                    configurationForm.CardTerminalId = selectedTerminal.CtId;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage der Kartenleser!",
                            "Kartenleser abfragen", e);
                    }
                };

                // Sends a test mail from the sender address to itself with no attachments, using
                // the form's SMTP settings and delivery-notification flag.
                configurationForm.OnSendTestMail += async (_, __) =>
                {
                    try
                    {
                        var from = configurationForm.MailSenderUsername
                            .Substring(0, configurationForm.MailSenderUsername.IndexOf("#"));
                        var to = from;
                        var subject = "Betreff KIM Test";
                        var body = $"Inhalt KIM Test";

                        // The fixed "SoldaVia;Lieferung;V1.0" argument is the same value that
                        // SendSignedDocument passes for real sends.
                        await SendMailAsync(
                            configurationForm.SmtpServer,
                            configurationForm.SmtpServerPort,
                            configurationForm.MailSenderUsername,
                            configurationForm.MailSenderPassword,
                            from,
                            to, subject, body,
                            "SoldaVia;Lieferung;V1.0", configurationForm.RequestDeliveryNotification, null);
                        MessageBox.Show("Emailversand erfolgreich!", "Email senden", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Emailversand fehlgeschlagen!",
                            "Email senden", e);
                    }
                };

                // Only OK commits the settings. Server.Name is not touched, so a server created
                // empty above keeps an empty name.
                if (configurationForm.ShowDialog() == DialogResult.OK)
                {
                    Server.Username = configurationForm.Username;
                    Server.Password = configurationForm.Password;
                    Server.ServerAddress = configurationForm.ServerAddress;
                    Server.Workstation = configurationForm.Workstation;
                    PathOfUnsignedFiles = configurationForm.PathOfUnsignedFiles;
                    PathOfSignedFiles = configurationForm.PathOfSignedFiles;
                    MandantId = configurationForm.MandantId;
                    ClientId = configurationForm.ClientId;
                    Workplace = configurationForm.Workplace;
                    UserId = configurationForm.UserId;
                    ConnectorHostIp = configurationForm.ConnectorHostIp;
                    EventServicePort = configurationForm.EventServicePort;
                    CertificateFilePath = configurationForm.CertificateFilePath;
                    CertificatePassword = configurationForm.CertificatePassword;
                    CardTerminalId = configurationForm.CardTerminalId;
                    LdapServerPort = configurationForm.LdapServerPort;
                    MailSenderUsername = configurationForm.MailSenderUsername;
                    MailSenderPassword = configurationForm.MailSenderPassword;
                    SmtpServer = configurationForm.SmtpServer;
                    SmtpServerPort = configurationForm.SmtpServerPort;
                    MailReceiverUsername = configurationForm.MailReceiverUsername;
                    MailReceiverPassword = configurationForm.MailReceiverPassword;
                    Pop3Server = configurationForm.Pop3Server;
                    Pop3ServerPort = configurationForm.Pop3ServerPort;
                    DeleteMailsAfterReceipt = configurationForm.DeleteMailsAfterReceipt;
                    EmailDownloadPath = configurationForm.EmailDownloadPath;
                    EmailOutboxPath = configurationForm.EmailOutboxPath;
                    AutoRequestUnsignedDocuments = configurationForm.AutoRequestUnsignedDocuments;
                    RestrictUnsignedDocumentsRequest = configurationForm.RestrictUnsignedDocumentsRequest;
                    UnsignedDocumentDoctorIds = configurationForm.UnsignedDocumentSenderDoctorIds;
                    RequestDeliveryNotification = configurationForm.RequestDeliveryNotification;
                    UnsignedDocumentRequestItems = configurationForm.UnsignedDocumentRequestItems;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true, with the selected files and the delete flag, only when the user confirms
        /// with OK. The out values are set to empty and false first, so every early return leaves
        /// them valid.
        /// </summary>
        protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteAfterSign)
        {
            filesToProcess = Array.Empty<ISignatureFileSource>();
            deleteAfterSign = false;

            // Makes sure Server exists, because the feedback handler below builds a Uri from
            // Server.ServerAddress.
            if (Server == null)
            {
                Server = new FenlaNexServer
                {
                    Name = "",
                    Password = "",
                    ServerAddress = "",
                    Username = "",
                    Workstation = "",
                };
            }

            // A second request while the dialog is open returns false and only brings the dialog
            // forward. Setting TopMost on and then off raises the window without leaving it pinned
            // above others.
            if (currentSignForm != null)
            {
                currentSignForm.TopMost = true;
                currentSignForm.Focus();
                currentSignForm.TopMost = false;

                return false;
            }

            // The certificate is loaded before the connector check because the SignForm
            // constructor needs it.
            var certToUse = LoadCertificate(CertificateFilePath, CertificatePassword);
            // signForm and currentSignForm are the same instance; setting the field here is what
            // tells other calls that a dialog is open.
            using (var signForm = currentSignForm = new SignForm(PathOfUnsignedFiles, PathOfSignedFiles,
                ConnectorHostIp, LdapServerPort, certToUse))
            {
                // If the connector cannot be started, an error is logged and shown, and the field
                // is cleared so a later call can try again.
                if (!TryStartTiEnvironment())
                {
                    var errorMessage = "Der TI-Konnektor ist nicht verbunden." + Environment.NewLine +
                                       Environment.NewLine + "Das Signieren von Dokumenten ist nicht möglich.";

                    Log.Error(errorMessage);
                    MessageBox.Show(errorMessage, "Dokumente signieren", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    currentSignForm = null;

                    return false;
                }

                // The previously chosen HBA is restored into the form and read back when the
                // dialog closes, whatever the result.
                currentSignForm.LastSelectedHba = LastSelectedHba;
                if (AutoRequestUnsignedDocuments)
                {
                    // The automatic remote download runs when the dialog is shown; it is
                    // subscribed before the card refresh, so it is invoked first.
                    currentSignForm.Shown += async (_, __) => { await DownloadDocumentsFromRemoteAsync(currentSignForm); };

                }

                // On every show the card list and the address input are refreshed, whether or not
                // the automatic download is on.
                currentSignForm.Shown += (_, __) =>
                {
                    RefreshCards(currentSignForm);
                    currentSignForm.RefreshKimAdressInput();
                };

                currentSignForm.OpenPdf = OpenPdfAsync;
                currentSignForm.SendDocumentFeedback += async (sender, args) =>
                {
                    try
                    {
                        // Feedback is sent to the configured server address; new Uri throws on an
                        // empty or malformed address, and that is caught and shown like other
                        // feedback errors.
                        await FenlaNexService.Instance.FeedbackAsync(args.DocumentFeedbacks, new Uri(Server.ServerAddress));
                    }
                    catch (Exception e)
                    {
                        LogAndShowErrorOnConnectorAction("Beim Senden der Rückmeldung ist ein Fehler aufgetreten.",
                            "Rückmeldung senden", e);
                    }
                };

                currentSignForm.RefreshCards += (_, __) => { RefreshCards(currentSignForm); };
                currentSignForm.DownloadDocumentsFromRemote += async (sender, args) =>
                    await DownloadDocumentsFromRemoteAsync(currentSignForm);
                currentSignForm.SignDocumentsRequested += async (sender, args) => await SignDocumentsRequestedAsync(currentSignForm);
                currentSignForm.PinVerify += async (sender, args) => await PinVerifyAsync(args.CardHandle, args.PinType);
                currentSignForm.PinChange += async (sender, args) => await PinChangeAsync(args.CardHandle, args.PinType);
                currentSignForm.UnblockPin += async (sender, args) => await UnblockPinAsync(args.CardHandle, args.PinType);
                currentSignForm.SendDocuments += async (_, __) => await SendDocumentsAsync(currentSignForm);

                // Connector event messages reach the form only while it is open. The finally block
                // unsubscribes even if ShowDialog throws, so the event server does not keep a
                // reference to a closed form.
                EventServer.OnMessageReceived += currentSignForm.OnEventMessageReceived;

                bool result;
                try
                {
                    // OK and cancel both keep the delete flag and the last HBA; only OK returns
                    // the selected files and true.
                    if (signForm.ShowDialog() == DialogResult.OK)
                    {
                        filesToProcess = signForm.SelectedFiles();
                        deleteAfterSign = signForm.DeleteUnsignedFilesAfterSign;
                        LastSelectedHba = currentSignForm.LastSelectedHba;
                        result = true;
                    }
                    else
                    {
                        filesToProcess = Array.Empty<ISignatureFileSource>();
                        deleteAfterSign = signForm.DeleteUnsignedFilesAfterSign;
                        LastSelectedHba = currentSignForm.LastSelectedHba;
                        result = false;
                    }
                }
                finally
                {
                    EventServer.OnMessageReceived -= currentSignForm.OnEventMessageReceived;
                }

                currentSignForm = null;
                return result;
            }
        }

        /// <summary>
        /// Signs the files selected in the dialog with the selected HBA, reports how many
        /// succeeded, removes local source files if the user asked for that, and takes the signed
        /// entries off the list. Credentials for the configured server are set on the shared
        /// FenlaNexService instance first, together with this device's identification.
        /// </summary>
        private async Task SignDocumentsRequestedAsync(SignForm signForm)
        {
            try
            {
                FenlaNexService.Instance.SetCredentials(new Uri(Server.ServerAddress), Server.Username, Server.Password,
                    DeviceIdentification.Instance.DeviceKey,
                    DeviceIdentification.Instance.OperatingSystem,
                    DeviceIdentification.Instance.OperatingSystemVersion,
                    DeviceIdentification.Instance.DeviceModel,
                    DeviceIdentification.Instance.DeviceName
                );

                // The selection is taken once before signing and is passed to SignDocumentsAsync.
                var selectedFiles = signForm.SelectedFiles();

                SignDocumentsResult result;
                using (var waitForm =
                    new ProcessWaitForm("Das Signieren der Dokumente über den Konnektor läuft...", "Signieren"))
                {
                    waitForm.Show();
                    // The wait form stays open for the whole signing call and closes when the
                    // using block ends.
                    result = await SignDocumentsAsync(signForm.SelectedHba, selectedFiles, true);
                }

                // Counts the results whose state is OK, e.g. three results with two OK shows "2/3
                // erfolgreich".
                var countSuccess = result.Results.Count(r => r.ResultState == Result.OK);
                MessageBox.Show($"Signiervorgang durchgeführt: {countSuccess}/{result.Results.Count} erfolgreich.", "Signatur",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Local source files are deleted only when the delete flag is set, at least one
                // selected file is local, and at least one result is OK; DeleteLocalSrcFiles then
                // checks each file's own result.
                if (signForm.DeleteUnsignedFilesAfterSign)
                {
                    if (selectedFiles.Any(x => x is LocalSignatureFileSource))
                    {
                        if (result.Results.Any(r => r.ResultState == Result.OK))
                        {
                            DeleteLocalSrcFiles(signForm.SelectedFiles(), result.Results);
                        }
                    }
                }

                // The form drops the entries covered by the results, and the address input is
                // refreshed to match the remaining list.
                signForm.RemoveSelectedFilesFromList(result.Results);
                signForm.RefreshKimAdressInput();
            }
            catch (Exception e)
            {
                LogAndShowErrorOnConnectorAction(
                    "Beim Signieren der Dokumente ist ein Fehler aufgetreten.",
                    "Fehler beim Signieren",
                    e);
            }
        }

        /// <summary>
        /// The three PIN handlers share one pattern: a wait form stays up while the inherited
        /// connector call runs, and any failure is logged and shown, with connector faults marked
        /// as such.
        /// </summary>
        private async Task PinVerifyAsync(string cardHandle, string pinType)
        {
            try
            {
                using (var waitForm = new ProcessWaitForm("Die Pin-Eingabe wird gestartet...", "Bitte warten..."))
                {
                    waitForm.Show();
                    await VerifyPinAsync(cardHandle, pinType);
                }
            }
            catch (Exception e)
            {
                LogAndShowErrorOnConnectorAction(
                    "Bei der Pin-Eingabe ist ein Fehler aufgetreten.",
                    "Pin eingeben",
                    e);
            }
        }

        private async Task PinChangeAsync(string cardHandle, string pinType)
        {
            try
            {
                using (var waitForm = new ProcessWaitForm("Die Pin-Änderung wird gestartet...", "Bitte warten..."))
                {
                    waitForm.Show();
                    await ChangePinAsync(cardHandle, pinType);
                }
            }
            catch (Exception e)
            {
                LogAndShowErrorOnConnectorAction(
                    "Bei der Pin-Änderung ist ein Fehler aufgetreten.",
                    "Pin ändern",
                    e);
            }
        }

        private async Task UnblockPinAsync(string cardHandle, string pinType)
        {
            try
            {
                using (var waitForm = new ProcessWaitForm("Der Entsperr-Vorgang wird gestartet...", "Bitte warten..."))
                {
                    waitForm.Show();
                    await UnBlockPinAsync(cardHandle, pinType);
                }
            }
            catch (Exception e)
            {
                LogAndShowErrorOnConnectorAction(
                    "Beim Entsperren ist ein Fehler aufgetreten.",
                    "Karte entsperren",
                    e);
            }
        }

        /// <summary>
        /// Sends every signed PDF in the top level of PathOfSignedFiles by mail, one message per
        /// recipient address. If the user asked for cleanup, it deletes the PDF and its XML
        /// description after a successful send. It stops before sending anything when neither an
        /// address nor a placeholder is set, or when no PDF has a recipient.
        /// </summary>
        private async Task SendDocumentsAsync(SignForm signForm)
        {
            if (string.IsNullOrEmpty(signForm.KimAddressPlaceholderString) && string.IsNullOrEmpty(signForm.KimAddress))
            {
                var errorMessage = "Es wurde keine KIM-Adresse eingegeben." + Environment.NewLine +
                                Environment.NewLine + "Sendevorgang wird abgebrochen!'";

                Log.Error(errorMessage);
                MessageBox.Show(errorMessage, "Signierte Dokumente senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only *.pdf files directly in the folder are collected; subfolders are ignored.
            var signedFiles = Directory.GetFiles(PathOfSignedFiles, "*.pdf", SearchOption.TopDirectoryOnly);
            var signedFileDescriptions = SignedFileDescriptionProvider.GetDescriptions(PathOfSignedFiles);
            // Descriptions without a matching PDF are dropped first, so the address lookup and the
            // cleanup only see descriptions whose file is actually sent.
            IgnoreDescriptionsWithoutSignedFile(signedFiles, signedFileDescriptions);
            var sendData = GetSignedDocumentSendData(signForm, signedFiles, signedFileDescriptions);
            // This is empty when the folder has no PDFs and also when no PDF could be given a
            // recipient.
            if (!sendData.Any())
            {
                var errorMessage = "Es wurden keine signierten Dokumente unter dem konfigurierten Pfad gefunden." +
                                Environment.NewLine + PathOfSignedFiles + Environment.NewLine + Environment.NewLine +
                                "Sendevorgang wird abgebrochen!'";
                Log.Error(errorMessage);
                MessageBox.Show(errorMessage, "Signierte Dokumente senden", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Null subject or body from the form is sent as an empty string.
            var subject = signForm.MailSubject ?? string.Empty;
            var body = signForm.MailBody ?? string.Empty;

            int sendSuccessCount = 0;
            int cleanupSuccessCount = 0;
            // Each recipient gets one mail with all its attachments. Cleanup runs only after that
            // recipient's mail succeeded, so files of failed sends stay in the folder for a retry.
            foreach (var dataToSend in sendData)
            {
                if (await SendSignedDocument(dataToSend.Key, subject, body, dataToSend.Value))
                {
                    sendSuccessCount++;

                    if (signForm.CleanupSignedFolderAfterSending)
                    {
                        if (CleanupSignedFiles(dataToSend.Value, signedFileDescriptions))
                        {
                            cleanupSuccessCount++;
                        }
                    }
                }
            }

            // The counts are per recipient mail, not per file. For example, three recipients with
            // two successful sends show "2 / 3".
            if (sendSuccessCount == 0)
            {
                MessageBox.Show("Emailversand fehlgeschlagen! " +
                                "Beim Versenden der Email ist ein Fehler aufgetreten."
                    , "Signierte Dokumente senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (sendSuccessCount == sendData.Count)
            {
                MessageBox.Show($"Emailversand erfolgreich!{Environment.NewLine}Es wurden {sendSuccessCount} Emails versendet.",
                    "Signierte Dokumente senden", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (sendSuccessCount < sendData.Count)
            {
                MessageBox.Show($"Emailversand durchgeführt: {sendSuccessCount} / {sendData.Count} erfolgreich.",
                    "Signierte Dokumente senden", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reports a cleanup problem whenever fewer recipients were cleaned up than were sent.
            // The message shows the cleanup count against the total number of recipient mails.
            if (signForm.CleanupSignedFolderAfterSending && cleanupSuccessCount != sendSuccessCount)
            {
                MessageBox.Show("Das Löschen der signierten Digitalen Muster war fehlerhaft." +
                     $"{Environment.NewLine}{cleanupSuccessCount} von {sendData.Count} Digitale Muster erfolgreich gelöscht.",
                    "Signierte Dokumente löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            signForm.RefreshKimAdressInput();
        }

        /// <summary>
        /// Removes from the list, in place, every description whose FileName does not exactly equal
        /// (case-sensitive) the file name of one of the PDFs. It collects these first and removes
        /// them in a second loop, because removing items from a List while a foreach enumerates it
        /// throws InvalidOperationException.
        /// </summary>
        private static void IgnoreDescriptionsWithoutSignedFile(string[] signedPdfFiles, List<SignedFileDescription> signedFileDescriptions)
        {
            var unignoredDescriptions = new List<SignedFileDescription>();
            foreach (var descriptionFile in signedFileDescriptions)
            {
                if (string.IsNullOrEmpty(signedPdfFiles.FirstOrDefault(x => Path.GetFileName(x).Equals(descriptionFile.FileName))))
                {
                    unignoredDescriptions.Add(descriptionFile);
                }
            }

            foreach (var description in unignoredDescriptions)
            {
                signedFileDescriptions.Remove(description);
            }
        }

        /// <summary>
        /// Returns true when SendMailAsync completes and false on any exception. Failures are only
        /// logged here; SendDocumentsAsync reports the totals afterwards.
        /// </summary>
        private async Task<bool> SendSignedDocument(string recipient, string subject, string body,
            List<KbvAttachment> attachments)
        {
            try
            {
                // As in the test mail, the From address is MailSenderUsername up to the first '#',
                // and the full value is used as the SMTP login.
                var sender = MailSenderUsername.Substring(0, MailSenderUsername.IndexOf("#"));

                using (var waitForm =
                    new ProcessWaitForm("Signierte Dokumente werden versendet...", "Dokumente senden"))
                {
                    waitForm.Show();
                    await SendMailAsync(SmtpServer, SmtpServerPort, MailSenderUsername, MailSenderPassword, sender, recipient, subject,
                        body, "SoldaVia;Lieferung;V1.0", RequestDeliveryNotification, attachments);
                }

                return true;
            }
            catch (Exception e)
            {
                Log.Error("Emailversand fehlgeschlagen!", e);
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the dialog's HBA list on the main thread through PluginInvoker; when
        /// PluginInvoker is null nothing happens. For each card it queries the PIN.CH and PIN.QES
        /// status one after the other, so n cards take 2n status calls while the wait form is
        /// shown.
        /// </summary>
        private void RefreshCards(SignForm signForm)
        {
            PluginInvoker?.InvokeOnMainThread(async () =>
            {
                try
                {
                    List<global::fenlaNex.Connect.TI.Services.Soap.EventService.Card> cards;
                    using (var waitForm = new ProcessWaitForm(
                        "Die Abfrage nach verfügbaren HBA-Karten am Konnektor läuft...", "Bitte warten..."))
                    {
                        waitForm.Show();
                        cards = await GetAvailableHbaAsync();

                        var cardList = new List<CardSelection>();
                        foreach (var card in cards)
                        {
                            var pinStatusCh = await GetPinStatusAsync(card.CardHandle, "PIN.CH");
                            var pinStatusQes = await GetPinStatusAsync(card.CardHandle, "PIN.QES");
                            cardList.Add(new CardSelection(card, pinStatusCh, pinStatusQes));
                        }

                        signForm.RefreshCardSelection(cardList);
                    }
                }
                catch (Exception e)
                {
                    LogAndShowErrorOnConnectorAction(
                        "Bei der Abfrage der verfügbaren HBA-Karten ist ein Fehler aufgetreten.",
                        "HBA abfragen",
                        e);
                }
            });
        }

        /// <summary>
        /// Deletes the local source file for each selected file whose result, matched by equal file
        /// name, is OK. Remote sources, files without a result or without OK, and paths that no
        /// longer exist are skipped.
        /// </summary>
        private void DeleteLocalSrcFiles(ISignatureFileSource[] selectedFiles, List<SignDocumentResult> signResults)
        {
            foreach (var srcFile in selectedFiles)
            {
                if (srcFile is LocalSignatureFileSource localSrcFile)
                {
                    var signResult = signResults.FirstOrDefault(r => r.FileName.Equals(srcFile.Name));
                    if (signResult != null && signResult.ResultState == Result.OK)
                    {
                        if (File.Exists(localSrcFile.FilePath))
                        {
                            File.Delete(localSrcFile.FilePath);
                            Log.Debug($"Unsignierte Datei {srcFile.Name} gelöscht.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each sent attachment's PDF and, if a description with the same file name exists,
        /// the XML file with the same base name, e.g. "a.pdf" also removes "a.xml". It returns true
        /// only if no delete threw an exception, and false when the folder does not exist.
        /// FileInfo.Delete does nothing for a missing file, so an already-removed file is not
        /// counted as an error.
        /// </summary>
        private bool CleanupSignedFiles(List<KbvAttachment> signedFiles, List<SignedFileDescription> signedFileDescriptions)
        {
            if (Directory.Exists(PathOfSignedFiles))
            {
                var errorCount = 0;

                // An exception on one file is counted and logged, and the loop continues with the
                // next attachment.
                foreach (var signedFile in signedFiles)
                {
                    try
                    {
                        var pdfFile = new FileInfo(Path.Combine(PathOfSignedFiles, signedFile.FileName));
                        pdfFile.Delete();
                        Log.Debug($"Signierte Datei unter dem Pfad {pdfFile} gelöscht.");

                        var descriptionFile = signedFileDescriptions.FirstOrDefault(x => x.FileName.Equals(Path.GetFileName(signedFile.FileName)));
                        if (descriptionFile != null)
                        {
                            var xmlFile =
                                new FileInfo(Path.Combine(PathOfSignedFiles, Path.GetFileNameWithoutExtension(descriptionFile.FileName) + ".xml"));
                            xmlFile.Delete();
                            Log.Debug($"Beschreibungsdatei für signiertes Pdf unter dem Pfad {xmlFile} gelöscht.");
                        }
                    }
                    catch (Exception e)
                    {
                        errorCount++;
                        Log.Error("Fehler beim Löschen der signierten Dateien.", e);
                    }
                }

                return errorCount == 0;
            }

            return false;
        }

        /// <summary>
        /// The trigger is started after base.Start because building the trigger task reads
        /// PluginInvoker.
        /// </summary>
        public override void Start(IPluginInvoker invoker)
        {
            base.Start(invoker);
            StartExternalTrigger();
        }

        /// <summary>
        /// The trigger is stopped before base.Shutdown, so the loop no longer dispatches to the
        /// main thread while the base class shuts down.
        /// </summary>
        public override void Shutdown()
        {
            StopExternalTrigger();
            base.Shutdown();
        }

        /// <summary>
        /// Kodiert ein Passwort für die lokalen Konfigurationsdateien
        /// </summary>
        /// <param name="password">Das zu kodierende Passwort als Klartext</param>
        /// <returns>Das kodierte Passwort im HexCode</returns>
        public override string Crypt(string password)
        {
            try
            {
                // The password's UTF-16 bytes are protected with DPAPI in CurrentUser scope, so
                // only the same Windows user can unprotect them. BitConverter.ToString gives pairs
                // like "0A-FF", and removing the dashes leaves a plain hex string such as "0AFF".
                return BitConverter.ToString(ProtectedData.Protect(Encoding.Unicode.GetBytes(password),
                    additionalEntropy, DataProtectionScope.CurrentUser)).Replace("-", "");
            }
            catch
            {
                // Any failure, including a null password, yields an empty string instead of an
                // exception.
                return "";
            }
        }

        /// <summary>
        /// Dekodiert ein Passwort aus den lokalen Konfigurationsdateien
        /// </summary>
        /// <param name="cryptedPassword">Das kodierte Passwort</param>
        /// <returns>Das dekodierte Passwort im Klartext</returns>
        public override string Decrypt(string cryptedPassword)
        {
            try
            {
                // Reverses the hex encoding from Crypt two characters at a time, e.g. "0AFF"
                // becomes the bytes 0x0A and 0xFF, and then unprotects them with the same entropy
                // and scope.
                var length = cryptedPassword.Length;
                var buffer = new byte[length / 2];
                for (var i = 0; i < length; i += 2)
                {
                    buffer[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);
                }

                var decrypted = ProtectedData.Unprotect(buffer, additionalEntropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(decrypted);
            }
            catch
            {
                // Bad hex, a different Windows user or different entropy all end here and give an
                // empty password.
                return "";
            }
        }

        /// <summary>
        /// Only forwards the message; without a PluginInvoker it is silently dropped.
        /// </summary>
        private void ShowMessage(string message, PluginMessageType type)
        {
            PluginInvoker?.ShowMessage(message, type);
        }

        /// <summary>
        /// Returns false without opening anything when the download folder is missing; otherwise it
        /// shows the inbox modally and returns true after it closes.
        /// </summary>
        protected override bool ShowEmailInbox()
        {
            if (!Directory.Exists(EmailDownloadPath))
            {
                MessageBox.Show("Das Verzeichnis für die Email-Ablage existiert nicht. Ein Email-Abruf ist nicht möglich.",
                                "Emails abrufen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            using (var emailForm = new Pop3EmailForm(EmailDownloadPath))
            {
                // Downloading is started from the inbox form, and the form refreshes its list when
                // the download finishes.
                emailForm.DownloadEmails += async (_, eventArgs) => { await OnDownloadEmailsFromServer(emailForm); };
                emailForm.ShowEmail += (_, __) =>
                {
                    using (var showEmailForm = new ShowEmailForm(emailForm.SelectedEmail, true))
                    {
                        showEmailForm.ShowDialog();
                    }
                };

                emailForm.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Works like the inbox but for EmailOutboxPath; there is no download here, only viewing
        /// saved mails.
        /// </summary>
        protected override bool ShowEmailOutbox()
        {
            if (!Directory.Exists(EmailOutboxPath))
            {
                MessageBox.Show("Das Verzeichnis für die Email-Ablage existiert nicht. Die Anzeige des Postausgangs ist nicht möglich.",
                    "Postausgang aufrufen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            using (var emailForm = new EmailOutboxForm(EmailOutboxPath))
            {
                emailForm.ShowEmail += (_, __) =>
                {
                    using (var showEmailForm = new ShowEmailForm(emailForm.SelectedEmail, false))
                    {
                        showEmailForm.ShowDialog();
                    }
                };

                emailForm.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Connects and authenticates to POP3, downloads all messages, updates
        /// delivery-notification info from the new files, and optionally deletes the messages on
        /// the server. The connection is closed in finally whenever it is still open. The inbox
        /// list is refreshed after the wait form closes, even when an error was shown.
        /// </summary>
        private async Task OnDownloadEmailsFromServer(Pop3EmailForm emailForm)
        {
            using(var waitForm = new ProcessWaitForm("Emails werden abgerufen...", "Emails abrufen"))
            {
                waitForm.Show();

                var mailPaths = new List<string>();
                try
                {
                    // The client is created outside the inner try so the finally block can check
                    // and close its connection.
                    var mailClient = new MailKitPop3Client(Pop3Server, Pop3ServerPort, null);
                    try
                    {
                        await mailClient.ConnectAsync();
                        await mailClient.AuthenticateAsync(MailReceiverUsername, MailReceiverPassword);
                        // The progress handler is attached after authentication and updates the
                        // wait form text for each downloaded message.
                        mailClient.DownloadEmailProgess += (sender, progressEventArgs) =>
                        {
                            var message = $"Email {progressEventArgs.CurrentCount} von {progressEventArgs.TotalCount} wurde abgerufen.";
                            waitForm.UpdateText(message);
                        };

                        // The message count is read once, and this same number bounds both the
                        // download loop and the deletion loop.
                        var availableMessages = mailClient.MessageCount;
                        await DownloadEmailsFromServer(mailPaths, mailClient, availableMessages);

                        // Only paths of newly downloaded files are passed on for the
                        // delivery-notification update.
                        UpdateDeliveryNotificationInfo(mailPaths);

                        await DeleteMailsOnServerIfConfigured(mailClient, availableMessages);
                    }
                    finally
                    {
                        if (mailClient.IsConnected())
                        {
                            await mailClient.DisconnectAsync();
                        }
                    }

                    MessageBox.Show($"Es wurden {mailPaths.Count} neue Emails abgerufen.",
                        "Emails abrufen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage der Emails.",
                        "Emails abrufen", e);
                }

            }

            emailForm.RefreshList();
        }

        /// <summary>
        /// Downloads every message index into EmailDownloadPath and adds to mailPaths only the
        /// returned paths that were not already present before the loop, so messages downloaded
        /// earlier are not counted again. It reconnects and re-authenticates at i = 9, 19, 29 and
        /// so on, which is before fetching the 10th, 20th and 30th message.
        /// </summary>
        private async Task DownloadEmailsFromServer(List<string> mailPaths, MailKitPop3Client mailClient, int availableMessages)
        {
            var startTime = DateTime.Now;
            // A snapshot of the *.eml files taken before downloading; the path comparison below is
            // an exact string match.
            var downloadedEmailsBefore =
                Directory.EnumerateFiles(EmailDownloadPath, "*.eml", SearchOption.TopDirectoryOnly).ToList();

            for (var i = 0; i < availableMessages; i++)
            {
                if ((i + 1) % 10 == 0)
                {
                    // Reconnect after every 10 messages
                    var timeElapsed = (DateTime.Now - startTime).TotalSeconds;
                    Log.Debug($"Es wurden {i + 1} Nachrichten abgeholt in {timeElapsed}s. Verbindnung wird erneuert.");
                    await mailClient.DisconnectAsync();
                    await mailClient.ConnectAsync();
                    await mailClient.AuthenticateAsync(MailReceiverUsername, MailReceiverPassword);
                }

                var downloadedEmail = await mailClient.DownloadMessageAsync(i, EmailDownloadPath);
                if (!downloadedEmailsBefore.Contains(downloadedEmail))
                {
                    mailPaths.Add(downloadedEmail);
                }
            }
        }

        /// <summary>
        /// Deletes message indices 0 to availableMessages - 1 only when DeleteMailsAfterReceipt is
        /// set and the client is connected and authenticated; otherwise nothing is deleted.
        /// </summary>
        private async Task DeleteMailsOnServerIfConfigured(MailKitPop3Client mailClient, int availableMessages)
        {
            if (DeleteMailsAfterReceipt && mailClient.IsConnected() && mailClient.IsAuthenticated())
            {
                if (!mailClient.IsConnected())
                {
                    await mailClient.ConnectAsync();
                    await mailClient.AuthenticateAsync(MailReceiverUsername, MailReceiverPassword);
                }

                for (var i = 0; i < availableMessages; i++)
                {
                    await mailClient.DeleteMessageAsync(i);
                }
            }
        }

        /// <summary>
        /// Shows the login dialog on the main thread and returns true only on OK. Out parameters
        /// cannot be used inside a lambda in C#, so the dialog works on local copies that are
        /// copied into the outs afterwards. storePersistent is always true; on cancel the username
        /// and password are empty.
        /// </summary>
        protected override bool AskUserForUsernameAndPasswordForServer(FenlaNexServer server, out string username,
            out string password, out bool storePersistent)
        {
            var dialogResult = false;
            username = "";
            password = "";
            storePersistent = true;

            var dialogUsername = server.Username;
            var dialogPassword = server.Password;
            var dialogStorePersistent = storePersistent;

            PluginInvoker.InvokeOnMainThread(() =>
            {
                using (var passwordForm = new EnterUsernameAndPasswordForm
                {
                    Username = dialogUsername,
                    Password = dialogPassword
                })
                {
                    if (passwordForm.ShowDialog() == DialogResult.OK)
                    {
                        dialogUsername = passwordForm.Username;
                        dialogPassword = passwordForm.Password;
                        dialogResult = true;
                    }
                    else
                    {
                        dialogResult = false;
                    }
                }
            });

            if (dialogResult)
            {
                username = dialogUsername;
                password = dialogPassword;
                storePersistent = dialogStorePersistent;
            }

            return dialogResult;
        }

        /// <summary>
        /// Unlike the login prompt, this dialog opens directly on the calling thread. On cancel it
        /// returns false with an empty code and the device not marked as trusted.
        /// </summary>
        protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
        {
            twoFactorCode = string.Empty;
            markDeviceAsTrusted = false;

            using (var twoFactorForm = new TwoFactorForm())
            {
                if (twoFactorForm.ShowDialog() == DialogResult.OK)
                {
                    twoFactorCode = twoFactorForm.TwoFactorCode;
                    markDeviceAsTrusted = twoFactorForm.MarkDeviceAsTrusted;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Logs the full exception and shows the message with its text. SOAP faults from WCF
        /// (FaultException) are prefixed so the user can tell connector errors apart from local
        /// ones.
        /// </summary>
        private void LogAndShowErrorOnConnectorAction(string message, string title, Exception exception)
        {
            Log.Error(message, exception);

            var exceptionMessage = exception is FaultException
                ? "Fehlermeldung vom Konnektor: " + exception.Message
                : exception.Message;
            MessageBox.Show(
                message + $"{Environment.NewLine}{Environment.NewLine}" + exceptionMessage,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Groups the signed PDFs by recipient. For example, a.pdf and b.pdf going to X and c.pdf
        /// going to Y give {X: [a, b], Y: [c]}. PDFs without a recipient are left out, and
        /// KbvAttachmentProvider is called on each attachment before grouping.
        /// </summary>
        private Dictionary<string, List<KbvAttachment>> GetSignedDocumentSendData(SignForm sigForm,
            string[] signedPdfFiles, List<SignedFileDescription> signedFileDescriptions)
        {
            var sendData = new Dictionary<string, List<KbvAttachment>>();

            foreach (var signedFile in signedPdfFiles)
            {
                var kbvAttachment = new KbvAttachment
                {
                    FilePath = signedFile,
                    FileName = Path.GetFileName(signedFile),
                };

                new KbvAttachmentProvider(kbvAttachment).ProvideDataForSignedSoldaviaPdf();

                var recipient = RetrieveKimAddress(sigForm, signedFile, signedFileDescriptions);
                if (!string.IsNullOrEmpty(recipient))
                {
                    if (!sendData.ContainsKey(recipient))
                    {
                        sendData.Add(recipient, new List<KbvAttachment> { kbvAttachment });
                    }
                    else
                    {
                        sendData[recipient].Add(kbvAttachment);
                    }
                }
            }

            return sendData;
        }

        /// <summary>
        /// An address typed into the form wins and is used for every file. Otherwise, when the
        /// placeholder equals the fixed lab-address text, the address comes from the file's
        /// description. In all other cases an empty string is returned and the file is skipped.
        /// SendDocumentsAsync has already made sure the placeholder is non-empty when KimAddress is
        /// empty.
        /// </summary>
        private string RetrieveKimAddress(SignForm signForm, string signedFile, List<SignedFileDescription> signedFileDescriptions)
        {
            if (!string.IsNullOrEmpty(signForm.KimAddress))
            {
                return signForm.KimAddress;
            }

            if (signForm.KimAddressPlaceholderString.Equals("verwende vom Labor festgelegte KIM-Adresse"))
            {
                var fileDescription = signedFileDescriptions.FirstOrDefault(s => s.FileName.Equals(Path.GetFileName(signedFile)));
                if (fileDescription != null)
                {
                    // A description's KimAddress may itself be empty, and the caller then skips
                    // the file in the same way.
                    return fileDescription.KimAddress;
                }
            }

            Log.Warn($"Für die signierte Datei {signedFile} konnte keine KIM-Adresse ermittelt werden. Datei wird ignoriert.");

            return string.Empty;
        }

        /// <summary>
        /// Checks the folder for unsigned files and then loads remote documents into the dialog;
        /// any error is logged and shown with its message.
        /// </summary>
        private async Task DownloadDocumentsFromRemoteAsync(SignForm signForm)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                using (var waitForm = new ProcessWaitForm("Das Abrufen der unsignierten Dokumente läuft...", "Abruf SoldaVia"))
                {
                    waitForm.Show();
                    if (string.IsNullOrWhiteSpace(PathOfUnsignedFiles))
                    {
                        MessageBox.Show("Es ist kein Ordner für Unsignierte Dateien konfiguriert!",
                            "Fehlerhafte Konfiguration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    await GetDocumentsAsync(signForm, waitForm);
                }
            }
            catch (Exception e)
            {
                Log.Error("Beim Herunterladen der unsignierten Dokumente ist ein Fehler aufgetreten.", e);
                MessageBox.Show($"Beim Herunterladen der unsignierten Dokumente ist ein Fehler aufgetreten.{Environment.NewLine}{Environment.NewLine}{e.Message}",
                    "Abruf SoldaVia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the doctors from the saved server and, if restricted, keeps only the configured
        /// ids, sorted by their string form. With none left it reports an error. With exactly one,
        /// that id is used. With several, the user must pick one and only that id is requested. For
        /// example, configured ids [4, 7] with server doctors 4, 5 and 7 leave 4 and 7, so the
        /// picker appears.
        /// </summary>
        private async Task GetDocumentsAsync(SignForm signForm, ProcessWaitForm waitForm)
        {
            var allDoctors = await GetDoctors(Server);
            int[] doctorIds;
            List<DoctorInfo> doctors;

            if (RestrictUnsignedDocumentsRequest)
            {
                var configuredDoctorIds = UnsignedDocumentDoctorIds.ToArray();
                doctors = allDoctors.Where(di => configuredDoctorIds.Contains(di.Id)).OrderBy(i => i.ToString()).ToList();
            }
            else
            {
                doctors = allDoctors.OrderBy(i => i.ToString()).ToList();
            }

            if (doctors.Count == 0)
            {
                MessageBox.Show("Es konnten keine Arzt-Informationen für die Abfrage der unsignierten " +
                                "Dokumente ermittelt werden. Ein Abruf der unsignierten Dokumente ist nicht möglich.",
                    "Abruf von SoldaVia Dokumenten.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // These ids are used as they are only when exactly one doctor remains; with several,
            // the user's choice replaces them.
            doctorIds = doctors.Select(i => i.Id).ToArray();

            if (doctors.Count > 1)
            {
                using (var doctorForm = new SelectDoctorForm(doctors))
                {
                    // The wait form is the owner, so the picker stays above it.
                    if (doctorForm.ShowDialog(waitForm) == DialogResult.OK)
                    {
                        doctorIds = new[] { doctorForm.SelectedDoctor.Id };
                    }
                    else
                    {
                        MessageBox.Show("Es wurde kein Arzt ausgewählt. Ein Abruf der unsignierten Dokumente ist nicht möglich.",
                            "Abruf von SoldaVia Dokumenten.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }
            }

            var getResult = await GetDocumentsByDoctorIdsAsync(doctorIds);

            // The returned documents go into the dialog's list before the summary is shown.
            signForm.FillDocumentsWithRemote(getResult.Documents);

            var remainingDocuments = string.Empty;
            // The server may report more documents than it returned; for example, 50 in total with
            // 20 returned mentions 30 more.
            if (getResult.TotalItemsCount > getResult.Documents.Count())
            {
                remainingDocuments = $"{Environment.NewLine}{Environment.NewLine}" +
                    $"Es sind weitere {getResult.TotalItemsCount - getResult.Documents.Count()} Dokumente auf dem Server vorhanden.";
            }

            MessageBox.Show($"Es wurden {getResult.Documents.Length} Dokumente abgerufen." +
                $"{remainingDocuments}",
                "Abruf von SoldaVia Dokumenten.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes to System.Diagnostics.Trace, prefixed with the executing assembly's name in
        /// brackets.
        /// </summary>
        protected virtual void _Trace(string text)
        {
            System.Diagnostics.Trace.WriteLine("[" + Assembly.GetExecutingAssembly().GetName().Name + "] " + text);
        }

        /// <summary>
        /// Each start creates a new cancellation source and a cold task, then starts the task
        /// explicitly.
        /// </summary>
        protected virtual void StartExternalTrigger()
        {
            _Trace("Externe Trigger werden initialisiert.");

            externalTriggerCancellationSource = new CancellationTokenSource();
            externalTrigger = PrepareExternalTriggerTask(externalTriggerCancellationSource.Token);

            _Trace("Externe Trigger werden gestartet.");
            externalTrigger.Start();
        }

        /// <summary>
        /// Cancels the loop and waits at most LocalTriggerShutdownTimeoutInMilliseconds. The loop
        /// checks the token after each short wait, so it normally ends well within that time.
        /// Task.Wait with a timeout returns false rather than throwing when the time runs out, and
        /// the fields are cleared either way.
        /// </summary>
        protected virtual void StopExternalTrigger()
        {
            _Trace("Externer Trigger wird gestoppt.");
            externalTriggerCancellationSource?.Cancel();
            externalTrigger.Wait(TimeSpan.FromMilliseconds(LocalTriggerShutdownTimeoutInMilliseconds));
            externalTrigger = null;
            externalTriggerCancellationSource = null;
            _Trace("Externer Trigger wurde gestoppt.");
        }

        /// <summary>
        /// The handle name is the prefix passed through PluginInvoker.AppendClientHash, and
        /// external code has to open the same resulting name. The returned task is not started
        /// here.
        /// </summary>
        protected virtual Task PrepareExternalTriggerTask(CancellationToken cancellationToken)
        {
            var name = PluginInvoker.AppendClientHash(LocalTriggerEventNamePrefix);
            _Trace("Externer Trigger '" + name + "' zum SoldaVia-TI-Modul wird angelegt.");
            return new Task(() => RunExternalTriggerHandler(name, cancellationToken));
        }

        /// <summary>
        /// Creates or opens the named trigger handle and polls it until cancellation. If the handle
        /// already existed, another owner is watching it, and this instance returns without
        /// watching. Each poll waits LocalTriggerWaitTimeoutInMilliseconds, so cancellation is
        /// noticed after one short wait at most.
        /// </summary>
        protected virtual void RunExternalTriggerHandler(string name, CancellationToken cancellationToken)
        {
            _Trace("Externer Trigger '" + name + "' wird gestartet.");
            bool createdNew;
            using (var waitHandle =
                new global::fenlaNex.Connect.Core.Utilities.ExternalTriggerHandle(name, out createdNew))
            {
                if (!createdNew)
                {
                    _Trace("Externer Trigger '" + name + "' existiert bereits! " +
                           "Externer Trigger wird nicht weiter überwacht.");
                    return;
                }

                while (!cancellationToken.IsCancellationRequested)
                {
                    // On a signal, the work is moved to the main thread, because forms must be
                    // created and focused there.
                    if (waitHandle.WaitOne(TimeSpan.FromMilliseconds(LocalTriggerWaitTimeoutInMilliseconds)))
                    {
                        PluginInvoker.InvokeOnMainThread(() =>
                        {
                            // With no dialog open, the signing dialog is shown, the chosen files
                            // and flags are discarded, and the handle is reset once it closes.
                            // With a dialog already open, it is only brought to the front and the
                            // handle is not reset.
                            if (currentSignForm == null)
                            {
                                ShowSignForm(out _, out _);
                                waitHandle.Reset();
                            }
                            else
                            {
                                currentSignForm.TopMost = true;
                                currentSignForm.Focus();
                                currentSignForm.TopMost = false;
                            }
                        });
                    }
                }

                _Trace("Externer Trigger '" + name + "' beendet.");
            }
        }
    }
}
