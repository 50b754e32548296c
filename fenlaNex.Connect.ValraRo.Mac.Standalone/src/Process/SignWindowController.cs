/*
 * Runs a signing dialog: it lists PDF documents found under a local folder or fetched from a
 * remote server, previews the selected one, checks the smart card's QES application and PIN, and
 * then hands the ticked documents to a sign-process worker shown in a nested modal window. The
 * document table and text fields sit behind properties that keep the sign and open buttons in step
 * through UpdateButtonStates. That method depends on canQES, which only the PIN check sets.
 * Setting Txt_PathUnsigned rebuilds the table from the folder, while the remote button and a
 * finished remote signing rebuild it from the server after a login. Every card operation connects
 * the reader and disconnects it in a finally block.
 */
using AppKit;

using Foundation;

using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.ValraRo.BL.Services;

using log4net;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;

using WebKit;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    [Register("SignWindowController")]
    public class SignWindowController: NSWindowController, ISignController
    {
        /// <summary>
        /// One logger shared by all instances, used for every error that is also shown to the user
        /// in a dialog.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(SignWindowController));

        /// <summary>
        /// Only UpdateCardFields recomputes this flag. It is reset to false at the start of each
        /// PIN check and becomes true only once the card has returned a certificate after a correct
        /// PIN. It gates btn_sign together with the other conditions in UpdateButtonStates.
        /// </summary>
        private bool canQES = false;

        /// <summary>
        /// Used by the Xamarin.Mac runtime when it wraps an existing native instance.
        /// </summary>
        public SignWindowController(IntPtr handle): base(handle)
        {
        }

        /// <summary>
        /// Used when the controller is unarchived from a nib or storyboard.
        /// </summary>
        [Export("initWithCoder:")]
        public SignWindowController(NSCoder coder): base(coder)
        {
        }

        /// <summary>
        /// Creates the controller and loads its window from the nib named "SignWindow".
        /// </summary>
        public SignWindowController(): base("SignWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is never vetoed. WillClose forwards to OnClose, so an owner running this
            // window modally can stop the modal loop, the same pattern this file uses for its own
            // child windows.
            Window.WindowShouldClose = _ => true;
            Window.WillClose         += (sender, e) => OnClose?.Invoke(sender, e);
        }

        public override void WindowDidLoad()
        {
            // Subscribers run before the previews are hidden and before the button handlers below
            // are attached. Anything they set, such as Txt_PathUnsigned, therefore fills the table
            // first.
            OnLoadDone?.Invoke(this, EventArgs.Empty);

            // Both web views start hidden and Open stays disabled until a row is selected and
            // UpdateButtonStates runs.
            previewWebView.Hidden = true;
            signaturePictureWebView.Hidden = true;
            btn_openPdf.Enabled = false;

            base.WindowDidLoad();

            // ShowPdfFile only raises OnPdfFileChanged, and this handler does the async loading.
            // Until WindowDidLoad has run, calling ShowPdfFile does nothing.
            OnPdfFileChanged          += async (_, __) => await ShowPdfFileAsync();
            btn_updateFromRemote.Activated += async (@_, __) => await this.BtnUpdateFromRemoteClickedAsync();

            btn_sign.Activated      += async (@_, __) => await this.BtnSignClicked();
            btn_openPdf.Activated   += async (@_, __) => await this.BtnOpenPdfClicked();
        }

        /// <summary>
        /// Runs the nested modal windows on the main thread. It must be set before signing or
        /// before the reader settings action fires.
        /// </summary>
        public IPluginInvoker PluginInvoker { get; set; }

        /// <summary>
        /// Becomes true only after DoSignSelectedPdfsAsync returns without throwing, right before
        /// the window closes. Cancel and every error path leave it false.
        /// </summary>
        public bool OkResult { get; private set; }

        public event EventHandler OnLoadDone;

        public event EventHandler OnClose;

        public event EventHandler OnPdfFileChanged;

        #region ISignController-Implementation

        #region Properties

        /// <summary>
        /// The setter rescans the folder through OnUnsignedPathChanged even when the value is
        /// unchanged. That clears and refills the table and hides the preview.
        /// </summary>
        public string Txt_PathUnsigned
        {
            get => txt_pathUnsigned.StringValue ?? string.Empty;
            set
            {
                txt_pathUnsigned.StringValue = value ?? string.Empty;
                OnUnsignedPathChanged();
            }
        }

        /// <summary>
        /// Unlike Txt_PathUnsigned, this setter does not refresh the buttons, so the caller has to
        /// call UpdateButtonStates.
        /// </summary>
        public string Txt_PathSigned
        {
            get => txt_pathSigned.StringValue ?? string.Empty;
            set => txt_pathSigned.StringValue = value ?? string.Empty;
        }

        public bool DeleteAfterSign
        {
            // Only the On state reads as true, so a mixed checkbox state counts as false.
            get => chb_deleteAfterSign.State == NSCellStateValue.On;
            set => chb_deleteAfterSign.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
        }

        public string Txt_CertficateSubject
        {
            get => txt_certificateSubject.StringValue ?? string.Empty;
            set => txt_certificateSubject.StringValue = value ?? string.Empty;
        }

        /// <summary>
        /// Read by the PIN check in UpdateCardFields and passed as CardPin to the sign worker.
        /// Changing it does not reset canQES.
        /// </summary>
        public string Txt_Pin
        {
            get => txt_pin.StringValue ?? string.Empty;
            set => txt_pin.StringValue = value ?? string.Empty;
        }

        public string Txt_Reason
        {
            get => txt_reason.StringValue ?? string.Empty;
            // Refreshes the button states after the text is written.
            set
            {
                txt_reason.StringValue = value ?? string.Empty;
                UpdateButtonStates();
            }
        }

        public string Txt_Location
        {
            get => txt_location.StringValue ?? string.Empty;
            // Location is one of the conditions for enabling btn_sign, so the setter refreshes the
            // buttons.
            set
            {
                txt_location.StringValue = value ?? string.Empty;
                UpdateButtonStates();
            }
        }

        public string Txt_LocationDescription
        {
            get => txt_locationDescription.StringValue ?? string.Empty;
            set => txt_locationDescription.StringValue = value ?? string.Empty;
        }

        /// <summary>
        /// Supplies the address and credentials for AuthenticateOnFenlaNex. The remote button stops
        /// with a warning when the address is blank.
        /// </summary>
        public fenlaNex.Connect.ValraRo.BL.Configuration.FenlaNexServer Server { get; internal set; }

        /// <summary>
        /// Set by the signature-picture picker and reset to null when the chosen file cannot be
        /// loaded. It is passed to the worker only when it is not blank.
        /// </summary>
        public string SignatureGraphicFileName { get; private set; }

        /// <summary>
        /// A null reader makes UpdateCardFields report that no card is inserted and disable
        /// signing. Signing dereferences it directly, so it must be set before btn_sign can be
        /// used.
        /// </summary>
        public ISmartCardManager CardReader { get; set; }

        /// <summary>
        /// This property assumes the table's data source is a FileSourceSelectionDataSource. Before
        /// the first fill it is null and this getter throws, so UpdateButtonStates checks it first.
        /// </summary>
        public ISignatureFileSource[] SelectedFiles
        {
            get
            {
                // Builds a new array on each call from the ticked rows, in table order. For
                // example, three rows with the first and third ticked yield two sources.
                return (tableView_documents.DataSource as FileSourceSelectionDataSource).Documents.Where(doc => doc.IsSelected).Select(d => d.SignatureFileSource).ToArray();
            }
        }

        /// <summary>
        /// Receives the last used reason and location after a signing run.
        /// </summary>
        public StandalonePlugin Plugin { get; internal set; }

        /// <summary>
        /// Opens the selected document outside the dialog. If it is unset, awaiting the null result
        /// throws, and the catch in BtnOpenPdfClicked shows that as an error dialog.
        /// </summary>
        public Func<ISignatureFileSource, Task> OpenPdf { get; set; }

        #endregion

        public void ShowPdfFile()
        {
            OnPdfFileChanged?.Invoke(null, EventArgs.Empty);
        }

        private async Task ShowPdfFileAsync()
        {
            var selectedRow = tableView_documents.SelectedRow;
            // SelectedRow is -1 when nothing is selected, and the preview is then left unchanged.
            if (selectedRow < 0)
            {
                return;
            }

            Uri documentUrl = null;

            var dataSource = (FileSourceSelectionDataSource)tableView_documents.DataSource;
            var document = dataSource.Documents[(int)selectedRow];

            if (document.SignatureFileSource is LocalSignatureFileSource)
            {
                var fs = (LocalSignatureFileSource)document.SignatureFileSource;

                documentUrl = new Uri("file://" + fs.FilePath);
            }

            if (document.SignatureFileSource is RemoteSignatureFileSource)
            {
                // Remote content is first copied into a new temporary file, which the web view
                // then loads from disk.
                var fileSource = (RemoteSignatureFileSource)document.SignatureFileSource;

                var tempFile = Path.GetTempFileName();
                documentUrl = new NSUrl(tempFile);
                try
                {
                    using (var ws = File.OpenWrite(tempFile))
                    {
                        await fileSource.CopyContentTo(ws, CancellationToken.None);
                    }
                }
                catch (Exception exception)
                {
                    var message = "Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message;
                    Log.Error(message, exception);
                    MessageDialogHandler.ShowErrorDialog(message);
                    // When the copy fails, the dialog is shown and the method returns before the
                    // preview is touched, so the previous document stays visible or hidden.
                    return;
                }
            }

            var fileRequest = new NSUrlRequest(documentUrl);
            previewWebView.LoadRequest(fileRequest);
            previewWebView.Hidden = false;

            // Refreshes the buttons so that Open reflects the current selection.
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Uses the same row lookup as the preview, but opening is left to the OpenPdf callback.
        /// Any exception from it is logged and shown.
        /// </summary>
        private async Task BtnOpenPdfClicked()
        {
            var selectedRow = tableView_documents.SelectedRow;
            if (selectedRow < 0)
            {
                return;
            }

            try
            {
                var dataSource = (FileSourceSelectionDataSource)tableView_documents.DataSource;
                var document = dataSource.Documents[(int)selectedRow];

                var fileSource = document.SignatureFileSource;
                await this.OpenPdf?.Invoke(fileSource);
            }
            catch (Exception exception)
            {
                var message = $"Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message;
                Log.Error(message, exception);
                MessageDialogHandler.ShowErrorDialog(message);
            }
        }

        public void UpdateButtonStates()
        {
            // Every condition must hold. The data-source type test comes before SelectedFiles, so
            // the short-circuiting && never reaches its getter while the table is still empty. For
            // example, after a correct PIN, with both folders and a location set but no row
            // ticked, Sign stays disabled.
            btn_sign.Enabled = this.canQES
                              && !string.IsNullOrEmpty(Txt_PathUnsigned)
                              && !string.IsNullOrEmpty(Txt_PathSigned)
                              && tableView_documents.DataSource is FileSourceSelectionDataSource
                              && this.SelectedFiles.Any()
                              && !string.IsNullOrEmpty(Txt_Location);

            var row = tableView_documents.SelectedRow;

            // Open depends only on a row being selected, whether or not that row is ticked.
            btn_openPdf.Enabled =  row >= 0;
        }

        public void ChooseAllChanged(bool select)
        {
        }

        #endregion

        private async Task BtnUpdateFromRemoteClickedAsync()
        {
            // Delete-after-sign is forced on and locked before the checks below. A failed check
            // still leaves the checkbox locked on.
            this.chb_deleteAfterSign.State = NSCellStateValue.On;
            this.chb_deleteAfterSign.Enabled = false;

            if (string.IsNullOrWhiteSpace(this.Server.ServerAddress))
            {
                MessageDialogHandler.ShowWarnDialog("Es ist kein Server konfiguriert!");
                return;
            }

            if (string.IsNullOrWhiteSpace(this.Txt_PathUnsigned))
            {
                MessageDialogHandler.ShowWarnDialog("Es ist kein Ordner für Unsignierte Dateien konfiguriert!");
                return;
            }

            try
            {
                // Login, fetch and table refill all happen inside GetDocumentsAsync. Any exception
                // is reported here instead of reaching the void event handler.
                await this.GetDocumentsAsync();
            }
            catch (Exception exception)
            {
                var message = "Fehler beim Abrufen der Dokumente." + Environment.NewLine + exception.Message;
                Log.Error(message, exception);
                MessageDialogHandler.ShowErrorDialog(message);
            }
        }


        /// <summary>
        /// Validates the inserted card step by step and shows the outcome in the
        /// certificate-subject field. The first failing step decides the message, and only a full
        /// pass sets canQES.
        /// </summary>
        private void UpdateCardFields()
        {
            if (this.CardReader != null)
            {
                // The reset comes first, so an exception or any failed step leaves signing
                // disabled and the old subject cleared.
                Txt_CertficateSubject = string.Empty;
                txt_pin.Enabled = true;
                this.canQES = false;
                try
                {
                    this.CardReader.Connect();

                    ISCard card = CardReader.GetCard();
                    if (card == null)
                    {
                        Txt_CertficateSubject = "Keine Karte";
                    }
                    else if (!card.IsQESAppAvailable())
                    {
                        Txt_CertficateSubject = "Karte unterstützt kein QES!";
                    }
                    else if (string.IsNullOrWhiteSpace(this.Txt_Pin))
                    {
                        Txt_CertficateSubject = "Keine Pin eingegeben";
                    }
                    else
                    {
                        AppQES appQES = card.GetQESApp();
                        // The PIN is verified before it is assigned to the QES application.
                        if (!appQES.CheckPin(Txt_Pin).Correct)
                        {
                            Txt_CertficateSubject = "Pin falsch";
                        }
                        else
                        {
                            appQES.Pin = this.Txt_Pin;
                            // If the card returns no certificate, canQES stays false and the
                            // subject field stays empty.
                            byte[] cert = appQES.Certificate;
                            if (cert != null)
                            {
                                var x509cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(cert);
                                Debug.WriteLine($"  QES-Cert-Subject{x509cert.Subject}");
                                Debug.WriteLine($"  QES-Cert-Issuer{x509cert.Issuer}");

                                // The display name prefers FriendlyName. When that is blank, it
                                // falls back to what CardReaderService.GetSubjectValue returns for
                                // CN, and then to the full subject string.
                                Txt_CertficateSubject = x509cert.FriendlyName;

                                if (string.IsNullOrWhiteSpace(this.Txt_CertficateSubject))
                                {
                                    var subject = CardReaderService.GetSubjectValue(x509cert.Subject, "CN");
                                    if (!string.IsNullOrWhiteSpace(subject))
                                    {
                                        Txt_CertficateSubject = subject;
                                    }
                                    else
                                    {
                                        Txt_CertficateSubject = x509cert.Subject;
                                    }
                                }

                                this.canQES = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The reader and the exception together decide the user message. The field
                    // then shows a generic check error.
                    var message = CardReaderUserMessages.GetErrorMessageOnCardCheck(this.CardReader, ex);
                    Log.Error(message, ex);
                    MessageDialogHandler.ShowErrorDialog(message);
                    Txt_CertficateSubject = "Fehler bei der Überprüfung";
                }
                finally
                {
                    // Disconnects only if Connect succeeded, so a failed connect does not lead to
                    // a second exception here.
                    if (CardReader.IsConnected)
                        CardReader.Disconnect();

                    // The Check PIN button follows the PIN field's enabled state, and the buttons
                    // are refreshed with the new canQES.
                    this.btn_checkPin.Enabled = txt_pin.Enabled;
                    this.UpdateButtonStates();
                }
            }
            else
            {
                // Without a reader, Sign is disabled directly and canQES keeps its previous value.
                Txt_CertficateSubject = "Keine eHBA eingelegt";
                btn_sign.Enabled = false;
            }
        }

        private async Task BtnSignClicked()
        {
            // The selection is checked before the reader is touched, so an empty selection never
            // connects the card.
            if (!this.SelectedFiles.Any())
            {
                MessageDialogHandler.ShowInfoDialog("Es wurden keine Dateien ausgewählt!");
                return;
            }

            try
            {
                // Card presence and the QES application are checked again here, independently of
                // the earlier PIN check.
                this.CardReader.Connect();

                var card = this.CardReader.GetCard();

                if (card == null)
                {
                    MessageDialogHandler.ShowErrorDialog(CardReaderUserMessages.CardIsMissing);
                    return;
                }

                if (!card.IsQESAppAvailable())
                {
                    MessageDialogHandler.ShowErrorDialog(CardReaderUserMessages.QesAppIsMissing);
                    return;
                }

                await this.DoSignSelectedPdfsAsync();

                // Reached only if the worker window finished without an exception. A cancellation
                // from DoSignSelectedPdfsAsync skips this line.
                OkResult = true;
                this.Close();
            }
            catch (OperationCanceledException)
            {
                // The reason was already shown to the user.
            }
            catch (Exception exception)
            {
                var message = CardReaderUserMessages.GetErrorMessageOnSignProcess(exception);
                Log.Error(message, exception);
                MessageDialogHandler.ShowErrorDialog(message);
            }
            finally
            {
                // Runs on every path, including the early returns for a missing card or a missing
                // QES application.
                if (CardReader.IsConnected)
                {
                    CardReader.Disconnect();
                }
            }
        }

        private async Task DoSignSelectedPdfsAsync()
        {
            var readerName = this.CardReader.ReaderName;
            var reader     = this.CardReader;
            // A single remote document in the selection is enough to require a server login before
            // signing and a server reload afterwards.
            var remote     = this.SelectedFiles.Cast<ISignatureFileSource>().Any(x => x is RemoteSignatureFileSource);
            if (remote)
            {
                if (!this.AuthenticateOnFenlaNex())
                {
                    MessageDialogHandler.ShowErrorDialog("Der fenlaNex-Server konnte nicht erreicht werden." + Environment.NewLine + "Das Senden von Feedback ist nicht möglich." + Environment.NewLine + Environment.NewLine + "Der Vorgang wird abgebrochen.");
                    // Throwing here stops the caller from setting OkResult and closing the
                    // window.
                    throw new OperationCanceledException();
                }
            }

            // The worker gets its own card object and is disposed only after the modal window has
            // closed and any remote reload has finished.
            using (var spi = new WFSignProcessWorker(reader.GetCard()))
            {
                spi.SourceFiles       = this.SelectedFiles.Cast<ISignatureFileSource>().ToArray();
                // Reads the checkbox directly, so the value forced on by the remote button
                // applies.
                spi.DeleteAfterSign   = chb_deleteAfterSign.State == NSCellStateValue.On;
                spi.DestinationPath   = this.Txt_PathSigned;
                spi.Reader            = this.CardReader.ReaderName;
                spi.CardPin           = Txt_Pin;
                spi.Reason            = Txt_Reason;
                spi.Location          = Txt_Location;
                spi.LocationCaption   = Txt_LocationDescription;

                if (!string.IsNullOrWhiteSpace(this.SignatureGraphicFileName))
                {
                    spi.SignatureGraphicFileName = this.SignatureGraphicFileName;
                }

                // Both handlers are attached before RunModalForWindow, which blocks until OnClose
                // calls StopModal. OnLoadDone hands the worker to the window and sets the window
                // as the worker's parent.
                PluginInvoker.InvokeOnMainThread(() =>
                {
                    using (var window = new SignProcessWindowController())
                    {
                        window.OnClose += (sender, e) =>
                        {
                            Debug.WriteLine($"Sign-Dialog-Result: {window.OkResult}");

                            // After the modal window closes, the unsigned folder is rescanned so
                            // the table lists what remains on disk. A popup message from the
                            // worker is then shown as a warning.
                            this.OnUnsignedPathChanged();

                            if (!string.IsNullOrWhiteSpace(spi.PopupMessage))
                            {
                                MessageDialogHandler.ShowWarnDialog(spi.PopupMessage);
                            }

                            NSApplication.SharedApplication.StopModal();
                        };

                        window.OnLoadDone += (sender, e) =>
                        {
                            spi.ParentForm = window;

                            window.SignProcessWorker = spi;
                        };

                        NSApplication.SharedApplication.RunModalForWindow(window.Window);
                    }
                });

                // Runs regardless of the nested window's OkResult, so a cancelled run still stores
                // the reason and location.
                this.Plugin.ChangeRecentReason(this.Txt_Reason);
                this.Plugin.ChangeRecentLocation(this.Txt_Location);

                if (remote)
                {
                    // Remote documents are fetched again, which also logs in again and replaces
                    // the table contents.
                    await this.GetDocumentsAsync();
                }
            }

            this.UpdateButtonStates();
        }

        /// <summary>
        /// Logs in on every call. On success the table is replaced with the server's documents and
        /// the count is shown. For example, five returned documents give five rows.
        /// </summary>
        private async Task GetDocumentsAsync()
        {
            if (this.AuthenticateOnFenlaNex())
            {
                var remoteDocuments = await FenlaNexService.Instance.GetDocumentsAsync(CancellationToken.None);
                ISignatureFileSource[] files = remoteDocuments;
                this.FillDocumentsWithRemote(files);

                MessageDialogHandler.ShowInfoDialog($"Es wurden {remoteDocuments.Length} Dokumente abgerufen.");
            }
            else
                MessageDialogHandler.ShowErrorDialog("Der Server konnte nicht erreicht werden, Ihre Anmeldedaten sind nicht korrekt");
        }

        private bool AuthenticateOnFenlaNex()
        {
            // An invalid server address makes the Uri constructor throw, and the exception
            // propagates to the caller's catch.
            var uri = new Uri(Server.ServerAddress);
            // Credentials and device details are stored on the shared service instance before
            // logging in. The method returns only whether Login succeeded.
            FenlaNexService.Instance.SetCredentials(uri, Server.Username, Server.Password, DeviceIdentification.Instance.DeviceKey, DeviceIdentification.Instance.OperatingSystem, DeviceIdentification.Instance.OperatingSystemVersion, DeviceIdentification.Instance.DeviceModel, DeviceIdentification.Instance.DeviceName);
            return FenlaNexService.Instance.Login();
        }

        private void FillDocumentsWithRemote(ISignatureFileSource[] remoteDocuments)
        {
            // Local rows are discarded. The preview is hidden because the previous selection no
            // longer refers to a listed document.
            var dataSource = this.GetCleanDataSource();

            this.previewWebView.Hidden = true;

            foreach (var remoteDocument in remoteDocuments)
            {
                dataSource.Documents.Add(new FileSourceSelection(remoteDocument));
            }

            this.tableView_documents.ReloadData();
            this.UpdateButtonStates();
        }

        private void OnUnsignedPathChanged()
        {
            // A folder that does not exist leaves the table as it was, but the buttons are still
            // refreshed.
            if (Directory.Exists(this.Txt_PathUnsigned))
            {
                var dataSource = this.GetCleanDataSource();

                this.previewWebView.Hidden = true;

                // Searches subfolders as well, and each file is listed under its file name only.
                var files = Directory.GetFiles(this.Txt_PathUnsigned, "*.pdf", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    var fileSourceSelection = new FileSourceSelection(new LocalSignatureFileSource(file, Path.GetFileName(file)));
                    dataSource.Documents.Add(fileSourceSelection);
                }

                // The table delegate, which links selection to the preview, is created once, on
                // the first successful folder scan.
                if (tableView_documents.Delegate == null)
                {
                    tableView_documents.Delegate = new FileSourceSelectionDelegate(this.tableView_documents, this.previewWebView, this);
                }

                tableView_documents.ReloadData();
            }

            UpdateButtonStates();
        }

        private FileSourceSelectionDataSource GetCleanDataSource()
        {
            // The data source is created lazily on first use and emptied on every call, so callers
            // always start from an empty document list.
            if (tableView_documents.DataSource == null)
            {
                tableView_documents.DataSource = new FileSourceSelectionDataSource();
            }

            var dataSource = tableView_documents.DataSource as FileSourceSelectionDataSource;
            dataSource.Documents.Clear();

            return dataSource;
        }

        private void AskUserForDirectoryPath(NSTextField nsTextField)
        {
            // With no field there is nothing to fill, so no panel is shown.
            if (nsTextField == null)
                return;

            var openPanel = NSOpenPanel.OpenPanel;

            openPanel.CanChooseDirectories = true;
            openPanel.CanChooseFiles = false;

            // The panel opens at the current value only if that directory exists.
            if (Directory.Exists(nsTextField.StringValue))
            {
                openPanel.Directory = nsTextField.StringValue;
            }

            var result = openPanel.RunModal();
            // A response of 1 means the user confirmed. This writes the field directly instead of
            // going through the Txt_ properties, so their side effects do not run.
            if (result == 1)
            {
                var selectedPath = openPanel.Urls;
                var url          = selectedPath.FirstOrDefault();

                nsTextField.StringValue = this.RetrievePathFromNsUrl(url);
            }
        }

        private string RetrievePathFromNsUrl(NSUrl url)
        {
            var rawUrl = url?.ToString() ?? string.Empty;

            var result = new Uri(rawUrl);
            return result.LocalPath;
        }

        /// <summary>
        /// Outlets are bound by name from the nib and are null until the window is loaded.
        /// </summary>
        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_cardReaderSetting { get; set; }

        [Outlet]
        private NSButton btn_checkPin { get; set; }

        [Outlet]
        private NSButton btn_configPathSigned { get; set; }

        [Outlet]
        private NSButton btn_configPathUnsigned { get; set; }

        [Outlet]
        private NSButton btn_openPdf { get; set; }

        [Outlet]
        private NSButton btn_sign { get; set; }

        [Outlet]
        private NSButton btn_signaturePictureSearch { get; set; }

        [Outlet]
        private NSButton btn_signZoom { get; set; }

        [Outlet]
        private NSButton btn_updateFromRemote { get; set; }

        [Outlet]
        private NSButton chb_deleteAfterSign { get; set; }

        [Outlet]
        private WKWebView previewWebView { get; set; }

        [Outlet]
        private WKWebView signaturePictureWebView { get; set; }

        [Outlet]
        private NSTableView tableView_documents { get; set; }

        [Outlet]
        private NSTextField txt_certificateSubject { get; set; }

        [Outlet]
        private NSTextField txt_location { get; set; }

        [Outlet]
        private NSTextField txt_locationDescription { get; set; }

        [Outlet]
        private NSTextField txt_pathSigned { get; set; }

        [Outlet]
        private NSTextField txt_pathUnsigned { get; set; }

        [Outlet]
        private NSSecureTextField txt_pin { get; set; }

        [Outlet]
        private NSTextField txt_reason { get; set; }

        /// <summary>
        /// Disposes each outlet's managed wrapper and sets the outlet to null, so the outlets
        /// cannot be used after this runs.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (this.btn_cancel != null)
            {
                this.btn_cancel.Dispose();
                this.btn_cancel = null;
            }
            if (this.btn_cardReaderSetting != null)
            {
                this.btn_cardReaderSetting.Dispose();
                this.btn_cardReaderSetting = null;
            }
            if (this.btn_checkPin != null)
            {
                this.btn_checkPin.Dispose();
                this.btn_checkPin = null;
            }
            if (this.btn_openPdf != null)
            {
                this.btn_openPdf.Dispose();
                this.btn_openPdf = null;
            }
            if (this.btn_configPathSigned != null)
            {
                this.btn_configPathSigned.Dispose();
                this.btn_configPathSigned = null;
            }
            if (this.btn_configPathUnsigned != null)
            {
                this.btn_configPathUnsigned.Dispose();
                this.btn_configPathUnsigned = null;
            }
            if (this.btn_sign != null)
            {
                this.btn_sign.Dispose();
                this.btn_sign = null;
            }
            if (this.btn_signaturePictureSearch != null)
            {
                this.btn_signaturePictureSearch.Dispose();
                this.btn_signaturePictureSearch = null;
            }
            if (this.btn_signZoom != null)
            {
                this.btn_signZoom.Dispose();
                this.btn_signZoom = null;
            }
            if (this.btn_updateFromRemote != null)
            {
                this.btn_updateFromRemote.Dispose();
                this.btn_updateFromRemote = null;
            }
            if (this.chb_deleteAfterSign != null)
            {
                this.chb_deleteAfterSign.Dispose();
                this.chb_deleteAfterSign = null;
            }
            if (this.previewWebView != null)
            {
                this.previewWebView.Dispose();
                this.previewWebView = null;
            }
            if (this.signaturePictureWebView != null)
            {
                this.signaturePictureWebView.Dispose();
                this.signaturePictureWebView = null;
            }
            if (this.tableView_documents != null)
            {
                this.tableView_documents.Dispose();
                this.tableView_documents = null;
            }
            if (this.txt_certificateSubject != null)
            {
                this.txt_certificateSubject.Dispose();
                this.txt_certificateSubject = null;
            }
            if (this.txt_location != null)
            {
                this.txt_location.Dispose();
                this.txt_location = null;
            }
            if (this.txt_locationDescription != null)
            {
                this.txt_locationDescription.Dispose();
                this.txt_locationDescription = null;
            }
            if (this.txt_pathSigned != null)
            {
                this.txt_pathSigned.Dispose();
                this.txt_pathSigned = null;
            }
            if (this.txt_pathUnsigned != null)
            {
                this.txt_pathUnsigned.Dispose();
                this.txt_pathUnsigned = null;
            }
            if (this.txt_pin != null)
            {
                this.txt_pin.Dispose();
                this.txt_pin = null;
            }
            if (this.txt_reason != null)
            {
                this.txt_reason.Dispose();
                this.txt_reason = null;
            }
        }

        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            // Closing through this path leaves OkResult false.
            this.Close();
        }

        [Action("btn_cardReaderSettingClicked:")]
        [Obsolete("Wurde früher als Rädchen neben der eHBA-Auswahl angezeigt. Das sollte in den Einstellungsbereich wandern.")]
        private void btn_cardReaderSettingClicked(NSObject sender)
        {
            // Shows the reader settings window modally on the main thread. OnLoadDone passes the
            // current reader, and OnClose ends the modal loop.
            PluginInvoker.InvokeOnMainThread(() =>
            {
                using (var window = new SignPinWindowController())
                {
                    window.OnClose += (d, e) => { NSApplication.SharedApplication.StopModal(); };

                    window.OnLoadDone += (i, e) =>
                    {
                        window.CardReader = this.CardReader;
                    };
                    NSApplication.SharedApplication.RunModalForWindow(window.Window);
                }
            });
        }

        [Action("btn_checkPinClicked:")]
        private void btn_checkPinClicked(NSObject sender)
        {
            // Runs the card check synchronously on the UI thread.
            this.UpdateCardFields();
        }

        [Action("btn_configPathSignedClicked:")]
        private void btn_configPathSignedClicked(NSObject sender)
        {
            this.AskUserForDirectoryPath(txt_pathSigned);
        }

        [Action("btn_configPathUnsignedClicked:")]
        private void btn_configPathUnsignedClicked(NSObject sender)
        {
            this.AskUserForDirectoryPath(txt_pathUnsigned);
        }

        [Action("btn_signaturePictureSearchClicked:")]
        private void btn_signaturePictureSearchClicked(NSObject sender)
        {
            // The picture preview is hidden first, so a cancelled or failed choice leaves it
            // hidden.
            signaturePictureWebView.Hidden = true;
            var openPanel = NSOpenPanel.OpenPanel;

            openPanel.Title                = "Signaturbild auswählen:";
            openPanel.CanChooseDirectories = false;
            openPanel.CanChooseFiles       = true;

            var fileextension = new[] { "png", "tiff", "baz" };
            openPanel.AllowedFileTypes = fileextension;

            var result = openPanel.RunModal();

            // On OK, the path is stored, checked for existence and loaded into the web view. Any
            // failure clears SignatureGraphicFileName and is written only to the debug output, not
            // shown to the user.
            if (result == 1)
            {
                try
                {
                    var selectedPath = openPanel.Urls;
                    var url          = selectedPath.FirstOrDefault();

                    this.SignatureGraphicFileName = this.RetrievePathFromNsUrl(url);
                    if (!File.Exists(SignatureGraphicFileName))
                    {
                        throw new FileNotFoundException("Datei nicht gefunden", this.SignatureGraphicFileName);
                    }

                    var request = new NSUrlRequest(url);
                    signaturePictureWebView.LoadRequest(request);
                    signaturePictureWebView.Hidden = false;
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Debug.WriteLine("Fehler beim Laden des Signaturbild: " + exception.ToString());
                    this.SignatureGraphicFileName = null;
                }
            }

            UpdateButtonStates();
        }

        [Action("txt_locationChanged:")]
        private void txt_locationChanged(NSObject sender)
        {
            // Location is required for signing, so each edit refreshes the buttons.
            this.UpdateButtonStates();
        }

        [Action("txt_reasonChanged:")]
        private void txt_reasonChanged(NSObject sender)
        {
            // Refreshes the buttons after each edit of the reason field.
            this.UpdateButtonStates();
        }
    }
}
