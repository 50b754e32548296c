/*
 * Lists the eArztbrief trigger files found in an input folder, previews the selected PDF, shows
 * the PIN state of the chosen HBA card and collects the KIM address, subject and body for sending.
 * The form does no signing, PIN or sending work itself: sign, PIN, card-refresh and send requests
 * are raised as events, and subscribers read the results back through SelectedFiles, AllFiles,
 * SelectedHba, KimAddress and the mail properties. The subscriber pushes card lists in through
 * RefreshCardSelection and can reload the document list through OnRefreshUnsignedFilesList. Every
 * change to the selection, the card or the KIM address ends in UpdateButtonStates, which enables
 * the buttons from the current state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration;
using fenlaNex.Connect.EArzt.BL.Standalone.Process;
using log4net;
using PdfiumViewer;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.EventService.Messages.Models;
using fenlaNex.Connect.TI.Services.CardService;
using fenlaNex.Connect.TI.Infrastructure.Windows.Forms;

namespace fenlaNex.Connect.EArzt.Windows.Standalone.Process
{
    /// <summary>
    /// The SignForm displays all eArztbriefe available and offers possibilities to select an HbaCard,
    /// to sign a selected eArztbrief and to send a selected or all signed eArztbriefe.
    ///
    /// It offers also basic functionality to support the process of signing eArztbriefe a most comfortable.
    ///
    /// All actions are passed as events so that the subscriber is doing all the service tasks.
    /// </summary>
    public class SignForm : Form
    {
        /// <summary>
        /// Shared logger for all instances; it records skipped or broken trigger files, viewer
        /// errors and received connector events.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(typeof(SignForm));

        /// <summary>
        /// LDAP host and port are used only to open the KIM address search dialog.
        /// </summary>
        private readonly string _ldapServer;
        private readonly int _ldapPort;

        /// <summary>
        /// Only trigger files whose Sender equals this value exactly are listed; all others are
        /// skipped with a debug log entry.
        /// </summary>
        private readonly string _mailSenderKimAddress;

        /// <summary>
        /// PIN identifiers placed into PinActionEventArgs, so that one handler per action can serve
        /// both the CH and the QES buttons.
        /// </summary>
        public const string PIN_CH = "PIN.CH";
        public const string PIN_QES = "PIN.QES";

        /// <summary>
        /// The designer also uses these defaults as the starting text of the subject and body
        /// boxes, and SetControls falls back to them when a brief has no Title or BodyText.
        /// </summary>
        private const string DefaultMailSubject = "Arztbrief";
        private const string DefaultBodyText = "eArztbrief-Lieferung";

        /// <summary>
        /// Placeholder kept at index 0 of the card combo box; UpdateButtonStates treats index 0 as
        /// "no card", and SelectedHba returns this text when no card is chosen.
        /// </summary>
        private const string DefaultNoSelectionItem = "keine Karte";

        /// <summary>
        /// Set once the user types into or picks a KIM address, so that changing the document
        /// selection does not overwrite it; typing until the box is empty clears it again.
        /// </summary>
        private bool kimAddressChangedByUser;
        /// <summary>
        /// Backed directly by the checkbox, which the designer starts checked.
        /// </summary>
        public bool CleanupFilesAfterSending { get => chbCleanupFilesAfterSending.Checked; set => chbCleanupFilesAfterSending.Checked = value; }

        /// <summary>
        /// Raised only after OnSignButtonClick has checked that a card and at least one document
        /// are selected.
        /// </summary>
        public event EventHandler SignSelectedDocumentsRequested;

        public event EventHandler RefreshCards;
        public event EventHandler<PinActionEventArgs> PinVerify;
        public event EventHandler<PinActionEventArgs> PinChange;
        public event EventHandler<PinActionEventArgs> UnblockPin;

        public event EventHandler SendSelectedSignedDocument;
        public event EventHandler SendAllSelectedSignedDocuments;

        /// <summary>
        /// Returns the Iccsn of the selected CardSelection; when the placeholder is selected it
        /// returns the placeholder text itself, not null.
        /// </summary>
        public string SelectedHba => comboCard.SelectedItem is CardSelection selection ? selection.CardInfo.Iccsn : DefaultNoSelectionItem;

        public string KimAddress
        {
            // Trimmed, with null turned into an empty string; UpdateButtonStates relies on this to
            // tell whether an address was entered.
            get => txtKimUser.Text?.Trim() ?? "";
            set => txtKimUser.Text = value;
        }

        public string MailSubject
        {
            get => txtMailSubject.Text?.Trim() ?? "";
            set => txtMailSubject.Text = value;
        }

        public string MailBody
        {
            get => txtMailBody.Text?.Trim() ?? "";
            set => txtMailBody.Text = value;
        }

        /// <summary>
        /// Casting assumes the list box only ever holds EArztBrief items, which is all
        /// OnRefreshUnsignedFilesList adds.
        /// </summary>
        public EArztBrief[] SelectedFiles()
        {
            return PDFListBox.SelectedItems.Cast<EArztBrief>().ToArray();
        }

        public EArztBrief[] AllFiles()
        {
            return PDFListBox.Items.Cast<EArztBrief>().ToArray();
        }

        /// <summary>
        /// Iccsn of the last card that had both PIN statuses; RefreshCardSelection uses it to
        /// select the same card again after the list is rebuilt.
        /// </summary>
        public string LastSelectedHba { get; set; }

        /// <summary>
        /// Backed by a checkbox that the designer starts checked.
        /// </summary>
        public bool RequestDeliveryNotification { get => chbRequestDeliveryNotification.Checked; set => chbRequestDeliveryNotification.Checked = value; }

        public SignForm(string pathOfUnsignedFiles, string pathOfSignedFiles, string ldapServer, int ldapPort, string mailSenderKimAddress)
        {
            // Set before the path text boxes are filled, because filling them raises TextChanged,
            // which loads the list and filters it by this sender address.
            _mailSenderKimAddress = mailSenderKimAddress;
            InitializeComponent();

            // When the viewer is disposed, the PDF document it holds is disposed with it.
            PdfRenderer.Disposed += (s, _) => ((PdfRenderer)s).Document?.Dispose();

            // The signed path must be set before the unsigned path: setting the unsigned path
            // raises TextChanged, and that refresh checks the signed folder to set IsSigned.
            SignedPDFPathText.Text = pathOfSignedFiles;
            UnsignedFilePathText.Text = pathOfUnsignedFiles;

            _ldapServer = ldapServer;
            _ldapPort = ldapPort;

            // The combo box starts with only the placeholder, so no card is chosen and the Sign
            // button stays disabled until a card list arrives.
            comboCard.Items.Clear();
            comboCard.Items.Add(DefaultNoSelectionItem);
            comboCard.SelectedItem = comboCard.Items[0];
            comboCard.Enabled = true;

            UpdateButtonStates();
        }

        /// <summary>
        /// Rebuilds the card list as placeholder plus the given cards; a null list throws at
        /// ToArray.
        /// </summary>
        public void RefreshCardSelection(List<CardSelection> hbaCards)
        {
            comboCard.SuspendLayout();
            try
            {
                comboCard.Items.Clear();
                comboCard.Items.Add(DefaultNoSelectionItem);
                comboCard.Items.AddRange(hbaCards.ToArray());

                // Selects the previously chosen card again if its Iccsn is still present;
                // otherwise the placeholder is selected.
                var lastSelectedItem = hbaCards.FirstOrDefault(c => c.CardInfo.Iccsn.Equals(LastSelectedHba));
                comboCard.SelectedItem = lastSelectedItem ?? comboCard.Items[0];
                // Called directly so the PIN panels and buttons match the rebuilt list, even when
                // the selection change did not raise the event.
                OnCardSelectionChanged(this, null);

                comboCard.Enabled = true;
            }
            finally
            {
                comboCard.ResumeLayout();
            }
        }

        /// <summary>
        /// With isRefreshAfterSignProcess set, it tries to keep the selection; otherwise the form
        /// fields are reset as after a fresh selection.
        /// </summary>
        public void OnRefreshUnsignedFilesList(bool isRefreshAfterSignProcess = false)
        {
            // A missing folder leaves the current list, preview and buttons untouched.
            if (!Directory.Exists(UnsignedFilePathText.Text))
            {
                return;
            }

            // The selection is saved before CleanupUnsignedFileList clears the items.
            var listOfItemsToSelect = new List<EArztBrief>();
            foreach (var item in PDFListBox.SelectedItems)
            {
                if (item is EArztBrief eab)
                {
                    listOfItemsToSelect.Add(eab);
                }
            }

            CleanupUnsignedFileList();

            PDFListBox.SuspendLayout();
            try
            {
                // Only *.trigger files in the top folder are read; each describes one brief, whose
                // PDF and other files are checked by IsValid.
                var triggerFiles = Directory.GetFiles(UnsignedFilePathText.Text, "*.trigger", SearchOption.TopDirectoryOnly);
                foreach (var triggerFile in triggerFiles)
                {
                    try
                    {
                        // Each file is parsed in its own try block, so one unreadable trigger file
                        // is logged and the rest are still listed.
                        var eab = new TriggerFileHandler().LoadFile(triggerFile);

                        // Only process files for this sender
                        if (!eab.Sender.Equals(_mailSenderKimAddress))
                        {
                            _log.Debug("eArztbrief (" + triggerFile + ") ist nicht für diesen Absender bestimmt und wird ignoriert.");
                            continue;
                        }

                        if (!eab.IsValid(UnsignedFilePathText.Text))
                        {
                            _log.Warn("eArztbrief (" + triggerFile + ") ist nicht vollständig oder es sind nicht alle angegebenen Dateien vorhanden.");
                            continue;
                        }

                        // A brief counts as signed when a file with the same PDF name exists in
                        // the signed folder.
                        eab.IsSigned = SignedFileExists(eab);

                        PDFListBox.Items.Add(eab);
                    }
                    catch (Exception exception)
                    {
                        _log.Error("Fehler beim Auswerten der Beschreibungsdatei > " + triggerFile + ". ", exception);
                    }
                }


                // Only the first list item, in list order, whose PdfFileName matches any saved
                // item is selected again. For example, if A and C were selected, only A is
                // selected after the refresh. The selection event that follows updates the fields.
                if (isRefreshAfterSignProcess && listOfItemsToSelect.Any())
                {
                    for (var index = 0; index < PDFListBox.Items.Count; index++)
                    {
                        var item = PDFListBox.Items[index];
                        if (item is EArztBrief eab)
                        {
                            if (listOfItemsToSelect.FirstOrDefault(e => e.PdfFileName.Equals(eab.PdfFileName)) != null)
                            {
                                PDFListBox.SelectedItems.Add(eab);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Called directly because clearing and refilling the list leaves nothing
                    // selected, and the fields and preview must be reset to match.
                    OnPDFListBoxSelectedValueChanged(null, null);
                }
            }
            finally
            {
                PDFListBox.ResumeLayout();
            }
        }

        /// <summary>
        /// Empties the list, then hides the preview and updates the buttons, because the selection
        /// is now empty.
        /// </summary>
        public void CleanupUnsignedFileList()
        {
            PDFListBox.SuspendLayout();
            try
            {
                PDFListBox.Items.Clear();
                PDFListBox.Refresh();
            }
            finally
            {
                PDFListBox.ResumeLayout();
            }

            RefreshPreview();
            UpdateButtonStates();
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnUnsignedPDFPathTextChanged(object sender, EventArgs e)
        {
            OnRefreshUnsignedFilesList();
        }

        /// <summary>
        /// Works only when exactly one brief is selected; it hands the unsigned PDF path to
        /// Process.Start, and any failure is logged and shown in a message box.
        /// </summary>
        private void OnOpenPdfButtonClicked(object sender, EventArgs e)
        {
            var eArztbrief = PDFListBox.SelectedItems.Count == 1 ? PDFListBox.SelectedItems[0] as EArztBrief : null;
            if (eArztbrief != null)
            {
                var pdffilePath = Path.Combine(UnsignedFilePathText.Text, eArztbrief.PdfFileName);

                try
                {
                    System.Diagnostics.Process.Start(pdffilePath);
                }
                catch (Exception exception)
                {
                    var message = "Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message;
                    _log.Error(message, exception);

                    MessageBox.Show(message, @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Matches by file name only, in the folder shown in SignedPDFPathText.
        /// </summary>
        private bool SignedFileExists(EArztBrief eArztBrief)
        {
            return File.Exists(Path.Combine(SignedPDFPathText.Text, eArztBrief.PdfFileName));
        }

        /// <summary>
        /// Sign needs at least one selected document and a real card (index above 0). Send needs a
        /// non-blank KIM address and exactly one signed brief selected. Send-all needs only some
        /// signed brief anywhere in the list.
        /// </summary>
        private void UpdateButtonStates()
        {
            SignButton.Enabled = PDFListBox.SelectedItems.Count > 0 && comboCard.SelectedIndex > 0;
            var eArztbrief = PDFListBox.SelectedItems.Count == 1 ? PDFListBox.SelectedItems[0] as EArztBrief : null;
            btnSend.Enabled = !string.IsNullOrWhiteSpace(KimAddress) && eArztbrief != null && eArztbrief.IsSigned;
            btnSendAll.Enabled = AllFiles().Any(i => i.IsSigned);

            // Resets the wait cursor that may have been set elsewhere.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// With exactly one selection, the mail fields are filled from that brief; with none or
        /// several, the attachment list is cleared and the KIM address too, unless the user entered
        /// it. The subject and body keep their last values.
        /// </summary>
        private void OnPDFListBoxSelectedValueChanged(object sender, EventArgs e)
        {
            if (PDFListBox.SelectedItems.Count == 1)
            {
                // Only fill the KIM-Address as long es it contain e default value.
                SetControls(PDFListBox.SelectedItems[0] as EArztBrief);
            }
            else
            {
                if (!kimAddressChangedByUser) KimAddress = string.Empty;
                txtMailAttachment.Text = string.Empty;
            }

            RefreshPreview();
            UpdateButtonStates();
        }

        private void SetControls(EArztBrief eArztbrief)
        {
            // The recipient from the trigger file replaces the address unless the user changed it;
            // a user-changed but blank box is still filled.
            if (!kimAddressChangedByUser || txtKimUser.Text == null || txtKimUser.Text.Trim().Length == 0) KimAddress = eArztbrief.Recipient;

            // The attachment list always starts with the PDF and CDA names, then adds LDT and TXT
            // when present, then any further attachment names, one per line.
            var attachments = new List<string> { eArztbrief.PdfFileName, eArztbrief.CdaFileName };
            if (eArztbrief.LdtFileName != null) attachments.Add(eArztbrief.LdtFileName);
            if (eArztbrief.TxtFileName != null) attachments.Add(eArztbrief.TxtFileName);
            attachments.AddRange(eArztbrief.AttachmentFileNames);

            txtMailAttachment.Lines = attachments.ToArray();

            if (eArztbrief.Title != null) MailSubject = eArztbrief.Title;
            else MailSubject = DefaultMailSubject;

            if (eArztbrief.BodyText != null)
                MailBody = eArztbrief.BodyText;
            else MailBody = DefaultBodyText;
        }

        /// <summary>
        /// Validity is checked again because the files may have changed since the list was loaded.
        /// The PDF is read fully into memory, so the file on disk is not kept open by the viewer.
        /// </summary>
        private void RefreshPreview()
        {
            var eArztbrief = PDFListBox.SelectedItems.Count == 1 ? PDFListBox.SelectedItems[0] as EArztBrief : null;
            if (eArztbrief != null && eArztbrief.IsValid(UnsignedFilePathText.Text))
            {
                var filePath = Path.Combine(UnsignedFilePathText.Text, eArztbrief.PdfFileName);
                var data = File.ReadAllBytes(filePath);
                PdfRenderer.Load(PdfDocument.Load(new MemoryStream(data)));

                PdfRenderer.Visible = true;
                OpenPdfButton.Enabled = true;
            }
            else
            {
                PdfRenderer.Visible = false;
                OpenPdfButton.Enabled = false;

                // Disposes the previous document so that no file data stays loaded while the
                // preview is hidden.
                PdfRenderer?.Document?.Dispose();
            }
        }

        private void OnCardSelectionChanged(object sender, EventArgs e)
        {
            // The panels are shown only for a CardSelection with both CH and QES PIN statuses; the
            // placeholder or a card without status hides both panels.
            if (comboCard.SelectedItem is CardSelection cardSelection && cardSelection.PinStatusCH != null && cardSelection.PinStatusQES != null)
            {
                //CardStatus
                lblPinStatusCH.Text = PinStatusEnumExtensions.MapPinStatus(cardSelection.PinStatusCH.Status);
                lblPinTriesLeftCH.Text = cardSelection.PinStatusCH.TriesLeft.ToString();
                lblPinStatusQES.Text = PinStatusEnumExtensions.MapPinStatus(cardSelection.PinStatusQES.Status);
                lblPinTriesLeftQES.Text = cardSelection.PinStatusQES.TriesLeft.ToString();

                // The CH verify button is disabled once the CH PIN is already VERIFIED.
                btnPinVerifyCH.Enabled = cardSelection.PinStatusCH.Status != PinStatusEnum.VERIFIED;

                pnlCardInfoCH.Visible = true;
                pnlCardInfoQES.Visible = true;
                // Only a card with complete PIN status is remembered for reselection.
                LastSelectedHba = cardSelection.CardInfo.Iccsn;
            }
            else
            {
                //CardError
                pnlCardInfoCH.Visible = false;
                pnlCardInfoQES.Visible = false;
            }

            UpdateButtonStates();
        }

        protected virtual void OnSignDocumentsRequested()
        {
            var handler = SignSelectedDocumentsRequested;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks the card and the selection again even though UpdateButtonStates also gates the
        /// button, and tells the user why nothing happened.
        /// </summary>
        private void OnSignButtonClick(object sender, EventArgs e)
        {
            if (!(comboCard.SelectedItem is CardSelection))
            {
                MessageBox.Show(@"Es wurde keine HBA ausgewählt. Der Signiervorgang kann nicht ausgeführt werden.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!SelectedFiles().Any())
            {
                MessageBox.Show(@"Es wurden keine Dokumente ausgewählt. Der Signiervorgang kann nicht ausgeführt werden.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            OnSignDocumentsRequested();
        }

        protected virtual void OnRefreshCards()
        {
            var handler = RefreshCards;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the CH verify button is wired to this handler, so a click is turned into a PIN_CH
        /// verify request for the selected card's handle.
        /// </summary>
        private void OnPinVerifyButtonClicked(object sender, EventArgs e)
        {
            var cardSelection = comboCard.SelectedItem as CardSelection;

            if (cardSelection != null)
            {
                if (sender == btnPinVerifyCH)
                {
                    var pinActionEventArgs = new PinActionEventArgs(cardSelection.CardInfo.CardHandle, PIN_CH);
                    (PinVerify)?.Invoke(this, pinActionEventArgs);
                }
            }
        }

        /// <summary>
        /// Shared by both change buttons; the sender decides whether PIN_CH or PIN_QES is
        /// requested.
        /// </summary>
        private void OnPinChangeButtonClicked(object sender, EventArgs e)
        {
            var cardSelection = comboCard.SelectedItem as CardSelection;

            if (cardSelection != null)
            {
                if (sender == btnPinChangeCH)
                {
                    var pinActionEventArgs = new PinActionEventArgs(cardSelection.CardInfo.CardHandle, PIN_CH);
                    (PinChange)?.Invoke(this, pinActionEventArgs);
                }
                if (sender == btnPinChangeQES)
                {
                    var pinActionEventArgs = new PinActionEventArgs(cardSelection.CardInfo.CardHandle, PIN_QES);
                    (PinChange)?.Invoke(this, pinActionEventArgs);
                }
            }
        }

        /// <summary>
        /// Shared by both unblock buttons; the sender decides whether PIN_CH or PIN_QES is
        /// unblocked.
        /// </summary>
        private void OnUnblockPinButtonClicked(object sender, EventArgs e)
        {
            var cardSelection = comboCard.SelectedItem as CardSelection;

            if (cardSelection != null)
            {
                if (sender == btnUnblockPinCH)
                {
                    var pinActionEventArgs = new PinActionEventArgs(cardSelection.CardInfo.CardHandle, PIN_CH);
                    (UnblockPin)?.Invoke(this, pinActionEventArgs);
                }
                if (sender == btnUnblockPinQES)
                {
                    var pinActionEventArgs = new PinActionEventArgs(cardSelection.CardInfo.CardHandle, PIN_QES);
                    (UnblockPin)?.Invoke(this, pinActionEventArgs);
                }
            }
        }

        private void txtKimUser_KeyUp(object sender, KeyEventArgs e)
        {
            // Only key releases update the flag, so an address set by code does not count as a
            // user change.
            kimAddressChangedByUser = txtKimUser.Text.Length > 0;
            UpdateButtonStates();
        }

        private void OnRefreshCardsButtonClicked(object sender, EventArgs e)
        {
            OnRefreshCards();
        }

        /// <summary>
        /// This method is called by the Event Service Client. It passes all events detected on the Event Service to this class.
        /// Each event changing something within the HBA or HBA SelectionList must be handled to ensure all necessary changes
        /// are considered to the UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEventMessageReceived(object sender, EventMessageReceivedArgs e)
        {
            HandleEventMessage(e.EventMessage);
        }

        /// <summary>
        /// Unknown topics are dropped without logging; every other event is logged. Terminal
        /// connect or disconnect, card insert or remove, and finished PIN verification then ask for
        /// a card refresh.
        /// </summary>
        private void HandleEventMessage(EventMessage eventMessage)
        {
            if (eventMessage.Topic != EventTopic.Unknown)
            {
                _log.Info(string.Format("Connector-Event Received: {0}", eventMessage));
                switch (eventMessage.Topic)
                {
                    case EventTopic.CtConnected:
                    case EventTopic.CtDisconnected:
                    case EventTopic.CardInserted:
                    case EventTopic.CardRemoved:
                    case EventTopic.CardPinVerifyFinished:
                        //Action
                        OnRefreshCards();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Passes the click arguments through; the subscriber reads the selected brief and the mail
        /// fields from the form.
        /// </summary>
        private void OnSendButtonClicked(object sender, EventArgs e)
        {
            SendSelectedSignedDocument?.Invoke(this, e);
        }

        private void OnSendAllButtonClicked(object sender, EventArgs e)
        {
            SendAllSelectedSignedDocuments?.Invoke(this, e);
        }

        private void UnsignedFilePathUpdateButton_Click(object sender, EventArgs e)
        {
            OnRefreshUnsignedFilesList();
        }

        /// <summary>
        /// Opens the KIM address search against the configured LDAP server; only an OK result with
        /// a selected account changes the address.
        /// </summary>
        private void btnLdapSearch_Click(object sender, EventArgs e)
        {
            using (var chooseKimUserForm = new ChooseKimUserForm(_ldapServer, _ldapPort, true))
            {
                if (chooseKimUserForm.ShowDialog() == DialogResult.OK)
                {
                    if (chooseKimUserForm.SelectedAccount != null)
                    {
                        txtKimUser.Text = chooseKimUserForm.SelectedAccount.MailAddress ?? string.Empty;
                        // Marks the address as user-chosen so that a later document selection does
                        // not replace it with the trigger file's recipient.
                        kimAddressChangedByUser = true;
                        UpdateButtonStates();
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+A selects every brief; the selection handler is then called once so the fields and
        /// buttons reflect the full selection.
        /// </summary>
        private void PDFListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                for (var i = 0; i < PDFListBox.Items.Count; i++)
                {
                    PDFListBox.SetSelected(i, true);
                }

                OnPDFListBoxSelectedValueChanged(sender, EventArgs.Empty);

                e.SuppressKeyPress = true; // To avoid system default behavior or other event handling
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SignForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbCleanupFilesAfterSending = new System.Windows.Forms.CheckBox();
            this.lblPathOfSignedFiles = new System.Windows.Forms.Label();
            this.UnsignedFilePathUpdateButton = new System.Windows.Forms.Button();
            this.UnsignedFilePathText = new System.Windows.Forms.TextBox();
            this.SignedPDFPathText = new System.Windows.Forms.TextBox();
            this.PDFListBox = new System.Windows.Forms.ListBox();
            this.lblPathOfUnsignedFiles = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PdfRenderer = new PdfiumViewer.PdfRenderer();
            this.OpenPdfButton = new System.Windows.Forms.Button();
            this.grpBoxCard = new System.Windows.Forms.GroupBox();
            this.pnlCardInfoQES = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnUnblockPinQES = new System.Windows.Forms.Button();
            this.btnPinChangeQES = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.lblPinTriesLeftQES = new System.Windows.Forms.Label();
            this.lblPinStatusQES = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlCardInfoCH = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnUnblockPinCH = new System.Windows.Forms.Button();
            this.btnPinChangeCH = new System.Windows.Forms.Button();
            this.btnPinVerifyCH = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPinTriesLeftCH = new System.Windows.Forms.Label();
            this.lblPinStatusCH = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRefreshCards = new System.Windows.Forms.Button();
            this.comboCard = new System.Windows.Forms.ComboBox();
            this.lblCardSelection = new System.Windows.Forms.Label();
            this.groupBoxKimUser = new System.Windows.Forms.GroupBox();
            this.chbRequestDeliveryNotification = new System.Windows.Forms.CheckBox();
            this.btnLdapSearch = new System.Windows.Forms.Button();
            this.txtMailAttachment = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMailBody = new System.Windows.Forms.TextBox();
            this.txtMailSubject = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKimUser = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SignButton = new System.Windows.Forms.Button();
            this.btnSendAll = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpBoxCard.SuspendLayout();
            this.pnlCardInfoQES.SuspendLayout();
            this.pnlCardInfoCH.SuspendLayout();
            this.groupBoxKimUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBox1.Controls.Add(this.chbCleanupFilesAfterSending);
            this.groupBox1.Controls.Add(this.lblPathOfSignedFiles);
            this.groupBox1.Controls.Add(this.UnsignedFilePathUpdateButton);
            this.groupBox1.Controls.Add(this.UnsignedFilePathText);
            this.groupBox1.Controls.Add(this.SignedPDFPathText);
            this.groupBox1.Controls.Add(this.PDFListBox);
            this.groupBox1.Controls.Add(this.lblPathOfUnsignedFiles);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(271, 539);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "eArztbriefe";
            // 
            // chbCleanupFilesAfterSending
            // 
            this.chbCleanupFilesAfterSending.AutoSize = true;
            this.chbCleanupFilesAfterSending.Checked = true;
            this.chbCleanupFilesAfterSending.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCleanupFilesAfterSending.Location = new System.Drawing.Point(9, 510);
            this.chbCleanupFilesAfterSending.Name = "chbCleanupFilesAfterSending";
            this.chbCleanupFilesAfterSending.Size = new System.Drawing.Size(240, 17);
            this.chbCleanupFilesAfterSending.TabIndex = 5;
            this.chbCleanupFilesAfterSending.Text = "eArztbrief Dateien nach dem Senden löschen";
            this.chbCleanupFilesAfterSending.UseVisualStyleBackColor = true;
            // 
            // lblPathOfSignedFiles
            // 
            this.lblPathOfSignedFiles.Location = new System.Drawing.Point(6, 462);
            this.lblPathOfSignedFiles.Name = "lblPathOfSignedFiles";
            this.lblPathOfSignedFiles.Size = new System.Drawing.Size(194, 13);
            this.lblPathOfSignedFiles.TabIndex = 15;
            this.lblPathOfSignedFiles.Text = "Verzeichnis für signierte eArztbrief PDFs";
            // 
            // UnsignedFilePathUpdateButton
            // 
            this.UnsignedFilePathUpdateButton.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.reload_icon;
            this.UnsignedFilePathUpdateButton.Location = new System.Drawing.Point(239, 30);
            this.UnsignedFilePathUpdateButton.Name = "UnsignedFilePathUpdateButton";
            this.UnsignedFilePathUpdateButton.Size = new System.Drawing.Size(25, 23);
            this.UnsignedFilePathUpdateButton.TabIndex = 2;
            this.UnsignedFilePathUpdateButton.UseVisualStyleBackColor = true;
            this.UnsignedFilePathUpdateButton.Click += new System.EventHandler(this.UnsignedFilePathUpdateButton_Click);
            // 
            // UnsignedFilePathText
            // 
            this.UnsignedFilePathText.Location = new System.Drawing.Point(9, 31);
            this.UnsignedFilePathText.Name = "UnsignedFilePathText";
            this.UnsignedFilePathText.ReadOnly = true;
            this.UnsignedFilePathText.Size = new System.Drawing.Size(224, 20);
            this.UnsignedFilePathText.TabIndex = 1;
            this.UnsignedFilePathText.TextChanged += new System.EventHandler(this.OnUnsignedPDFPathTextChanged);
            // 
            // SignedPDFPathText
            // 
            this.SignedPDFPathText.Location = new System.Drawing.Point(9, 482);
            this.SignedPDFPathText.Name = "SignedPDFPathText";
            this.SignedPDFPathText.ReadOnly = true;
            this.SignedPDFPathText.Size = new System.Drawing.Size(255, 20);
            this.SignedPDFPathText.TabIndex = 4;
            // 
            // PDFListBox
            // 
            this.PDFListBox.FormattingEnabled = true;
            this.PDFListBox.HorizontalScrollbar = true;
            this.PDFListBox.Location = new System.Drawing.Point(9, 60);
            this.PDFListBox.Name = "PDFListBox";
            this.PDFListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PDFListBox.Size = new System.Drawing.Size(255, 394);
            this.PDFListBox.TabIndex = 3;
            this.PDFListBox.SelectedIndexChanged += new System.EventHandler(this.OnPDFListBoxSelectedValueChanged);
            this.PDFListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PDFListBox_KeyDown);
            // 
            // lblPathOfUnsignedFiles
            // 
            this.lblPathOfUnsignedFiles.AutoSize = true;
            this.lblPathOfUnsignedFiles.Location = new System.Drawing.Point(6, 16);
            this.lblPathOfUnsignedFiles.Name = "lblPathOfUnsignedFiles";
            this.lblPathOfUnsignedFiles.Size = new System.Drawing.Size(150, 13);
            this.lblPathOfUnsignedFiles.TabIndex = 1;
            this.lblPathOfUnsignedFiles.Text = "Verzeichnis eArztbrief Eingang";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.PdfRenderer);
            this.groupBox2.Controls.Add(this.OpenPdfButton);
            this.groupBox2.Location = new System.Drawing.Point(595, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(367, 324);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Anzeige";
            // 
            // PdfRenderer
            // 
            this.PdfRenderer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PdfRenderer.Location = new System.Drawing.Point(6, 16);
            this.PdfRenderer.Name = "PdfRenderer";
            this.PdfRenderer.Page = 0;
            this.PdfRenderer.Rotation = PdfiumViewer.PdfRotation.Rotate0;
            this.PdfRenderer.Size = new System.Drawing.Size(355, 272);
            this.PdfRenderer.TabIndex = 2;
            this.PdfRenderer.ZoomMode = PdfiumViewer.PdfViewerZoomMode.FitHeight;
            // 
            // OpenPdfButton
            // 
            this.OpenPdfButton.Location = new System.Drawing.Point(238, 294);
            this.OpenPdfButton.Name = "OpenPdfButton";
            this.OpenPdfButton.Size = new System.Drawing.Size(123, 23);
            this.OpenPdfButton.TabIndex = 6;
            this.OpenPdfButton.Text = "PDF öffnen";
            this.OpenPdfButton.UseVisualStyleBackColor = true;
            this.OpenPdfButton.Click += new System.EventHandler(this.OnOpenPdfButtonClicked);
            // 
            // grpBoxCard
            // 
            this.grpBoxCard.Controls.Add(this.pnlCardInfoQES);
            this.grpBoxCard.Controls.Add(this.pnlCardInfoCH);
            this.grpBoxCard.Controls.Add(this.btnRefreshCards);
            this.grpBoxCard.Controls.Add(this.comboCard);
            this.grpBoxCard.Controls.Add(this.lblCardSelection);
            this.grpBoxCard.Location = new System.Drawing.Point(290, 12);
            this.grpBoxCard.Name = "grpBoxCard";
            this.grpBoxCard.Size = new System.Drawing.Size(299, 324);
            this.grpBoxCard.TabIndex = 6;
            this.grpBoxCard.TabStop = false;
            this.grpBoxCard.Text = "eHBA-Auswahl";
            // 
            // pnlCardInfoQES
            // 
            this.pnlCardInfoQES.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCardInfoQES.Controls.Add(this.label8);
            this.pnlCardInfoQES.Controls.Add(this.btnUnblockPinQES);
            this.pnlCardInfoQES.Controls.Add(this.btnPinChangeQES);
            this.pnlCardInfoQES.Controls.Add(this.label9);
            this.pnlCardInfoQES.Controls.Add(this.lblPinTriesLeftQES);
            this.pnlCardInfoQES.Controls.Add(this.lblPinStatusQES);
            this.pnlCardInfoQES.Controls.Add(this.label11);
            this.pnlCardInfoQES.Location = new System.Drawing.Point(12, 228);
            this.pnlCardInfoQES.Name = "pnlCardInfoQES";
            this.pnlCardInfoQES.Size = new System.Drawing.Size(274, 90);
            this.pnlCardInfoQES.TabIndex = 10;
            this.pnlCardInfoQES.TabStop = false;
            this.pnlCardInfoQES.Visible = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Signatur-Pin";
            // 
            // btnUnblockPinQES
            // 
            this.btnUnblockPinQES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnblockPinQES.Location = new System.Drawing.Point(132, 62);
            this.btnUnblockPinQES.Name = "btnUnblockPinQES";
            this.btnUnblockPinQES.Size = new System.Drawing.Size(115, 23);
            this.btnUnblockPinQES.TabIndex = 6;
            this.btnUnblockPinQES.Text = "Pin Entsperren";
            this.btnUnblockPinQES.UseVisualStyleBackColor = true;
            this.btnUnblockPinQES.Click += new System.EventHandler(this.OnUnblockPinButtonClicked);
            // 
            // btnPinChangeQES
            // 
            this.btnPinChangeQES.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPinChangeQES.Location = new System.Drawing.Point(11, 62);
            this.btnPinChangeQES.Name = "btnPinChangeQES";
            this.btnPinChangeQES.Size = new System.Drawing.Size(115, 23);
            this.btnPinChangeQES.TabIndex = 5;
            this.btnPinChangeQES.Text = "Pin ändern";
            this.btnPinChangeQES.UseVisualStyleBackColor = true;
            this.btnPinChangeQES.Click += new System.EventHandler(this.OnPinChangeButtonClicked);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Versuche:";
            // 
            // lblPinTriesLeftQES
            // 
            this.lblPinTriesLeftQES.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinTriesLeftQES.Location = new System.Drawing.Point(108, 43);
            this.lblPinTriesLeftQES.Name = "lblPinTriesLeftQES";
            this.lblPinTriesLeftQES.Size = new System.Drawing.Size(120, 13);
            this.lblPinTriesLeftQES.TabIndex = 2;
            // 
            // lblPinStatusQES
            // 
            this.lblPinStatusQES.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinStatusQES.Location = new System.Drawing.Point(108, 27);
            this.lblPinStatusQES.Name = "lblPinStatusQES";
            this.lblPinStatusQES.Size = new System.Drawing.Size(120, 13);
            this.lblPinStatusQES.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Status:";
            // 
            // pnlCardInfoCH
            // 
            this.pnlCardInfoCH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCardInfoCH.Controls.Add(this.label7);
            this.pnlCardInfoCH.Controls.Add(this.btnUnblockPinCH);
            this.pnlCardInfoCH.Controls.Add(this.btnPinChangeCH);
            this.pnlCardInfoCH.Controls.Add(this.btnPinVerifyCH);
            this.pnlCardInfoCH.Controls.Add(this.label2);
            this.pnlCardInfoCH.Controls.Add(this.lblPinTriesLeftCH);
            this.pnlCardInfoCH.Controls.Add(this.lblPinStatusCH);
            this.pnlCardInfoCH.Controls.Add(this.label1);
            this.pnlCardInfoCH.Location = new System.Drawing.Point(12, 70);
            this.pnlCardInfoCH.Name = "pnlCardInfoCH";
            this.pnlCardInfoCH.Size = new System.Drawing.Size(274, 152);
            this.pnlCardInfoCH.TabIndex = 9;
            this.pnlCardInfoCH.TabStop = false;
            this.pnlCardInfoCH.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Karten-Pin";
            // 
            // btnUnblockPinCH
            // 
            this.btnUnblockPinCH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnblockPinCH.Location = new System.Drawing.Point(11, 121);
            this.btnUnblockPinCH.Name = "btnUnblockPinCH";
            this.btnUnblockPinCH.Size = new System.Drawing.Size(115, 23);
            this.btnUnblockPinCH.TabIndex = 6;
            this.btnUnblockPinCH.Text = "Pin Entsperren";
            this.btnUnblockPinCH.UseVisualStyleBackColor = true;
            this.btnUnblockPinCH.Click += new System.EventHandler(this.OnUnblockPinButtonClicked);
            // 
            // btnPinChangeCH
            // 
            this.btnPinChangeCH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPinChangeCH.Location = new System.Drawing.Point(11, 92);
            this.btnPinChangeCH.Name = "btnPinChangeCH";
            this.btnPinChangeCH.Size = new System.Drawing.Size(115, 23);
            this.btnPinChangeCH.TabIndex = 5;
            this.btnPinChangeCH.Text = "Pin ändern";
            this.btnPinChangeCH.UseVisualStyleBackColor = true;
            this.btnPinChangeCH.Click += new System.EventHandler(this.OnPinChangeButtonClicked);
            // 
            // btnPinVerifyCH
            // 
            this.btnPinVerifyCH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPinVerifyCH.Location = new System.Drawing.Point(11, 63);
            this.btnPinVerifyCH.Name = "btnPinVerifyCH";
            this.btnPinVerifyCH.Size = new System.Drawing.Size(115, 23);
            this.btnPinVerifyCH.TabIndex = 4;
            this.btnPinVerifyCH.Text = "Pin eingeben";
            this.btnPinVerifyCH.UseVisualStyleBackColor = true;
            this.btnPinVerifyCH.Click += new System.EventHandler(this.OnPinVerifyButtonClicked);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Versuche:";
            // 
            // lblPinTriesLeftCH
            // 
            this.lblPinTriesLeftCH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinTriesLeftCH.Location = new System.Drawing.Point(108, 43);
            this.lblPinTriesLeftCH.Name = "lblPinTriesLeftCH";
            this.lblPinTriesLeftCH.Size = new System.Drawing.Size(120, 13);
            this.lblPinTriesLeftCH.TabIndex = 2;
            // 
            // lblPinStatusCH
            // 
            this.lblPinStatusCH.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPinStatusCH.Location = new System.Drawing.Point(108, 28);
            this.lblPinStatusCH.Name = "lblPinStatusCH";
            this.lblPinStatusCH.Size = new System.Drawing.Size(120, 13);
            this.lblPinStatusCH.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Status:";
            // 
            // btnRefreshCards
            // 
            this.btnRefreshCards.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshCards.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.search_icon;
            this.btnRefreshCards.Location = new System.Drawing.Point(268, 15);
            this.btnRefreshCards.Name = "btnRefreshCards";
            this.btnRefreshCards.Size = new System.Drawing.Size(25, 23);
            this.btnRefreshCards.TabIndex = 8;
            this.btnRefreshCards.UseVisualStyleBackColor = true;
            this.btnRefreshCards.Click += new System.EventHandler(this.OnRefreshCardsButtonClicked);
            // 
            // comboCard
            // 
            this.comboCard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboCard.Enabled = false;
            this.comboCard.FormattingEnabled = true;
            this.comboCard.Location = new System.Drawing.Point(10, 44);
            this.comboCard.Name = "comboCard";
            this.comboCard.Size = new System.Drawing.Size(283, 21);
            this.comboCard.TabIndex = 7;
            this.comboCard.SelectedIndexChanged += new System.EventHandler(this.OnCardSelectionChanged);
            // 
            // lblCardSelection
            // 
            this.lblCardSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCardSelection.AutoSize = true;
            this.lblCardSelection.Location = new System.Drawing.Point(7, 20);
            this.lblCardSelection.Name = "lblCardSelection";
            this.lblCardSelection.Size = new System.Drawing.Size(66, 13);
            this.lblCardSelection.TabIndex = 0;
            this.lblCardSelection.Text = "eHBA-Karte:";
            // 
            // groupBoxKimUser
            // 
            this.groupBoxKimUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxKimUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBoxKimUser.Controls.Add(this.chbRequestDeliveryNotification);
            this.groupBoxKimUser.Controls.Add(this.btnLdapSearch);
            this.groupBoxKimUser.Controls.Add(this.txtMailAttachment);
            this.groupBoxKimUser.Controls.Add(this.label6);
            this.groupBoxKimUser.Controls.Add(this.label5);
            this.groupBoxKimUser.Controls.Add(this.label4);
            this.groupBoxKimUser.Controls.Add(this.txtMailBody);
            this.groupBoxKimUser.Controls.Add(this.txtMailSubject);
            this.groupBoxKimUser.Controls.Add(this.label3);
            this.groupBoxKimUser.Controls.Add(this.txtKimUser);
            this.groupBoxKimUser.Location = new System.Drawing.Point(290, 342);
            this.groupBoxKimUser.Name = "groupBoxKimUser";
            this.groupBoxKimUser.Size = new System.Drawing.Size(672, 180);
            this.groupBoxKimUser.TabIndex = 7;
            this.groupBoxKimUser.TabStop = false;
            this.groupBoxKimUser.Text = "Versand";
            // 
            // chbRequestDeliveryNotification
            // 
            this.chbRequestDeliveryNotification.AutoSize = true;
            this.chbRequestDeliveryNotification.Checked = true;
            this.chbRequestDeliveryNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRequestDeliveryNotification.Location = new System.Drawing.Point(10, 153);
            this.chbRequestDeliveryNotification.Name = "chbRequestDeliveryNotification";
            this.chbRequestDeliveryNotification.Size = new System.Drawing.Size(160, 17);
            this.chbRequestDeliveryNotification.TabIndex = 27;
            this.chbRequestDeliveryNotification.Text = "Zustellbestätigung anfordern";
            this.chbRequestDeliveryNotification.UseVisualStyleBackColor = true;
            // 
            // btnLdapSearch
            // 
            this.btnLdapSearch.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.search_icon;
            this.btnLdapSearch.Location = new System.Drawing.Point(282, 34);
            this.btnLdapSearch.Name = "btnLdapSearch";
            this.btnLdapSearch.Size = new System.Drawing.Size(25, 23);
            this.btnLdapSearch.TabIndex = 10;
            this.btnLdapSearch.UseVisualStyleBackColor = true;
            this.btnLdapSearch.Click += new System.EventHandler(this.btnLdapSearch_Click);
            // 
            // txtMailAttachment
            // 
            this.txtMailAttachment.Location = new System.Drawing.Point(339, 36);
            this.txtMailAttachment.Multiline = true;
            this.txtMailAttachment.Name = "txtMailAttachment";
            this.txtMailAttachment.ReadOnly = true;
            this.txtMailAttachment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMailAttachment.Size = new System.Drawing.Size(320, 135);
            this.txtMailAttachment.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(338, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Anhang:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Email-Body:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Email-Betreff:";
            // 
            // txtMailBody
            // 
            this.txtMailBody.Location = new System.Drawing.Point(10, 125);
            this.txtMailBody.Name = "txtMailBody";
            this.txtMailBody.Size = new System.Drawing.Size(297, 20);
            this.txtMailBody.TabIndex = 22;
            this.txtMailBody.Text = global::fenlaNex.Connect.EArzt.Windows.Standalone.Process.SignForm.DefaultBodyText;
            // 
            // txtMailSubject
            // 
            this.txtMailSubject.Location = new System.Drawing.Point(10, 80);
            this.txtMailSubject.Name = "txtMailSubject";
            this.txtMailSubject.Size = new System.Drawing.Size(297, 20);
            this.txtMailSubject.TabIndex = 11;
            this.txtMailSubject.Text = global::fenlaNex.Connect.EArzt.Windows.Standalone.Process.SignForm.DefaultMailSubject;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "KIM-Adresse:";
            // 
            // txtKimUser
            // 
            this.txtKimUser.Location = new System.Drawing.Point(10, 36);
            this.txtKimUser.Name = "txtKimUser";
            this.txtKimUser.Size = new System.Drawing.Size(266, 20);
            this.txtKimUser.TabIndex = 9;
            this.txtKimUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtKimUser_KeyUp);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.Places_mail_message_icon;
            this.btnSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSend.Location = new System.Drawing.Point(543, 528);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(95, 23);
            this.btnSend.TabIndex = 13;
            this.btnSend.Text = "S&enden";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.OnSendButtonClicked);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.Actions_window_close_icon;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.Location = new System.Drawing.Point(868, 528);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(94, 23);
            this.CloseButton.TabIndex = 15;
            this.CloseButton.Text = "&Schließen";
            this.CloseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // SignButton
            // 
            this.SignButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SignButton.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.document_signature_icon;
            this.SignButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SignButton.Location = new System.Drawing.Point(443, 528);
            this.SignButton.Name = "SignButton";
            this.SignButton.Size = new System.Drawing.Size(94, 23);
            this.SignButton.TabIndex = 12;
            this.SignButton.Text = "S&ignieren";
            this.SignButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SignButton.UseVisualStyleBackColor = true;
            this.SignButton.Click += new System.EventHandler(this.OnSignButtonClick);
            // 
            // btnSendAll
            // 
            this.btnSendAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendAll.Image = global::fenlaNex.Connect.EArzt.Windows.Properties.Resources.Places_mail_message_icon;
            this.btnSendAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendAll.Location = new System.Drawing.Point(644, 528);
            this.btnSendAll.Name = "btnSendAll";
            this.btnSendAll.Size = new System.Drawing.Size(218, 23);
            this.btnSendAll.TabIndex = 16;
            this.btnSendAll.Text = "&alle signierten eArztbriefe versenden";
            this.btnSendAll.UseVisualStyleBackColor = true;
            this.btnSendAll.Click += new System.EventHandler(this.OnSendAllButtonClicked);
            // 
            // SignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(974, 561);
            this.Controls.Add(this.btnSendAll);
            this.Controls.Add(this.groupBoxKimUser);
            this.Controls.Add(this.grpBoxCard);
            this.Controls.Add(this.SignButton);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(990, 730);
            this.MinimizeBox = false;
            this.Name = "SignForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eArztbrief signieren und versenden";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.grpBoxCard.ResumeLayout(false);
            this.grpBoxCard.PerformLayout();
            this.pnlCardInfoQES.ResumeLayout(false);
            this.pnlCardInfoQES.PerformLayout();
            this.pnlCardInfoCH.ResumeLayout(false);
            this.pnlCardInfoCH.PerformLayout();
            this.groupBoxKimUser.ResumeLayout(false);
            this.groupBoxKimUser.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer component container; Dispose releases it when it is set.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private Button UnsignedFilePathUpdateButton;
        /// <summary>
        /// Holds EArztBrief items only; the designer sets MultiExtended selection, so Shift and
        /// Ctrl multi-select work.
        /// </summary>
        private ListBox PDFListBox;
        private Label lblPathOfUnsignedFiles;
        private GroupBox groupBox2;
        private Button SignButton;
        private Button CloseButton;
        /// <summary>
        /// PDF preview; the constructor hooks its Disposed event so the loaded document is released
        /// with it.
        /// </summary>
        private PdfRenderer PdfRenderer;
        private Button OpenPdfButton;
        /// <summary>
        /// Read-only; the folder is set in code, and its TextChanged event reloads the document
        /// list.
        /// </summary>
        private TextBox UnsignedFilePathText;
        private GroupBox grpBoxCard;
        /// <summary>
        /// Index 0 is always the placeholder string; the other entries are CardSelection objects
        /// supplied by RefreshCardSelection.
        /// </summary>
        private ComboBox comboCard;
        private Label lblCardSelection;
        private Button btnRefreshCards;
        private TextBox SignedPDFPathText;
        private Label lblPathOfSignedFiles;
        private GroupBox groupBoxKimUser;
        /// <summary>
        /// KIM recipient box; its KeyUp handler tracks whether the user has taken over the address.
        /// </summary>
        private TextBox txtKimUser;
        private Label label3;
        private Button btnSend;
        private Label label5;
        private Label label4;
        private TextBox txtMailBody;
        private TextBox txtMailSubject;
        private CheckBox chbCleanupFilesAfterSending;
        private TextBox txtMailAttachment;
        private Label label6;
        private Button btnLdapSearch;
        private CheckBox chbRequestDeliveryNotification;
        private Button btnSendAll;
        /// <summary>
        /// PIN panels for CH and QES; the designer starts them hidden, and OnCardSelectionChanged
        /// shows them only for a card with full PIN status.
        /// </summary>
        private GroupBox pnlCardInfoCH;
        private Label label7;
        private Button btnUnblockPinCH;
        private Button btnPinChangeCH;
        private Button btnPinVerifyCH;
        private Label label2;
        private Label lblPinTriesLeftCH;
        private Label lblPinStatusCH;
        private Label label1;
        private GroupBox pnlCardInfoQES;
        private Label label8;
        private Button btnUnblockPinQES;
        private Button btnPinChangeQES;
        private Label label9;
        private Label lblPinTriesLeftQES;
        private Label lblPinStatusQES;
        private Label label11;
    }
}
