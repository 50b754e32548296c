/*
 * Runs a macOS window in which the user picks letters described by trigger files in an
 * unsigned-files folder, previews each PDF, chooses a card and a recipient address, and then asks
 * for signing or sending. The controller itself only gathers UI state and raises events (sign,
 * send, send all, refresh cards, choose terminal, open PIN dialog). Subscribers do the work and
 * push results back through RefreshCardSelection, SelectedCardTerminal and
 * OnRefreshUnsignedFilesListAsync. WindowDidLoad installs the table's data source and delegate and
 * wires all control handlers, so none of the list or card methods should run before it. Shared
 * state is the card list from the last RefreshCardSelection, the remembered card serial in
 * LastSelectedHba, and a flag that keeps a user-chosen address from being overwritten when the
 * selected document changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using AppKit;
using Foundation;
using log4net;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.ValraRo.BL.Configuration;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.Mac.Standalone.Process;
using fenlaNex.Connect.TI.Infrastructure.CardService;
using fenlaNex.Connect.TI.Infrastructure.eArztbrief;
using fenlaNex.Connect.TI.Infrastructure.Mac.Forms;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.Soap.EventService;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under this name so the window's
    /// interface file can refer to it.
    /// </summary>
    [Register("SignAndSendEArztWindowController")]
    public class SignAndSendEArztWindowController : NSWindowController, ISignController
    {
        /// <summary>
        /// One logger is shared by all instances of this window.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(SignAndSendEArztWindowController));

        /// <summary>
        /// Used when a letter has no Title of its own.
        /// </summary>
        private const string DefaultMailSubject = "Arztbrief";
        /// <summary>
        /// Used when a letter has no BodyText of its own.
        /// </summary>
        private const string DefaultBodyText = "eArztbrief-Lieferung";
        /// <summary>
        /// Always the first popup entry; the card handlers compare the selected title against it to
        /// decide that no card is chosen, so a card whose ToString gave the same text would count
        /// as no card.
        /// </summary>
        private const string DefaultNoSelectionItem = "keine Karte";

        #region Designer
        /// <summary>
        /// Outlets are connected when the window is loaded from its interface file and stay null
        /// until then; the properties below read them directly.
        /// </summary>
        [Outlet] private NSButton btn_cancel { get; set; }
        [Outlet] private NSButton btn_chooseCardTerminal { get; set; }
        [Outlet] private NSButton btn_openPdf { get; set; }
        [Outlet] private NSButton btn_openPinDialogCardPin { get; set; }
        [Outlet] private NSButton btn_openPinDialogQesPin { get; set; }
        [Outlet] private NSButton btn_refreshCards { get; set; }
        [Outlet] private NSButton btn_refreshList { get; set; }
        [Outlet] private NSButton btn_searchKimAddress { get; set; }
        [Outlet] private NSButton btn_send { get; set; }
        [Outlet] private NSButton btn_sendAll { get; set; }
        [Outlet] private NSButton btn_sign { get; set; }
        [Outlet] private NSButton chb_cleanupSignedFolderAfterSend { get; set; }
        [Outlet] private NSButton chb_deliveryNotification { get; set; }
        [Outlet] private NSPopUpButton combo_card { get; set; }
        [Outlet] private NSTextField lbl_actualCardTerminal { get; set; }
        [Outlet] private WebKit.WKWebView pdfPreviewView { get; set; }
        [Outlet] private NSTableView tableView_documents { get; set; }
        [Outlet] private NSTextField txt_kimUser { get; set; }
        [Outlet] private NSTextField txt_MailAttachment { get; set; }
        [Outlet] private NSTextField txt_mailBody { get; set; }
        [Outlet] private NSTextField txt_mailSubject { get; set; }
        [Outlet] private NSTextField txt_pathSigned { get; set; }
        [Outlet] private NSTextField txt_pathUnsigned { get; set; }

        /// <summary>
        /// Disposes the managed wrapper of each outlet and clears the reference; the null checks
        /// make a second call do nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if (btn_openPdf != null)
            {
                btn_openPdf.Dispose();
                btn_openPdf = null;
            }

            if (btn_refreshCards != null)
            {
                btn_refreshCards.Dispose();
                btn_refreshCards = null;
            }

            if (btn_refreshList != null)
            {
                btn_refreshList.Dispose();
                btn_refreshList = null;
            }

            if (btn_searchKimAddress != null)
            {
                btn_searchKimAddress.Dispose();
                btn_searchKimAddress = null;
            }

            if (btn_send != null)
            {
                btn_send.Dispose();
                btn_send = null;
            }

            if (btn_sendAll != null)
            {
                btn_sendAll.Dispose();
                btn_sendAll = null;
            }

            if (btn_sign != null)
            {
                btn_sign.Dispose();
                btn_sign = null;
            }

            if (chb_cleanupSignedFolderAfterSend != null)
            {
                chb_cleanupSignedFolderAfterSend.Dispose();
                chb_cleanupSignedFolderAfterSend = null;
            }

            if (chb_deliveryNotification != null)
            {
                chb_deliveryNotification.Dispose();
                chb_deliveryNotification = null;
            }

            if (combo_card != null)
            {
                combo_card.Dispose();
                combo_card = null;
            }

            if (pdfPreviewView != null)
            {
                pdfPreviewView.Dispose();
                pdfPreviewView = null;
            }

            if (tableView_documents != null)
            {
                tableView_documents.Dispose();
                tableView_documents = null;
            }

            if (txt_kimUser != null)
            {
                txt_kimUser.Dispose();
                txt_kimUser = null;
            }

            if (txt_MailAttachment != null)
            {
                txt_MailAttachment.Dispose();
                txt_MailAttachment = null;
            }

            if (txt_mailBody != null)
            {
                txt_mailBody.Dispose();
                txt_mailBody = null;
            }

            if (txt_mailSubject != null)
            {
                txt_mailSubject.Dispose();
                txt_mailSubject = null;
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

            if (lbl_actualCardTerminal != null)
            {
                lbl_actualCardTerminal.Dispose();
                lbl_actualCardTerminal = null;
            }

            if (btn_chooseCardTerminal != null)
            {
                btn_chooseCardTerminal.Dispose();
                btn_chooseCardTerminal = null;
            }

            if (btn_openPinDialogCardPin != null)
            {
                btn_openPinDialogCardPin.Dispose();
                btn_openPinDialogCardPin = null;
            }

            if (btn_openPinDialogQesPin != null)
            {
                btn_openPinDialogQesPin.Dispose();
                btn_openPinDialogQesPin = null;
            }
        }
        #endregion

        /// <summary>
        /// Cards from the last RefreshCardSelection; popup titles are mapped back to entries by
        /// comparing each entry's ToString, so this must be set before any card handler runs.
        /// </summary>
        private List<CardSelectionSoap> availableCards;
        /// <summary>
        /// Only trigger files whose Sender equals this value are listed; it is set through the
        /// write-only MailSenderUserName.
        /// </summary>
        private string _mailSenderUserName;

        private readonly Dictionary<int, byte[]> _remoteDocuments = new Dictionary<int, byte[]>();
        /// <summary>
        /// Backing field of SelectedCardTerminal.
        /// </summary>
        private CardTerminal actualCardTerminal;
        /// <summary>
        /// True after the user typed a non-empty address or picked one in the address search; while
        /// true, a selection change keeps the address unless the field is empty.
        /// </summary>
        private bool kimAddressChangedByUser = false;

        #region Constructors
        /// <summary>
        /// Used by the runtime when wrapping an existing native object.
        /// </summary>
        public SignAndSendEArztWindowController(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Used when the controller is decoded from an interface file.
        /// </summary>
        [Export("initWithCoder:")]
        public SignAndSendEArztWindowController(NSCoder coder) : base(coder)
        {
        }

        /// <summary>
        /// Loads the window from the interface file with this name.
        /// </summary>
        public SignAndSendEArztWindowController() : base("SignAndSendEArztWindow")
        {
        }
        #endregion

        /// <summary>
        /// Connector events are marshalled to the main thread through this; when it is null, card
        /// and terminal events cause no refresh.
        /// </summary>
        public IPluginInvoker PluginInvoker { get; set; }
        public bool OkResult { get; private set; }

        #region Events
        /// <summary>
        /// Raised at the end of WindowDidLoad, after all handlers are wired, so subscribers can
        /// fill the properties.
        /// </summary>
        public event EventHandler OnLoadDone;
        /// <summary>
        /// Forwarded from the window's WillClose notification in AwakeFromNib.
        /// </summary>
        public event EventHandler OnClose;
        /// <summary>
        /// Handled in AddEvents by reloading the PDF preview for the highlighted row.
        /// </summary>
        public event EventHandler OnPdfFileChanged;
        public event EventHandler SendSelectedSignedDocument;
        public event EventHandler SendAllSelectedSignedDocuments;
        public event EventHandler SignDocumentsRequested;
        public event EventHandler RefreshCards;
        public event EventHandler ChooseCardTerminal;
        /// <summary>
        /// Carries the card handle, a PIN identifier and the chosen card entry.
        /// </summary>
        public event EventHandler<PinActionEventArgsSoap> OpenPinDialog;
        #endregion

        #region Properties
        /// <summary>
        /// Reads are trimmed and never null; writes store the value unchanged.
        /// </summary>
        public string PathOfUnsignedFiles
        {
            get { return txt_pathUnsigned.StringValue?.Trim() ?? ""; }
            set { txt_pathUnsigned.StringValue = value; }
        }

        public string PathOfSignedFiles
        {
            get { return txt_pathSigned.StringValue?.Trim() ?? ""; }
            set { txt_pathSigned.StringValue = value; }
        }

        /// <summary>
        /// Passed to the address search window as its server.
        /// </summary>
        public string ConnectorHostIp { get; set; }

        /// <summary>
        /// Passed to the address search window as its port, with SSL switched on.
        /// </summary>
        public int LdapServerPort { get; set; }

        public X509Certificate2 Certificate { get; set; }

        public FenlaNexServer Server { get; internal set; }

        /// <summary>
        /// Only the On state reads as true; a mixed checkbox state reads as false.
        /// </summary>
        public bool CleanupFilesAfterSending
        {
            get => chb_cleanupSignedFolderAfterSend.State == NSCellStateValue.On;
            set => chb_cleanupSignedFolderAfterSend.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
        }

        /// <summary>
        /// Maps the popup title back to a card by ToString equality and returns its Iccsn, or an
        /// empty string for the placeholder or no match; an empty value keeps the sign button
        /// disabled.
        /// </summary>
        public string SelectedHba
        {
            get
            {
                var selection = combo_card.TitleOfSelectedItem;
                var item = availableCards.FirstOrDefault(e => e.ToString().Equals(selection));
                return item?.CardInfo.Iccsn ?? string.Empty;
            }
        }

        public string MailSenderUserName
        {
            set { _mailSenderUserName = value; }
        }

        public string KimAddress
        {
            get { return txt_kimUser.StringValue?.Trim() ?? ""; }
            set { txt_kimUser.StringValue = value; }
        }

        public string MailSubject
        {
            get { return txt_mailSubject.StringValue?.Trim() ?? ""; }
            set { txt_mailSubject.StringValue = value; }
        }

        public string MailBody
        {
            get { return txt_mailBody.StringValue?.Trim() ?? ""; }
            set { txt_mailBody.StringValue = value; }
        }

        public bool RequestDeliveryNotification
        {
            get => chb_deliveryNotification.State == NSCellStateValue.On;
            set => chb_deliveryNotification.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
        }

        /// <summary>
        /// Returns the letters whose IsSelected flag is set, which is separate from the table's
        /// highlighted row, in data source order; each read builds a new array.
        /// </summary>
        public EArztBrief[] SelectedFiles
        {
            get
            {                
                return ((EArztbriefSelectionDataSource)tableView_documents.DataSource).Documents.Where(doc => doc.IsSelected).Select(d => d.Document).ToArray();
            }
        }

        /// <summary>
        /// Every listed letter whether checked or not; UpdateButtonStates uses it to enable sending
        /// all.
        /// </summary>
        public EArztBrief[] AllFiles()
        {
            return ((EArztbriefSelectionDataSource)tableView_documents.DataSource).Documents.Select(d => d.Document).ToArray();
        }

        /// <summary>
        /// Iccsn of the card last chosen, so RefreshCardSelection can select the same card again
        /// after rebuilding the popup.
        /// </summary>
        public string LastSelectedHba { get; set; }

        public CardTerminal SelectedCardTerminal
        {
            get
            {
                return actualCardTerminal;
            }

            // Null only clears the field and leaves the label as it was; a terminal named "T1"
            // with CtId "7" shows "T1 (7)" and raises RefreshCards so a subscriber reloads the
            // cards of that terminal.
            internal set
            {
                actualCardTerminal = value;
                if (value != null)
                {
                    lbl_actualCardTerminal.StringValue = value.Name + " (" + value.CtId + ")";
                    RefreshCards?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        /// <summary>
        /// Raises OnPdfFileChanged with a null sender; the handler added in AddEvents reloads the
        /// preview.
        /// </summary>
        public void ShowPdfFile()
        {
            OnPdfFileChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the popup with the placeholder at index 0 followed by one title per card,
        /// selects the card whose Iccsn equals LastSelectedHba or else the placeholder, and calls
        /// OnCardSelectionChanged directly because selecting an item in code does not send the
        /// popup's action.
        /// </summary>
        public void RefreshCardSelection(List<CardSelectionSoap> hbaCards)
        {
            availableCards = hbaCards;
            combo_card.RemoveAllItems();
            combo_card.AddItem(DefaultNoSelectionItem);
            combo_card.AddItems(hbaCards.Select(c => c.ToString()).ToArray());

            // If LastSelectedHba is "A" and no listed card has that Iccsn, the placeholder stays
            // selected and both PIN buttons end up disabled.
            var selectedHbaInfo = hbaCards.FirstOrDefault(c => c.CardInfo.Iccsn.Equals(LastSelectedHba));
            if (selectedHbaInfo == null)
            {
                combo_card.SelectItem(0);
            }
            else
            {
                combo_card.SelectItem(selectedHbaInfo.ToString());
            }
            OnCardSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The window may always close, and its WillClose notification is forwarded as OnClose to
        /// whoever owns this controller.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            this.Window.WindowShouldClose = (sender) => true;
            this.Window.WillClose += (sender, e) => this.OnClose?.Invoke(sender, e);
        }

        /// <summary>
        /// The data source and delegate are installed before AddEvents wires the handlers, and
        /// OnLoadDone is raised last; the delegate receives the table, the preview and this
        /// controller.
        /// </summary>
        public override void WindowDidLoad()
        {
            this.combo_card.RemoveAllItems();
            this.tableView_documents.DataSource = new EArztbriefSelectionDataSource();
            this.tableView_documents.Delegate = new EArztbriefSelectionDelegate(this.tableView_documents, this.pdfPreviewView, this);

            base.WindowDidLoad();
            AddEvents();

            this.OnLoadDone?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Empties the existing list in place, hides the preview and reloads the table, then
        /// returns the same data source for the caller to refill.
        /// </summary>
        public EArztbriefSelectionDataSource CleanupUnsignedFileList()
        {
            EArztbriefSelectionDataSource result = GetCleanDataSource();

            this.pdfPreviewView.Hidden = true;
            this.tableView_documents.ReloadData();
            UpdateButtonStates();

            return result;
        }

        /// <summary>
        /// Rebuilds the list from the unsigned folder; if the folder does not exist the call
        /// returns at once and the old list stays.
        /// </summary>
        public async Task OnRefreshUnsignedFilesListAsync(bool isRefreshAfterSignProcess = false)
        {
            if (!Directory.Exists(PathOfUnsignedFiles))
                return;

            // Checked letters and highlighted rows are captured before CleanupUnsignedFileList
            // empties the data source that SelectedFiles reads.
            List<EArztBrief> selectedEArztbriefPdfList = SelectedFiles.ToList();
            var selectedIndexes = this.tableView_documents.SelectedRows;

            var dataSource = CleanupUnsignedFileList();

            // Only the top level of the folder is searched, and only files ending in .trigger.
            var files = Directory.GetFiles(PathOfUnsignedFiles, "*.trigger", SearchOption.TopDirectoryOnly);
            foreach (var file in files)
            {
                try
                {
                    // Any exception while loading or checking one file is caught below and logged,
                    // and the loop goes on with the next file.
                    var handler = new TriggerFileHandler();
                    var eArztBrief = handler.LoadFile(file);

                    // Absender prüfen. Datei wird nur bearbeitet, 
                    // wenn Datei für den jeweils aktuellen Absender 
                    // angegeben ist, ansonsten wird Datei ignoriert.
                    if (!eArztBrief.Sender.Equals(_mailSenderUserName))
                    {
                        _log.Debug($"eArztbrief ({file}) ist nicht für diesen Absender bestimmt und wird ignoriert.");
                        continue;
                    }

                    // IsValid is checked against the unsigned folder; letters failing it are
                    // skipped with a warning.
                    if (!eArztBrief.IsValid(PathOfUnsignedFiles))
                    {
                        _log.Warn($"eArztbrief ({file}) ist nicht vollständig oder es sind nicht alle angegebenen Dateien vorhanden.");
                        continue;
                    }

                    // A letter counts as signed when a file with the same PdfFileName exists in
                    // the signed folder.
                    eArztBrief.IsSigned = SignedFileExists(eArztBrief);

                    var selection = new EArztbriefSelection(eArztBrief);
                    // Only after a sign run are earlier checks restored, matched by PdfFileName; a
                    // plain refresh lists every letter unchecked.
                    if (isRefreshAfterSignProcess
                        && selectedEArztbriefPdfList.FirstOrDefault(e => e.PdfFileName.Equals(eArztBrief.PdfFileName)) != null)
                    {
                        selection.IsSelected = true;
                    }

                    dataSource.Documents.Add(selection);
                    // Installs a delegate again if none is set, with the same arguments as
                    // WindowDidLoad.
                    if (this.tableView_documents.Delegate == null)
                    {
                        this.tableView_documents.Delegate = new EArztbriefSelectionDelegate(this.tableView_documents, this.pdfPreviewView, this);
                    }
                    this.tableView_documents.ReloadData();
                }
                catch (Exception ex)
                {
                    _log.Error($"Fehler beim Auswerten der Beschreibungsdatei > {file}. ", ex);
                }
            }
            // Highlighted rows are restored by index, not by letter, so they mark whichever
            // letters now sit at those positions; false replaces rather than extends the
            // selection.
            this.tableView_documents.SelectRows(selectedIndexes, false);
            // Fills the mail fields and preview for the restored row before the buttons are
            // updated.
            await OnPDFListBoxSelectedValueChangedAsync();
            UpdateButtonStates();
        }

        /// <summary>
        /// With signed folder "/s" and PdfFileName "b.pdf" this checks "/s/b.pdf".
        /// </summary>
        private bool SignedFileExists(EArztBrief eArztBrief)
        {
            var fullPath = Path.Combine(PathOfSignedFiles, eArztBrief.PdfFileName);
            return File.Exists(fullPath);
        }

        /// <summary>
        /// Sign needs an unsigned path, at least one checked letter and a chosen card; send needs a
        /// non-blank address and exactly one checked letter that is signed; send all needs any
        /// listed letter that is signed, checked or not; open needs a highlighted row.
        /// </summary>
        public void UpdateButtonStates()
        {
            this.btn_sign.Enabled =
                !string.IsNullOrWhiteSpace(PathOfUnsignedFiles)
                && SelectedFiles.Any()
                && !string.IsNullOrEmpty(SelectedHba);

            // With two checked signed letters this yields null, so send is disabled while send all
            // stays enabled.
            var selectedFile = SelectedFiles.Count() == 1 ? SelectedFiles[0] : null;
            this.btn_send.Enabled = !string.IsNullOrWhiteSpace(txt_kimUser.StringValue) && selectedFile != null && selectedFile.IsSigned;
            this.btn_sendAll.Enabled = AllFiles().Any(i => i.IsSigned);
            this.btn_openPdf.Enabled = tableView_documents.SelectedRow >= 0;
        }

        public void ChooseAllChanged(bool select)
        {
        }

        /// <summary>
        /// Removes every checked entry from the list and reloads the table.
        /// </summary>
        public void RemoveSelectedFilesFromList()
        {
            var selectedItems = SelectedFiles;
            if (this.tableView_documents.DataSource != null)
            {
                var dataSource = (EArztbriefSelectionDataSource)this.tableView_documents.DataSource;
                // The entries are copied to a list first, because removing from Documents while
                // enumerating it would throw.
                var filteredItems = dataSource.Documents.Where(d => d.IsSelected).ToList();
                foreach (var doc in filteredItems)
                {
                    dataSource.Documents.Remove(doc);
                }
                this.tableView_documents.ReloadData();
            }
            UpdateButtonStates();
        }

        #region methods

        /// <summary>
        /// Shows the address search window modally; an OK result copies the chosen MailAddress into
        /// the address field and marks it as set by the user.
        /// </summary>
        private void btn_searchKimAddressClicked(object sender, EventArgs args)
        {
            using (var kimAddresForm = new SearchKimAddressWindowController())
            {
                // Both handlers are attached before Window is read, because reading Window loads
                // the window.
                kimAddresForm.OnClose += (_, __) =>
                {
                    if (kimAddresForm.OkResult)
                    {
                        txt_kimUser.StringValue = kimAddresForm.SelectedAccount.MailAddress;
                        kimAddressChangedByUser = true;
                        UpdateButtonStates();
                    }

                    // Ending the modal session lets RunModalForWindow return, after which the
                    // using block disposes the search window.
                    NSApplication.SharedApplication.StopModal();
                };
                kimAddresForm.OnLoadDone += (_, __) =>
                {
                    kimAddresForm.Server = ConnectorHostIp;
                    kimAddresForm.Port = LdapServerPort;
                    kimAddresForm.UseSsl = true;
                };
                NSApplication.SharedApplication.RunModalForWindow(kimAddresForm.Window);
            }
        }

        /// <summary>
        /// Creates a data source if the table has none, then clears it and returns that same
        /// instance.
        /// </summary>
        private EArztbriefSelectionDataSource GetCleanDataSource()
        {
            if (this.tableView_documents.DataSource == null)
            {
                this.tableView_documents.DataSource = new EArztbriefSelectionDataSource();
            }

            var dataSource = (EArztbriefSelectionDataSource)this.tableView_documents.DataSource;
            dataSource.Documents.Clear();
            return dataSource;
        }

        /// <summary>
        /// Called by the popup's action and by RefreshCardSelection; a real card is remembered in
        /// LastSelectedHba and enables both PIN buttons, the placeholder disables them.
        /// </summary>
        private void OnCardSelectionChanged(object sender, EventArgs args)
        {
            var selection = combo_card.TitleOfSelectedItem;
            if (selection != DefaultNoSelectionItem)
            {
                var selectedHbaInfos = availableCards.FirstOrDefault(c => c.ToString().Equals(selection));
                LastSelectedHba = selectedHbaInfos.CardInfo.Iccsn;

                this.btn_openPinDialogCardPin.Enabled = true;
                this.btn_openPinDialogQesPin.Enabled = true;
            }
            else
            {
                this.btn_openPinDialogCardPin.Enabled = false;
                this.btn_openPinDialogQesPin.Enabled = false;
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// Raises OpenPinDialog for the chosen card with the identifier "PIN.QES"; with the
        /// placeholder selected an info dialog is shown instead.
        /// </summary>
        private void OnBtnOpenPinDialogQesPinClicked(object sender, EventArgs e)
        {
            var selection = combo_card.TitleOfSelectedItem;
            if (selection != DefaultNoSelectionItem)
            {
                var selectedHbaInfos = availableCards.FirstOrDefault(c => c.ToString().Equals(selection));
                var eventArgs = new PinActionEventArgsSoap(selectedHbaInfos.CardInfo.CardHandle, "PIN.QES", selectedHbaInfos);
                OpenPinDialog?.Invoke(this, eventArgs);
            }
            else
            {
                MessageDialogHandler.ShowInfoDialog("Es wurde keine HBA ausgewählt. Der Vorgang kann nicht ausgeführt werden.");
            }
        }

        /// <summary>
        /// Same as the handler above except that it passes the identifier "PIN.CH".
        /// </summary>
        private void OnBtnOpenPinDialogCardPinClicked(object sender, EventArgs e)
        {
            var selection = combo_card.TitleOfSelectedItem;
            if (selection != DefaultNoSelectionItem)
            {
                var selectedHbaInfos = availableCards.FirstOrDefault(c => c.ToString().Equals(selection));
                var eventArgs = new PinActionEventArgsSoap(selectedHbaInfos.CardInfo.CardHandle, "PIN.CH", selectedHbaInfos);
                OpenPinDialog?.Invoke(this, eventArgs);
            }
            else
            {
                MessageDialogHandler.ShowInfoDialog("Es wurde keine HBA ausgewählt. Der Vorgang kann nicht ausgeführt werden.");
            }
        }

        private void OnChooseCardTerminalButtonClicked(object sender, EventArgs e)
        {
            ChooseCardTerminal?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwards the button as sender, so handlers of SendSelectedSignedDocument cannot count on
        /// the sender being this controller.
        /// </summary>
        private void OnSendSelectedSignedDocumentClicked(object sender, EventArgs args)
        {
            SendSelectedSignedDocument?.Invoke(sender, args);
        }

        private void OnSendAllSelectedSignedDocumentsClicked(object sender, EventArgs args)
        {
            this.SendAllSelectedSignedDocuments?.Invoke(sender, args);
        }

        /// <summary>
        /// Topics marked invalid are dropped before logging; card and terminal topics schedule a
        /// card refresh on the main thread, and all other topics only get logged.
        /// </summary>
        internal void OnEventMessageReceived(object sender, EventMessageReceivedArgs e)
        {
            if (e.EventMessage.Topic == EventTopic.INVALID_TOPIC)
            {
                return;
            }
            _log.Info($"Connector-Event Received: {e.EventMessage}");
            switch (e.EventMessage.Topic)
            {
                case EventTopic.CARD_INSERTED:
                case EventTopic.CARD_REMOVED:
                case EventTopic.CARD_TERMINAL_STATUS_CHANGED:
                case EventTopic.CARD_TERMINAL_DISCONNECTED:
                case EventTopic.CARD_TERMINAL_ADDED:
                case EventTopic.CARD_TERMINAL_REMOVED:
                    PluginInvoker?.InvokeOnMainThread(() => OnRefreshCards(this, EventArgs.Empty));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes the current key window; when that is this window, WillClose raises OnClose.
        /// </summary>
        private void btn_cancelClicked(object sender, EventArgs args)
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        /// <summary>
        /// Turns any failure while opening the PDF into a logged error and an error dialog, so
        /// nothing escapes the button handler.
        /// </summary>
        private async Task OnOpenPdfClickedAsync(CancellationToken cancellationToken)
        {
            try
            {
                await OpenPdf(cancellationToken);
            }
            catch (Exception exception)
            {
                var message = "Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message;
                _log.Error(message, exception);
                MessageDialogHandler.ShowErrorDialog(message);
            }
        }

        /// <summary>
        /// Copies the highlighted letter's PDF from the unsigned folder into a new temp file,
        /// renames it to end in .pdf, marks it read-only and opens it with the system's default
        /// handler.
        /// </summary>
        private async Task OpenPdf(CancellationToken cancellationToken)
        {
            var row = tableView_documents.SelectedRow;
            if (row < 0)
            {
                return;
            }

            var dataSource = ((EArztbriefSelectionDataSource)tableView_documents.DataSource);
            var selected = dataSource.Documents.ElementAt((int)row);
            
            var filePath = Path.Combine(PathOfUnsignedFiles, selected.Document.PdfFileName);
            var fileSource = new LocalSignatureFileSource(filePath, selected.Document.PdfFileName);
            {
                // GetTempFileName creates an empty file, which OpenOrCreate then opens for the
                // copy.
                var tempFilePath = Path.GetTempFileName();
                using (var ws = File.Open(tempFilePath, FileMode.OpenOrCreate))
                {
                    await fileSource.CopyContentTo(ws, cancellationToken);
                }
                // A temp file "/tmp/tmpA1.tmp" becomes "/tmp/tmpA1.pdf".
                var pdfFilePath = Path.ChangeExtension(tempFilePath, ".pdf");
                File.Move(tempFilePath, pdfFilePath);
                File.SetAttributes(pdfFilePath, File.GetAttributes(pdfFilePath) | FileAttributes.ReadOnly);
                System.Diagnostics.Process.Start(pdfFilePath);
            }
        }
        /// <summary>
        /// A highlighted row fills the address, attachment list, subject and body from that letter;
        /// without one, the attachment list is cleared and so is the address unless the user set
        /// it.
        /// </summary>
        public async Task OnPDFListBoxSelectedValueChangedAsync()
        {
            var row = tableView_documents.SelectedRow;
            if (row >= 0)
            {
                var dataSource = ((EArztbriefSelectionDataSource)tableView_documents.DataSource);
                var selected = dataSource.Documents.ElementAt((int)row);
                SetControls(selected.Document);
            }
            else
            {
                if (!kimAddressChangedByUser)
                    KimAddress = string.Empty;
                txt_MailAttachment.StringValue = string.Empty;
            }

            await ShowPdfFileAsync(CancellationToken.None);
            UpdateButtonStates();
        }
        /// <summary>
        /// The letter's Recipient replaces the address unless the user set one and the field is
        /// still non-blank.
        /// </summary>
        private void SetControls(EArztBrief eArztbrief)
        {
            if (!kimAddressChangedByUser || (txt_kimUser.StringValue == null || txt_kimUser.StringValue.Trim().Length == 0))
                KimAddress = eArztbrief.Recipient;

            // The PDF and CDA names always head the list, LDT and TXT follow when not null, then
            // the extra attachments, one name per line.
            List<string> attachments = new List<string>()
            {
                eArztbrief.PdfFileName,
                eArztbrief.CdaFileName,
            };
            if (eArztbrief.LdtFileName != null)
                attachments.Add(eArztbrief.LdtFileName);
            if (eArztbrief.TxtFileName != null)
                attachments.Add(eArztbrief.TxtFileName);
            attachments.AddRange(eArztbrief.AttachmentFileNames);

            txt_MailAttachment.StringValue = string.Join(Environment.NewLine, attachments);
            // Only null falls back to the defaults; an empty Title or BodyText is kept as it is.
            MailSubject = eArztbrief.Title ?? DefaultMailSubject;
            MailBody = eArztbrief.BodyText ?? DefaultBodyText;
        }

        /// <summary>
        /// Loads the highlighted letter's PDF from the unsigned folder into the web view and shows
        /// the view only when the file is longer than zero bytes.
        /// </summary>
        private async Task ShowPdfFileAsync(CancellationToken cancellationToken)
        {
            var row = tableView_documents.SelectedRow;
            if (row < 0)
            {
                this.pdfPreviewView.Hidden = true;
                return; // there is a change without selcetion (i.e. after reload)
            }

            var dataSource = ((EArztbriefSelectionDataSource)tableView_documents.DataSource);
            var selected = dataSource.Documents.ElementAt((int)row);

            var filePath = Path.Combine(PathOfUnsignedFiles, selected.Document.PdfFileName);
            var file = new LocalSignatureFileSource(filePath, selected.Document.PdfFileName);

            Uri documentUrl = new Uri("file://" + filePath);
            long documentLength = new FileInfo(filePath).Length;

            NSUrlRequest fileRequest = new NSUrlRequest((NSUrl)documentUrl);
            pdfPreviewView.LoadRequest(fileRequest);

            if ((documentLength) > 0)
            {
                this.pdfPreviewView.Hidden = false;
            }
            else
            {
                this.pdfPreviewView.Hidden = true;
            }
        }

        private void txtKimUser_Changed(object sender, EventArgs args)
        {
            // Clearing the field resets the flag, so the next selection fills in the letter's
            // recipient again.
            kimAddressChangedByUser = txt_kimUser.StringValue.Length > 0;
        }

        private void OnSendButtonClicked(object sender, EventArgs e)
        {
            this.SendSelectedSignedDocument?.Invoke(this, e);
        }

        private void OnSendAllButtonClicked(object sender, EventArgs e)
        {
            this.SendAllSelectedSignedDocuments?.Invoke(this, e);
        }

        private async Task UnsignedFilePathUpdateButton_Click(object sender, EventArgs e)
        {
            await OnRefreshUnsignedFilesListAsync();
        }

        /// <summary>
        /// Each call adds every handler once more, so it must run only once per window.
        /// </summary>
        private void AddEvents()
        {
            this.OnPdfFileChanged += async (_, __) => await ShowPdfFileAsync(CancellationToken.None);
            this.btn_refreshList.Activated += async (_, __) => await OnRefreshUnsignedFilesListAsync();

            this.combo_card.Activated += OnCardSelectionChanged;
            this.btn_refreshCards.Activated += OnRefreshCards;
            this.btn_openPinDialogCardPin.Activated += OnBtnOpenPinDialogCardPinClicked;
            this.btn_openPinDialogQesPin.Activated += OnBtnOpenPinDialogQesPinClicked;
            this.btn_chooseCardTerminal.Activated += OnChooseCardTerminalButtonClicked;

            this.btn_searchKimAddress.Activated += btn_searchKimAddressClicked;
            this.btn_openPdf.Activated += async (_, __) => await OnOpenPdfClickedAsync(CancellationToken.None);
            this.btn_sign.Activated += (_, __) => OnSignDocumentsRequested();
            this.btn_send.Activated += OnSendSelectedSignedDocumentClicked;
            this.btn_sendAll.Activated += OnSendAllSelectedSignedDocumentsClicked;

            this.btn_cancel.Activated += btn_cancelClicked;

            this.txt_kimUser.Changed += txtKimUser_Changed;
        }

        /// <summary>
        /// Always raises RefreshCards with this controller as sender, whether it was called by the
        /// refresh button or by a connector event.
        /// </summary>
        protected virtual void OnRefreshCards(object sender, EventArgs args)
        {
            this.RefreshCards?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Virtual, so a subclass can act before or instead of raising SignDocumentsRequested.
        /// </summary>
        protected virtual void OnSignDocumentsRequested()
        {
            this.SignDocumentsRequested?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
