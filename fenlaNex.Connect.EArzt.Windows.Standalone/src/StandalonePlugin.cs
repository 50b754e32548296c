/*
 * Provides the Windows desktop side of a plugin for signing and sending eArztbrief documents, and
 * the class is exported through MEF as an IStandalonePlugin. Start launches a background task that
 * watches a named external trigger handle, and each signal is passed to
 * PluginInvoker.InvokeOnMainThread to open the sign dialog or raise it if it is already open. The
 * currentSignForm field is shared by that handler and ShowSignForm, and it keeps a single sign
 * dialog open at a time. Events from the sign form go to async handlers that call the connector or
 * the mail server behind wait forms and report failures in message boxes. Passwords are protected
 * with Windows DPAPI for the current user and stored as hex text, and separate dialogs handle
 * configuration, the POP3 inbox and the outbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Forms;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration;
using fenlaNex.Connect.EArzt.BL.Standalone;
using fenlaNex.Connect.EArzt.BL.Standalone.Process;
using fenlaNex.Connect.EArzt.Windows.Standalone.Configuration;
using fenlaNex.Connect.EArzt.Windows.Standalone.Process;
using fenlaNex.Connect.TI.Services;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.MailService;
using fenlaNex.Connect.TI.Services.SignatureService;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.SignatureService;
using fenlaNex.Connect.TI.Infrastructure.Windows.Forms;
using log4net;
using log4net.Appender;

namespace fenlaNex.Connect.EArzt.Windows.Standalone
{
    /// <summary>
    /// The MEF Export attribute lets a composition container discover this type under
    /// IStandalonePlugin. Settings used below, such as PathOfUnsignedFiles, MailSenderUsername or
    /// EventServer, are not declared here and are used unqualified from the base class.
    /// </summary>
    [Export(typeof(IStandalonePlugin))]
    public class StandalonePlugin : EArzt.BL.Standalone.StandalonePlugin
    {
        /// <summary>
        /// PrepareExternalTriggerTask passes this prefix through PluginInvoker.AppendClientHash to
        /// build the actual handle name, so the name watched is the extended one and not the prefix
        /// alone.
        /// </summary>
        public const string LocalTriggerEventNamePrefix = "fenlanex_connect_earztbrief";
        /// <summary>
        /// This is the length of each WaitOne in the trigger loop, and so it sets how quickly the
        /// loop sees cancellation. With 20 ms an idle loop wakes about 50 times a second, and after
        /// Cancel it exits within about one more wait.
        /// </summary>
        public const int LocalTriggerWaitTimeoutInMilliseconds = 20; // DO NOT CHANGE
        /// <summary>
        /// StopExternalTrigger waits for the handler task for at most this long. After the timeout
        /// the fields are cleared and shutdown goes on whether or not the task has ended.
        /// </summary>
        public const int LocalTriggerShutdownTimeoutInMilliseconds = 10 * 1000; // 10 seconds
        private static readonly ILog Log = LogManager.GetLogger(typeof(StandalonePlugin));

        /// <summary>
        /// This source is created in StartExternalTrigger before the task so the task can capture
        /// its token. StopExternalTrigger cancels it and then sets it back to null.
        /// </summary>
        private CancellationTokenSource externalTriggerCancellationSource;
        /// <summary>
        /// The task is set by StartExternalTrigger. StopExternalTrigger calls Wait on it without a
        /// null check, so a stop has to follow a start.
        /// </summary>
        private Task externalTrigger;
        /// <summary>
        /// This field is non-null only while ShowSignForm has its dialog open. Both the trigger
        /// handler and ShowSignForm read it to raise the existing dialog instead of opening a
        /// second one.
        /// </summary>
        private SignForm currentSignForm;

        /// <summary>
        /// Writes to System.Diagnostics.Trace with the executing assembly's name in square brackets
        /// as a prefix, so the trigger's lifecycle messages can be told apart from other trace
        /// output.
        /// </summary>
        protected virtual void _Trace(string text)
        {
            Trace.WriteLine($"[{Assembly.GetExecutingAssembly().GetName().Name}] {text}");
        }

        protected virtual void StartExternalTrigger()
        {
            _Trace("Externe Trigger werden initialisiert.");
            // The token source has to exist before the task is built, because
            // PrepareExternalTriggerTask closes over its token.
            externalTriggerCancellationSource = new CancellationTokenSource();
            externalTrigger = PrepareExternalTriggerTask(externalTriggerCancellationSource.Token);
            _Trace("Externe Trigger werden gestartet.");
            // The task comes from the Task constructor and is created unstarted, so this explicit
            // Start is what schedules RunExternalTriggerHandler on the thread pool.
            externalTrigger.Start();
        }

        protected virtual void StopExternalTrigger()
        {
            _Trace("Externer Trigger wird gestoppt.");
            // Cancelling makes the while loop in RunExternalTriggerHandler stop after its current
            // 20 ms wait, or after the main-thread call it is making returns.
            externalTriggerCancellationSource?.Cancel();
            // The Boolean result of the timed wait is ignored. A handler that is still running
            // after ten seconds does not stop the fields from being cleared.
            externalTrigger.Wait(TimeSpan.FromMilliseconds(LocalTriggerShutdownTimeoutInMilliseconds));
            externalTrigger = null;
            externalTriggerCancellationSource = null;
            _Trace("Externer Trigger wurde gestoppt.");
        }

        protected virtual Task PrepareExternalTriggerTask(CancellationToken cancellationToken)
        {
            // The handle name is the prefix as returned by PluginInvoker.AppendClientHash, so
            // PluginInvoker must already be set. Start sets it by calling base.Start before it
            // starts the trigger.
            var triggerName = PluginInvoker.AppendClientHash(LocalTriggerEventNamePrefix);
            _Trace($"Externer Trigger '{triggerName}' zum eArztbrief-Modul wird angelegt.");
            // Returns a cold task that captures the name and token. The caller has to call Start
            // before anything runs.
            return new Task(() => RunExternalTriggerHandler(triggerName, cancellationToken));
        }

        protected virtual void RunExternalTriggerHandler(string name, CancellationToken cancellationToken)
        {
            _Trace($"Externer Trigger '{name}' wird gestartet.");
            // The using statement disposes the handle when the method returns, on both the early
            // return and the normal loop exit.
            using var waitHandle = new global::fenlaNex.Connect.Core.Utilities.ExternalTriggerHandle(name, out var createdNew);
            // If the named handle was not newly created here (createdNew is false), this instance
            // leaves it alone and the task ends at once. Only the creator of the handle watches
            // it.
            if (!createdNew)
            {
                _Trace($"Externer Trigger '{name}' existiert bereits! Externer Trigger wird nicht weiter überwacht.");
                return;
            }

            // The loop exits only through cancellation. Each pass blocks for at most
            // LocalTriggerWaitTimeoutInMilliseconds, so the token is checked regularly.
            while (!cancellationToken.IsCancellationRequested)
            {
                if (waitHandle.WaitOne(TimeSpan.FromMilliseconds(LocalTriggerWaitTimeoutInMilliseconds)))
                {
                    // Forms may only be touched on the GUI thread, so all work caused by a signal
                    // is handed to PluginInvoker.InvokeOnMainThread instead of running on this
                    // pool thread.
                    PluginInvoker.InvokeOnMainThread(() =>
                    {
                        // With no dialog open, a signal opens one. ShowSignForm shows its form
                        // modally, so the Reset below runs only after that dialog has closed, or
                        // after ShowSignForm returns early.
                        if (currentSignForm == null)
                        {
                            // force to bring sign tool to foreground
                            ShowSignForm(out _, out _);
                            // reset event afterwards
                            waitHandle.Reset();
                        }
                        else
                        {
                            // This branch raises a dialog that is already open with the same
                            // TopMost on, Focus, TopMost off sequence that ShowSignForm uses.
                            currentSignForm.TopMost = true;
                            currentSignForm.Focus();
                            currentSignForm.TopMost = false;
                        }
                    });
                }
            }

            _Trace($"Externer Trigger '{name}' beendet.");
        }

        #region Overriden Get/Set Methods

        /// <summary>
        /// All five device properties return the values of the DeviceIdentification.Instance
        /// singleton. Nothing is cached in this class.
        /// </summary>
        protected override string DeviceKey => DeviceIdentification.Instance.DeviceKey;
        protected override string OperatingSystem => DeviceIdentification.Instance.OperatingSystem;
        protected override string OperatingSystemVersion => DeviceIdentification.Instance.OperatingSystemVersion;
        protected override string DeviceModel => DeviceIdentification.Instance.DeviceModel;
        protected override string DeviceName => DeviceIdentification.Instance.DeviceName;

        #endregion

        #region Plugin and Dialog Methods

        /// <summary>
        /// Copies every current setting into the form. Only on OK does it copy all of them back and
        /// return true. Cancel or close returns false and leaves every setting unchanged.
        /// </summary>
        public override Boolean ShowConfigureDialog()
        {
            using var configurationForm = new ConfigurationForm
            {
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
                RequestDeliveryNotification = RequestDeliveryNotification
            };

            // The terminal lookup uses the values typed into the open form, not the saved
            // settings, so a connection can be tested before the user confirms. The try/catch
            // inside this async lambda makes a failure show as a message box instead of escaping
            // the event handler.
            configurationForm.CardTerminalSelected += async (_, __) =>
            {
                try
                {
                    // The service directory address is built from the host IP in the form with the
                    // https scheme. The certificate and call context below also come from the form
                    // fields.
                    var hostUrl = BuildServiceDirectoryAddress(configurationForm.ConnectorHostIp, "https");

                    // Certificate
                    var certificate = LoadCertificate(configurationForm.CertificateFilePath,
                        configurationForm.CertificatePassword);
                    var callContext = BuildCallContext(configurationForm.MandantId, configurationForm.ClientId,
                        configurationForm.Workplace, configurationForm.UserId);

                    var terminalList = await TestGetCardTerminalsAsync(hostUrl, certificate, callContext);

                    // ToArray gives the chooser a snapshot of the terminals. The using statement
                    // disposes the chooser after its modal dialog closes.
                    using var terminalDialog = new ChooseTerminalForm(terminalList.ToArray());
                    if (terminalDialog.ShowDialog() == DialogResult.OK)
                    {
                        var selectedTerminal = terminalDialog.SelectedTerminal;
                        // Only the CardTerminalId in the form changes here. It is saved only if
                        // the user later confirms the configuration dialog with OK.
                        if (selectedTerminal != null)
                        {
                            configurationForm.CardTerminalId = selectedTerminal.CtId;
                        }
                    }
                }
                catch (Exception exception)
                {
                    LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage der Kartenleser!", "Kartenleser abfragen",
                        exception);
                }
            };

            if (configurationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // Each form field is written back to the matching setting, including the card terminal
            // picked in the handler above.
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
            RequestDeliveryNotification = configurationForm.RequestDeliveryNotification;
            return true;
        }

        /// <summary>
        /// The out parameters are always an empty array and false. Signing and sending happen
        /// inside the dialog's event handlers and are not passed back through them. It returns
        /// false when the sender is misconfigured, when a dialog is already open or when the TI
        /// environment fails to start, and otherwise it returns whether the dialog closed with OK.
        /// </summary>
        protected override bool ShowSignForm(out ISignatureFileSource[] filesToProcess, out bool deleteFilesAfterSign)
        {
            filesToProcess = Array.Empty<ISignatureFileSource>();
            deleteFilesAfterSign = false;

            string senderAddress;
            // MailSenderUsername must contain a '#'. The part before the first '#' becomes the
            // sender address, so "abc#def" gives "abc". A null value or a value with no '#' is
            // rejected before any form is built.
            if (MailSenderUsername == null || !MailSenderUsername.Contains("#"))
            {
                var errorMessage = $"Der Postausgang ist nicht richtig konfiguriert.{Environment.NewLine}" +
                                   $"{Environment.NewLine}" +
                                   "Das Signieren und der Versand von Dokumenten ist nicht möglich.";
                Log.Error(errorMessage);
                MessageBox.Show(errorMessage, "Dokumente signieren", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            senderAddress = MailSenderUsername.Substring(0, MailSenderUsername.IndexOf("#"));

            // if we want to force open the signing tool from external source / application
            // we need to bring it to foreground and not opening it several times e.g. user
            // has click us and also the external trigger
            if (currentSignForm != null)
            {
                currentSignForm.TopMost = true; // Required to get the form to the top (after display of messagebox)
                currentSignForm.Focus(); // Required, because otherwise when form closed the main window is focused(?)
                currentSignForm.TopMost = false; // Required, otherwise the form stays on top forever
                return false;
            }

            // currentSignForm is set before the TI check so that it already marks a dialog in
            // progress. This is why the failure branch below sets it back to null. The using
            // statement disposes the form on every exit path.
            using var signForm =
                currentSignForm = new SignForm(PathOfUnsignedFiles, PathOfSignedFiles, ConnectorHostIp, LdapServerPort,
                    senderAddress);

            // If the TI environment cannot be started, the form is never shown and is disposed by
            // the using statement.
            if (!TryStartTiEnvironment())
            {
                var errorMessage = $"Der TI-Konnektor ist nicht verbunden.{Environment.NewLine}" +
                                   $"{Environment.NewLine}" +
                                   "Das Signieren und der Versand von Dokumenten ist nicht möglich.";
                Log.Error(errorMessage);
                MessageBox.Show(errorMessage, "Dokumente signieren", MessageBoxButtons.OK, MessageBoxIcon.Error);
                currentSignForm = null;
                return false;
            }

            // The last selected HBA is handed to the form here and read back after the dialog
            // closes, so the choice carries over to the next time the dialog opens.
            signForm.LastSelectedHba = LastSelectedHba;

            // Cards are first loaded in Shown, once the dialog is visible, so the wait form from
            // RefreshCards appears over it. The RefreshCards event reloads them on request.
            signForm.Shown += (_, __) => { RefreshCards(signForm); };
            signForm.RefreshCards += (_, args) => { RefreshCards(signForm); };
            // Each action handler is an async lambda that awaits a method of this class. Those
            // methods catch and show their own errors, except the two send paths, which only
            // report failures through message boxes.
            signForm.SignSelectedDocumentsRequested += async (sender, args) =>
            {
                await SignSelectedDocuments(signForm);
            };
            signForm.PinVerify += async (sender, args) => { await PinVerifyAsync(args.CardHandle, args.PinType); };
            signForm.PinChange += async (sender, args) => { await PinChangeAsync(args.CardHandle, args.PinType); };
            signForm.UnblockPin += async (sender, args) => { await UnblockPinAsync(args.CardHandle, args.PinType); };
            signForm.SendSelectedSignedDocument += async (_, __) => { await SendSelectedSignedDocument(signForm); };
            signForm.SendAllSelectedSignedDocuments += async (_, __) => { await SendAllSignedDocuments(signForm); };

            // The form receives event service messages only while its dialog is up. The finally
            // block detaches the handler even if ShowDialog throws, so the disposed form stays
            // unsubscribed.
            EventServer.OnMessageReceived += signForm.OnEventMessageReceived;
            bool result;
            try
            {
                // ShowDialog muss auf GUI-Thread aufgerufen werden
                result = signForm.ShowDialog() == DialogResult.OK;
                // LastSelectedHba is stored only when ShowDialog returns normally.
                LastSelectedHba = signForm.LastSelectedHba;
            }
            finally
            {
                EventServer.OnMessageReceived -= signForm.OnEventMessageReceived;
            }
            // Clearing the field lets the next trigger signal or call open a fresh dialog.
            currentSignForm = null;
            return result;
        }

        /// <summary>
        /// base.Start runs first so that PluginInvoker, which the trigger uses to build its name,
        /// is available when the trigger starts.
        /// </summary>
        public override void Start(IPluginInvoker invoker)
        {
            base.Start(invoker);
            StartExternalTrigger();
        }

        /// <summary>
        /// Shutdown mirrors Start in reverse: the trigger task is cancelled and awaited before
        /// base.Shutdown runs.
        /// </summary>
        public override void Shutdown()
        {
            StopExternalTrigger();

            base.Shutdown();
        }

        #endregion

        #region Crypt-Methods

        /// <summary>
        /// This entropy is passed to both Protect and Unprotect and must be the same for both.
        /// Changing it would make every stored crypted password fail to decrypt, and Decrypt would
        /// then return "".
        /// </summary>
        private static readonly byte[] additionalEntropy = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        /// <summary>
        /// Encodes the password as UTF-16, protects it with DPAPI in CurrentUser scope and returns
        /// the bytes as uppercase hex without separators. For example, bytes 0x0A, 0xFF become
        /// "0AFF". Only the same Windows user can decrypt the result. Any exception, such as a null
        /// password, returns "".
        /// </summary>
        public override string Crypt(string password)
        {
            try
            {
                var data = Encoding.Unicode.GetBytes(password);
                var encryptedData = ProtectedData.Protect(data, additionalEntropy, DataProtectionScope.CurrentUser);
                return BitConverter.ToString(encryptedData).Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reverses Crypt by turning each pair of hex characters back into a byte and unprotecting
        /// the bytes as the current user. An odd length makes the last Substring throw, and so does
        /// a non-hex pair or a value protected by another user. Every failure returns "", so a
        /// caller cannot tell a failure apart from an empty password.
        /// </summary>
        public override string Decrypt(string cryptedPassword)
        {
            try
            {
                int NumberChars = cryptedPassword.Length;
                var bytes = new byte[NumberChars / 2];

                for (var i = 0; i < NumberChars; i += 2)
                {
                    bytes[i / 2] = Convert.ToByte(cryptedPassword.Substring(i, 2), 16);
                }

                var decryptedData = ProtectedData.Unprotect(bytes, additionalEntropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(decryptedData);
            }
            catch
            {
                return "";
            }
        }

        #endregion

        #region Card-Methods

        /// <summary>
        /// Does nothing if PluginInvoker is null. Otherwise it runs on the main thread, lists the
        /// available HBAs and asks for two PIN statuses for each card one after another. With N
        /// cards that is one list query and 2N status queries, all behind one wait form. A failure
        /// anywhere shows one error and leaves the form's card list unchanged.
        /// </summary>
        private void RefreshCards(SignForm signForm)
        {
            PluginInvoker?.InvokeOnMainThread(async () =>
            {
                try
                {
                    using var waitForm =
                        new ProcessWaitForm("Die Abfrage nach verfügbaren HBA-Karten am Konnektor läuft...",
                            "Bitte warten...");
                    waitForm.Show();

                    var availableHbaList = await GetAvailableHbaAsync();
                    var cardList = new List<CardSelection>();
                    foreach (var card in availableHbaList)
                    {
                        var pinStatusCH = await GetPinStatusAsync(card.CardHandle, "PIN.CH");
                        var pinStatusQES = await GetPinStatusAsync(card.CardHandle, "PIN.QES");

                        cardList.Add(new CardSelection(card, pinStatusCH, pinStatusQES));
                    }

                    // The form gets the whole list only after every status query has succeeded, so
                    // it is never given a partial list.
                    signForm.RefreshCardSelection(cardList);
                }
                catch (Exception exception)
                {
                    LogAndShowErrorOnConnectorAction(
                        "Bei der Abfrage der verfügbaren HBA-Karten ist ein Fehler aufgetreten.",
                        "HBA abfragen", exception);
                }
            });
        }

        #endregion

        #region Actions

        /// <summary>
        /// Deletes only the sources that are LocalSignatureFileSource and whose file exists, and
        /// skips other source types. refreshAction is called once at the end, and only if at least
        /// one file was deleted.
        /// </summary>
        private static void DeleteLocalSrcFiles(Action refreshAction, ISignatureFileSource[] selectedFiles)
        {
            var refershNeeded = false;
            foreach (var fileSource in selectedFiles)
            {
                if (fileSource is LocalSignatureFileSource localSignatureFileSource &&
                    File.Exists(localSignatureFileSource.FilePath))
                {
                    File.Delete(localSignatureFileSource.FilePath);
                    Log.Debug($"Unsignierte Datei {fileSource.Name} gelöscht.");
                    refershNeeded = true;
                }
            }

            if (refershNeeded)
            {
                refreshAction.Invoke();
            }
        }

        #endregion

        #region signing actions

        /// <summary>
        /// Builds the attachments in a fixed order: the signed PDF, the CDA XML, an optional LDT,
        /// an optional TXT and then the extra attachment files. The PDF is read from
        /// PathOfSignedFiles and all other files from PathOfUnsignedFiles. A KbvAttachmentProvider
        /// fills the type-specific data for each entry.
        /// </summary>
        private List<KbvAttachment> GetAttachmentFiles(EArztBrief eArztBrief)
        {
            var attachments = new List<KbvAttachment>();
            // PDF-Eigenschaften
            var filePath = Path.Combine(PathOfSignedFiles, eArztBrief.PdfFileName);
            var attachment = new KbvAttachment
            {
                FilePath = filePath,
                FileName = eArztBrief.PdfFileName
            };
            var kbvProvider = new KbvAttachmentProvider(attachment);
            kbvProvider.ProvideDataForEarztbriefSignedPdf();
            attachments.Add(attachment);

            // XML-Eigenschaften
            filePath = Path.Combine(PathOfUnsignedFiles, eArztBrief.CdaFileName);
            attachment = new KbvAttachment
            {
                FilePath = filePath,
                FileName = eArztBrief.CdaFileName
            };
            kbvProvider = new KbvAttachmentProvider(attachment);
            kbvProvider.ProvideDataForEarztbriefXml();
            attachments.Add(attachment);

            // LDT-Eigenschaften
            if (eArztBrief.LdtFileName != null)
            {
                filePath = Path.Combine(PathOfUnsignedFiles, eArztBrief.LdtFileName);
                attachment = new KbvAttachment
                {
                    FilePath = filePath,
                    FileName = eArztBrief.LdtFileName
                };
                kbvProvider = new KbvAttachmentProvider(attachment);
                kbvProvider.ProvideDataForEarztbriefLdt();
                attachments.Add(attachment);
            }

            // TXT-Eigenschaften
            var numberOfItems = 0;
            if (eArztBrief.TxtFileName != null)
            {
                filePath = Path.Combine(PathOfUnsignedFiles, eArztBrief.TxtFileName);
                attachment = new KbvAttachment
                {
                    FilePath = filePath,
                    FileName = eArztBrief.TxtFileName
                };
                kbvProvider = new KbvAttachmentProvider(attachment);
                kbvProvider.ProvideDataForEarztbriefTxt(++numberOfItems);
                attachments.Add(attachment);
            }

            // Anlagendateien
            foreach (var attachmentFileName in eArztBrief.AttachmentFileNames)
            {
                filePath = Path.Combine(PathOfUnsignedFiles, attachmentFileName);
                attachment = new KbvAttachment
                {
                    FilePath = filePath,
                    FileName = attachmentFileName
                };
                kbvProvider = new KbvAttachmentProvider(attachment);
                kbvProvider.ProvideDataForEarztbriefAttachment(++numberOfItems);
                attachments.Add(attachment);
            }

            return attachments;
        }

        /// <summary>
        /// Turns the selected briefs into local sources for their PDFs and signs them with the
        /// form's selected HBA, passing false as the third argument. It logs the result for each
        /// brief, shows an "ok/total" summary and refreshes the unsigned list with true. Any
        /// exception shows a single connector error.
        /// </summary>
        private async Task SignSelectedDocuments(SignForm signForm)
        {
            try
            {
                EArztBrief[] selectedFiles = signForm.SelectedFiles();
                ISignatureFileSource[] filesToSign = GetFilesToSign(selectedFiles);
                SignDocumentsResult results;
                // The using block closes the wait form as soon as signing finishes, before the
                // result message box appears.
                using (var waitForm =
                    new ProcessWaitForm("Das Signieren des eArztbriefs über den Konnektor läuft...", "Signieren"))
                {
                    waitForm.Show();
                    waitForm.BringToFront();
                    results = await SignDocumentsAsync(signForm.SelectedHba, filesToSign, false);
                }

                LogResultItems(selectedFiles, results.Results);

                // The total shown is the number of results returned, not the number of briefs
                // selected. For example, three results with two OK show "2/3".
                var successfullCount = results.Results.Count(r => r.ResultState == Result1.OK);
                MessageBox.Show($"Signiervorgang durchgeführt: {successfullCount}/{results.Results.Count} erfolgreich.",
                    "Signatur", MessageBoxButtons.OK, MessageBoxIcon.Information);

                signForm.OnRefreshUnsignedFilesList(true);
            }
            catch (Exception exception)
            {
                LogAndShowErrorOnConnectorAction("Beim Signieren der Dokumente ist ein Fehler aufgetreten.",
                    "Fehler beim Signieren", exception);
            }
        }

        /// <summary>
        /// The wait form stays open while the connector's PIN verification is awaited and is
        /// disposed afterwards. Errors are shown the same way as for the other connector actions.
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
            catch (Exception exception)
            {
                LogAndShowErrorOnConnectorAction("Bei der Pin-Eingabe ist ein Fehler aufgetreten.", "Pin eingeben",
                    exception);
            }
        }

        /// <summary>
        /// Uses the same pattern as PinVerifyAsync, but for changing the PIN of the given card
        /// handle and PIN type.
        /// </summary>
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
            catch (Exception exception)
            {
                LogAndShowErrorOnConnectorAction("Bei der Pin-Änderung ist ein Fehler aufgetreten.", "Pin ändern",
                    exception);
            }
        }

        /// <summary>
        /// Uses the same pattern as PinVerifyAsync, but calls UnBlockPinAsync for the given card
        /// handle and PIN type.
        /// </summary>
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
            catch (Exception exception)
            {
                LogAndShowErrorOnConnectorAction("Beim Entsperren ist ein Fehler aufgetreten.", "Karte entsperren",
                    exception);
            }
        }

        /// <summary>
        /// Each brief is matched to the first result whose FileName equals its PdfFileName. A brief
        /// with no matching result is not logged. The Guid identifies the brief in the log, or
        /// ToString is used when the Guid is null.
        /// </summary>
        private void LogResultItems(EArztBrief[] signFiles, List<SignDocumentResult> results)
        {
            foreach (var signFile in signFiles)
            {
                var result = results.FirstOrDefault(r => signFile.PdfFileName.Equals(r.FileName));
                if (result != null)
                {
                    if (result.ResultState == Result1.OK)
                    {
                        Log.Info("eArztBrief erfolgreich signiert > " + (signFile.Guid ?? signFile.ToString()));
                    }
                    else
                    {
                        Log.Info("Signatur für eArztBrief fehlgeschlagen > " + (signFile.Guid ?? signFile.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Each selected brief gives one source for its PDF in PathOfUnsignedFiles. A missing file
        /// is only logged as a warning and still added, so the number of sources always equals the
        /// number of selected briefs.
        /// </summary>
        private ISignatureFileSource[] GetFilesToSign(EArztBrief[] selectedFiles)
        {
            var filesToSign = new List<ISignatureFileSource>();

            // Fuelle die Liste mit den zu signierenden Dateien
            foreach (var signFile in selectedFiles)
            {
                var filePath = Path.Combine(PathOfUnsignedFiles, signFile.PdfFileName);
                if (!File.Exists(filePath))
                {
                    var message =
                        $"Der ausgewählte eArztbrief ({signFile.PdfFileName}) ist nicht vollständig.{Environment.NewLine}{Environment.NewLine}Signiervorgang ist für diese Datei nicht möglich!'";
                    Log.Warn(message);
                }

                filesToSign.Add(new LocalSignatureFileSource(filePath, signFile.PdfFileName));
            }

            return filesToSign.ToArray();
        }

        /// <summary>
        /// Sends only the first selected brief. It needs a non-empty KIM address in the form and a
        /// brief that is valid and signed. Subject and body come from the form, with null replaced
        /// by an empty string. On success the files may be deleted and the list is refreshed. On
        /// failure the message points to the log file.
        /// </summary>
        private async Task SendSelectedSignedDocument(SignForm signForm)
        {
            var selectedEArztBrief = signForm.SelectedFiles().First();
            if (string.IsNullOrEmpty(signForm.KimAddress))
            {
                var message =
                    $"Es wurde keine KIM-Adresse für den Empfänger festgelegt.{Environment.NewLine}{Environment.NewLine}Sendevorgang wird abgebrochen!'";
                Log.Error(message);
                MessageBox.Show(message, "eArztbrief senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!selectedEArztBrief.IsValid(PathOfUnsignedFiles) || !selectedEArztBrief.IsSigned)
            {
                var message =
                    $"Der ausgewählte eArztbrief ist nicht vollständig oder wurde noch nicht signiert.{Environment.NewLine}{Environment.NewLine}Sendevorgang wird abgebrochen!'";
                Log.Error(message);
                MessageBox.Show(message, "eArztbrief senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var subject = signForm.MailSubject ?? string.Empty;
            var body = signForm.MailBody ?? string.Empty;

            // The attachment list built here is used both for the mail and as the list of paths
            // that CleanupFilesAfterSend later deletes.
            var attachments = GetAttachmentFiles(selectedEArztBrief);

            // Sendevorgang
            var success = await SendSignedDocument(selectedEArztBrief, subject, body, attachments,
                signForm.RequestDeliveryNotification, signForm.KimAddress);

            // Rückmeldung über den Vorgang
            if (success)
            {
                MessageBox.Show($"Emailversand erfolgreich!", "eArztbrief senden", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                signForm.CleanupUnsignedFileList();
                // Soll nach versuch gelöscht werden?
                if (signForm.CleanupFilesAfterSending)
                {
                    var successCleanup =
                        CleanupFilesAfterSend(signForm, selectedEArztBrief, attachments.Select(f => f.FilePath).ToList());
                    if (!successCleanup)
                    {
                        MessageBox.Show(
                            $"Das Löschen des signierten eArztbriefs war fehlerhaft.{Environment.NewLine}{Environment.NewLine}" +
                            "Nähere Information finden Sie im Protokoll:" + GetLogPath(), "eArztbrief löschen",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                signForm.OnRefreshUnsignedFilesList(false); // keine signierte Datei mehr zum Löschen vorhanden
            }
            else
            {
                MessageBox.Show(
                    $"Der Versand des eArztbriefs war fehlerhaft.{Environment.NewLine}{Environment.NewLine}" +
                    "Nähere Information finden Sie im Protokoll:" + GetLogPath(),
                    "eArztbrief senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends every signed brief in the form. Unlike the single-send path it checks only
        /// IsSigned and not IsValid. Each brief goes to its own Recipient, and a failed send is
        /// logged but does not stop the loop. Two summary messages are shown at the end: one for
        /// sending and one for cleanup.
        /// </summary>
        private async Task SendAllSignedDocuments(SignForm signForm)
        {
            var allItems = signForm.AllFiles().Where(i => i.IsSigned).ToList();
            if (!allItems.Any())
            {
                MessageBox.Show(
                    $"Es steht kein eArztbrief für den Versand zur Verfügung. Entweder er ist unvollständig oder nicht signiert.",
                    "eArztbriefe senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var subject = signForm.MailSubject ?? string.Empty;
            var body = signForm.MailBody ?? string.Empty;

            var sendSuccessCount = 0;
            var cleanupSuccessCount = 0;

            foreach (var eArztbrief in allItems)
            {
                var attachments = GetAttachmentFiles(eArztbrief);
                // The brief's own Title and BodyText take precedence. The form's subject and body
                // are used only when these are null.
                var subjectToUse = eArztbrief.Title ?? subject;
                var bodyToUse = eArztbrief.BodyText ?? body;
                // No receiver address is passed here, so SendSignedDocument falls back to
                // eArztbrief.Recipient.
                if (await SendSignedDocument(eArztbrief, subjectToUse, bodyToUse, attachments,
                        signForm.RequestDeliveryNotification))
                {
                    sendSuccessCount++;
                    signForm.CleanupUnsignedFileList();
                    if (signForm.CleanupFilesAfterSending &&
                        CleanupFilesAfterSend(signForm, eArztbrief, attachments.Select(f => f.FilePath).ToList()))
                    {
                        cleanupSuccessCount++;
                    }

                    signForm.OnRefreshUnsignedFilesList(false); // keine signierte Datei mehr zum Löschen vorhanden
                }
            }

            // The mail is reported as fully successful only if every signed brief was sent. For
            // example, 3 of 5 sent shows the error with "3 von 5".
            if (sendSuccessCount == allItems.Count)
            {
                MessageBox.Show($"Emailversand erfolgreich!{Environment.NewLine}Es wurden {sendSuccessCount} eArztbriefe versendet.",
                    "eArztbrief senden", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Der Versand der eArztbriefe war fehlerhaft." +
                                $"{Environment.NewLine}{sendSuccessCount} von {allItems.Count} eArztbriefe erfolgreich versendet." +
                                $"{Environment.NewLine}{Environment.NewLine}Nähere Information finden Sie im Protokoll:" +
                                GetLogPath(),
                    "eArztbrief senden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cleanup is attempted only for briefs that were sent, and a mismatch with the sent
            // count raises the message. The count shown is compared against all items, so 4 sent
            // and 3 cleaned out of 5 reads "3 von 5".
            if (signForm.CleanupFilesAfterSending && cleanupSuccessCount != sendSuccessCount)
            {
                MessageBox.Show("Das Löschen der signierten eArztbriefe war fehlerhaft." +
                                $"{Environment.NewLine}{cleanupSuccessCount} von {allItems.Count} eArztbriefe erfolgreich gelöscht." +
                                $"{Environment.NewLine}{Environment.NewLine}Nähere Information finden Sie im Protokoll:" +
                                GetLogPath(), "eArztbrief löschen",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns a newline followed by the File of the first log4net RollingFileAppender, or an
        /// empty string if none is configured. This lets error messages point to the log file when
        /// one exists.
        /// </summary>
        private static string GetLogPath()
        {
            var logInformation = string.Empty;
            var appender = LogManager.GetRepository().GetAppenders().FirstOrDefault(a => a is RollingFileAppender);
            if (appender != null)
            {
                var fileAppender = appender as RollingFileAppender;
                logInformation = $"{Environment.NewLine}{fileAppender.File}";
            }

            return logInformation;
        }

        /// <summary>
        /// Returns true once SendMailAsync completes and false on any exception. Failures are only
        /// logged here, and the callers show the messages. If no explicit receiver is given, the
        /// brief's Recipient is used.
        /// </summary>
        private async Task<bool> SendSignedDocument(EArztBrief eArztbrief, string subject, string body,
            List<KbvAttachment> attachments, bool requestDeliveryNotification, string receiverAdrress = null)
        {
            try
            {
                // The sender address is worked out again from MailSenderUsername, the text before
                // the '#'. If there is no '#', IndexOf returns -1 and Substring throws, which ends
                // up as a false return. The full username, '#' included, is used as the SMTP
                // login.
                var senderAddress = MailSenderUsername.Substring(0, MailSenderUsername.IndexOf("#"));
                var receiverAddress = receiverAdrress ?? eArztbrief.Recipient;

                using (var waitForm = new ProcessWaitForm("eArztbrief wird versendet...", "eArztbrief senden"))
                {
                    waitForm.Show();
                    await SendMailAsync(SmtpServer, SmtpServerPort, MailSenderUsername, MailSenderPassword, senderAddress,
                        receiverAddress, subject, body, "Arztbrief;VHitG-Versand;V1.2", requestDeliveryNotification,
                        attachments, eArztbrief.Guid);
                }

                Log.Info("eArztbrief erfolgreich versendet! > " + (eArztbrief.Guid ?? eArztbrief.ToString()));
                return true;
            }
            catch (Exception exception)
            {
                Log.Error("Versand des eArztbriefes fehlgeschlagen! > " + (eArztbrief.Guid ?? eArztbrief.ToString()),
                    exception);
            }

            return false;
        }

        /// <summary>
        /// Adds the trigger file and the PDF from PathOfUnsignedFiles to the given list, changing
        /// the caller's list, and then tries to delete each path on its own. It returns true only
        /// if no delete threw. File.Delete does not throw for a missing file in an existing folder,
        /// so such a file counts as deleted.
        /// </summary>
        private bool CleanupFilesAfterSend(SignForm signForm, EArztBrief eArztbrief, List<string> attachments)
        {
            // mit in die Liste für das Löschen reinnehmen
            attachments.Add(Path.Combine(PathOfUnsignedFiles, eArztbrief.TriggerFileName));
            attachments.Add(Path.Combine(PathOfUnsignedFiles, eArztbrief.PdfFileName));

            var successCount = 0;
            foreach (var file in attachments)
            {
                try
                {
                    File.Delete(file);
                    successCount++;
                }
                catch (Exception e)
                {
                    Log.Error($"Löschen der eArztbrief Datei ({file}) fehlgeschlagen!", e);
                }
            }

            return successCount == attachments.Count;
        }

        /// <summary>
        /// Logs the message with the exception, then shows the message and the exception text. A
        /// WCF FaultException is marked as a message from the connector, and any other exception's
        /// Message is shown as it is.
        /// </summary>
        private void LogAndShowErrorOnConnectorAction(string message, string title, Exception exception)
        {
            Log.Error(message, exception);
            var errorMessage = exception is FaultException
                ? $"Fehlermeldung vom Konnektor: {exception.Message}"
                : exception.Message;
            MessageBox.Show($"{message}{Environment.NewLine}{Environment.NewLine}{errorMessage}", title,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Email methods

        /// <summary>
        /// Refuses to open the inbox when EmailDownloadPath does not exist. The download handler is
        /// async and runs while the modal list dialog stays open, and selecting a mail opens a
        /// nested modal viewer.
        /// </summary>
        protected override bool ShowEmailInbox()
        {
            // prüfe ob der Ordner für die Email-Ablage existiert
            if (!Directory.Exists(EmailDownloadPath))
            {
                MessageBox.Show("Das Verzeichnis für die Email-Ablage existiert nicht. Ein Email-Abruf ist nicht möglich.",
                    "Emails abrufen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            using var emailForm = new Pop3EmailForm(EmailDownloadPath);
            emailForm.DownloadEmails += async (_, eventArgs) => { await OnDownloadEmailsFromServer(emailForm); };
            emailForm.ShowEmail += (_, __) =>
            {
                using var showEmailForm = new ShowEmailForm(emailForm.SelectedEmail, true);
                showEmailForm.ShowDialog();
            };
            emailForm.ShowDialog();

            return true;
        }

        /// <summary>
        /// Works like ShowEmailInbox, but for EmailOutboxPath and with no download action. The
        /// viewer gets false as its second argument.
        /// </summary>
        protected override bool ShowEmailOutbox()
        {
            // prüfe ob der Ordner für die Email-Ablage existiert
            if (!Directory.Exists(EmailOutboxPath))
            {
                MessageBox.Show(
                    "Das Verzeichnis für die Email-Ablage existiert nicht. Die Anzeige des Postausgangs ist nicht möglich.",
                    "Postausgang aufrufen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            using var emailForm = new EmailOutboxForm(EmailOutboxPath);
            emailForm.ShowEmail += (_, __) =>
            {
                using var showEmailForm = new ShowEmailForm(emailForm.SelectedEmail, false);
                showEmailForm.ShowDialog();
            };
            emailForm.ShowDialog();

            return true;
        }

        /// <summary>
        /// Connects and authenticates, downloads the messages and updates the delivery notification
        /// info from the new files. It then deletes the messages on the server if that is
        /// configured. The finally block disconnects whenever a connection is still open. The list
        /// is refreshed even after a failure.
        /// </summary>
        private async Task OnDownloadEmailsFromServer(Pop3EmailForm emailForm)
        {
            using (var waitForm = new ProcessWaitForm("Emails werden abgerufen...", "Emails abrufen"))
            {
                waitForm.Show();
                var mailPaths = new List<string>();
                try
                {
                    var mailClient = new MailKitPop3Client(Pop3Server, Pop3ServerPort);
                    try
                    {
                        await mailClient.ConnectAsync();
                        await mailClient.AuthenticateAsync(MailReceiverUsername, MailReceiverPassword);

                        // The progress handler is attached after authentication and before
                        // downloading, and it updates the wait form text with the current and
                        // total counts.
                        mailClient.DownloadEmailProgess += (sender, progressEventArgs) =>
                        {
                            var text =
                                $"Email {progressEventArgs.CurrentCount} von {progressEventArgs.TotalCount} wurde abgerufen.";
                            waitForm.UpdateText(text);
                        };
                        // The message count is read once. Both the download loop and the delete
                        // loop use this number, so messages that arrive during the run are neither
                        // downloaded nor deleted.
                        var availableMessages = mailClient.MessageCount;
                        await DownloadEmailsFromServer(mailPaths, mailClient, availableMessages);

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

                    MessageBox.Show($"Es wurden {mailPaths.Count} neue Emails abgerufen.", "Emails abrufen",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exception)
                {
                    LogAndShowErrorOnConnectorAction("Fehler bei der Abfrage der Emails.", "Emails abrufen", exception);
                }
            }

            // reload list
            emailForm.RefreshList();
        }

        /// <summary>
        /// Takes a snapshot of the .eml files already in EmailDownloadPath and downloads messages
        /// by index. A path is reported as new only if it was not in the snapshot. The connection
        /// is renewed before every tenth message, at indexes 9, 19 and so on, so 25 messages cause
        /// two reconnects.
        /// </summary>
        private async Task DownloadEmailsFromServer(List<string> mailPaths, MailKitPop3Client mailClient,
            int availableMessages)
        {
            var startTime = DateTime.Now;
            var downloadedEmailsBefore = Directory
                .EnumerateFiles(EmailDownloadPath, "*.eml", SearchOption.TopDirectoryOnly).ToList();
            for (var i = 0; i < availableMessages; i++)
            {
                if ((i + 1) % 10 == 0)
                {
                    var allTime = (DateTime.Now - startTime).TotalSeconds;
                    Log.Debug($"Es wurden {(i + 1)} Nachrichten abgeholt in {allTime}s. Verbindnung wird erneuert.");
                    await mailClient.DisconnectAsync();
                    await mailClient.ConnectAsync();
                    await mailClient.AuthenticateAsync(MailReceiverUsername, MailReceiverPassword);
                }

                var mailPath = await mailClient.DownloadMessageAsync(i, EmailDownloadPath);
                // Paths are compared with exact string equality against the snapshot. A message
                // saved to the same path as an existing file is therefore downloaded but not
                // counted.
                if (!downloadedEmailsBefore.Contains(mailPath))
                {
                    mailPaths.Add(mailPath);
                }
            }
        }

        /// <summary>
        /// Deletes only when DeleteMailsAfterReceipt is set and the client is still connected and
        /// authenticated. It deletes indexes 0 to availableMessages - 1, the same range that was
        /// downloaded.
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

        #endregion
    }
}
