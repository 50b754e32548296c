/*
 * Builds the signing window and holds its document list, card choice and mailing fields, while
 * each action leaves the form as an event or through the OpenPdf delegate. Rows are ListViewItems
 * whose Tag holds a PdfDocumentInfo. Local PDFs come from the unsigned folder, and lab documents
 * are merged in by FillDocumentsWithRemote. After signing, RemoveSelectedFilesFromList drops the
 * signed rows and raises SendDocumentFeedback for lab documents. RefreshCardSelection rebuilds the
 * card list and restores the ICCSN remembered in LastSelectedHba. Konnektor events raise
 * RefreshCards, and RefreshKimAdressInput reads the signed folder to update the KIM hint and the
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Infrastructure.SignatureService;
using fenlaNex.Connect.TI.Infrastructure.Windows.Forms;
using fenlaNex.Connect.TI.Services.CardService;
using fenlaNex.Connect.TI.Services.EventService;
using fenlaNex.Connect.TI.Services.EventService.Messages;
using fenlaNex.Connect.TI.Services.SignatureService;
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration;
using fenlaNex.Core.Common.PrintedDocument;
using log4net;
using DocumentFeedbackInfo = fenlaNex.Core.Api.V2.Request.Order.SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo;

namespace fenlaNex.Connect.ValraRo.TI.Windows.Standalone.Process
{
    /// <summary>
    /// The signing feedback for the lab's documents of a sign run.
    /// </summary>
    public class DocumentFeedbackEventArgs : EventArgs
    {
        /// <summary>
        /// Holds one entry per lab document that had a sign result, marked either signed-passed or
        /// received-failed; local files never appear here.
        /// </summary>
        public List<DocumentFeedbackInfo> DocumentFeedbacks { get; set; }
    }

    /// <summary>
    /// The SoldaVia-TI sign window: the unsigned PDFs of the folder and those fetched from the lab,
    /// the HBAs with their PIN states, and what the signed documents are sent with by KIM. Every
    /// action is raised as an event; the plugin does the work.
    /// </summary>
    public class SignForm : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SignForm));

        /// <summary>
        /// Passed as the pinType of PinActionEventArgs so the handler knows which PIN of the card
        /// to act on; PIN.QES has no verify button.
        /// </summary>
        public const string PIN_CH = "PIN.CH";
        public const string PIN_QES = "PIN.QES";
        /// <summary>
        /// Exposed through KimAddressPlaceholderString and shown in parentheses under the KIM field
        /// while a signed document carries its own address.
        /// </summary>
        public const string LabKimAddressPlaceholder = "verwende vom Labor festgelegte KIM-Adresse";
        /// <summary>
        /// The first combo entry and the SelectedHba value when no card is chosen, so callers
        /// compare against this text rather than null.
        /// </summary>
        private const string DefaultNoSelectionItem = "keine Karte";

        private readonly string pathOfUnsignedFiles;
        private readonly string pathOfSignedFiles;
        private readonly string ldapServer;
        private readonly int ldapPort;

        /// <summary>
        /// The checkboxes mark documents for signing and are read through Rows; the highlighted
        /// row, kept visible by HideSelection false, is what Anzeigen opens.
        /// </summary>
        private readonly ListView lvDocuments = new ListView { Name = "lvDocuments", View = View.Details, CheckBoxes = true, FullRowSelect = true, Dock = DockStyle.Fill, HideSelection = false };
        private readonly CheckBox chbDeleteUnsigned = new CheckBox { Text = "Unsignierte lokale Dokumente nach dem Signieren löschen", AutoSize = true };
        private readonly ComboBox comboCard = new ComboBox { Name = "comboCard", DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly Label lblPinCH = new Label { AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
        private readonly Label lblPinQES = new Label { AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
        private readonly TextBox txtKimAddress = new TextBox { Width = 300 };
        private readonly Label lblKimPlaceholder = new Label { AutoSize = true, ForeColor = Color.Gray };
        private readonly TextBox txtSubject = new TextBox { Width = 300, Text = "Digitale Muster" };
        private readonly TextBox txtBody = new TextBox { Width = 300, Text = "SoldaVia-Lieferung" };
        private readonly CheckBox chbCleanupSigned = new CheckBox { Text = "Signierte Dokumente nach dem Versand löschen", AutoSize = true, Checked = true };
        private readonly Label lblSignedCount = new Label { AutoSize = true };

        public event EventHandler<DocumentFeedbackEventArgs> SendDocumentFeedback;
        public event EventHandler RefreshCards;
        public event EventHandler DownloadDocumentsFromRemote;
        public event EventHandler SignDocumentsRequested;
        public event EventHandler<PinActionEventArgs> PinVerify;
        public event EventHandler<PinActionEventArgs> PinChange;
        public event EventHandler<PinActionEventArgs> UnblockPin;
        public event EventHandler SendDocuments;

        public SignForm(string pathOfUnsignedFiles, string pathOfSignedFiles, string ldapServer, int ldapPort, X509Certificate2 certificate)
        {
            this.pathOfUnsignedFiles = pathOfUnsignedFiles;
            this.pathOfSignedFiles = pathOfSignedFiles;
            this.ldapServer = ldapServer;
            this.ldapPort = ldapPort;

            Text = "Digitale Muster signieren und per KIM versenden";
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterScreen;

            lvDocuments.Columns.Add("Dokument", 260);
            lvDocuments.Columns.Add("KIM-Adresse", 260);
            lvDocuments.Columns.Add("Status", 160);
            var documents = new GroupBox { Text = "Dokumente", Dock = DockStyle.Fill };
            documents.Controls.Add(lvDocuments);
            // The list is added before its bottom-docked button bar, so the bar is docked first
            // and the list fills the space that remains.
            documents.Controls.Add(MakeFlow(DockStyle.Bottom,
                MakeButton("Ordner neu laden", (s, e) => LoadLocalFiles()),
                MakeButton("Vom Labor abrufen", (s, e) => DownloadDocumentsFromRemote?.Invoke(this, e)),
                MakeButton("Anzeigen", async (s, e) => await OnOpenPdfAsync()),
                chbDeleteUnsigned));

            // Wired before the constructor adds the default item, so that first selection already
            // sets both PIN labels to '-'.
            comboCard.SelectedIndexChanged += (s, e) => OnCardSelectionChanged();
            var card = new GroupBox { Text = "eHBA", Dock = DockStyle.Bottom, Height = 120 };
            // Each null ends the current line of the flow panel, giving three rows: card choice,
            // PIN.CH actions and PIN.QES actions.
            card.Controls.Add(MakeFlow(DockStyle.Fill,
                comboCard, MakeButton("Aktualisieren", (s, e) => RefreshCards?.Invoke(this, e)), null,
                lblPinCH, MakeButton("PIN prüfen", (s, e) => OnPinAction(PinVerify, PIN_CH)), MakeButton("PIN ändern", (s, e) => OnPinAction(PinChange, PIN_CH)),
                MakeButton("Entsperren", (s, e) => OnPinAction(UnblockPin, PIN_CH)), null,
                lblPinQES, MakeButton("PIN ändern", (s, e) => OnPinAction(PinChange, PIN_QES)), MakeButton("Entsperren", (s, e) => OnPinAction(UnblockPin, PIN_QES))));

            var send = new GroupBox { Text = "Versand", Dock = DockStyle.Bottom, Height = 110 };
            send.Controls.Add(MakeFlow(DockStyle.Fill,
                new Label { Text = "KIM-Adresse:", AutoSize = true }, txtKimAddress, MakeButton("Suchen...", (s, e) => OnSearchKimAddress()), lblKimPlaceholder, null,
                new Label { Text = "Betreff:", AutoSize = true }, txtSubject, new Label { Text = "Text:", AutoSize = true }, txtBody, chbCleanupSigned, lblSignedCount));

            var bottom = MakeFlow(DockStyle.Bottom,
                MakeButton("Signieren", (s, e) => OnSign(), "btnSign"),
                MakeButton("Signierte Dokumente senden", (s, e) => SendDocuments?.Invoke(this, e), "btnSend"),
                MakeButton("Schließen", (s, e) => Close(), "btnClose"));
            // Docking runs from the last added control back to the first. The button bar takes the
            // very bottom, Versand sits above it, eHBA above that, and Dokumente fills the rest.
            Controls.AddRange(new Control[] { documents, card, send, bottom });

            comboCard.Items.Add(DefaultNoSelectionItem);
            comboCard.SelectedIndex = 0;
            LoadLocalFiles();
            // Both run here so the window opens with the folder's PDFs and the current signed
            // count without the host calling in.
            RefreshKimAdressInput();
        }

        /// <summary>
        /// ICCSN of the last card picked. RefreshCardSelection uses it to reselect that card after
        /// rebuilding the list, and it is kept while the card is absent.
        /// </summary>
        public string LastSelectedHba { get; set; }

        /// <summary>
        /// Assigned by the host to show a document; while it is null, Anzeigen does nothing.
        /// </summary>
        public Func<ISignatureFileSource, Task> OpenPdf { get; set; }

        public bool DeleteUnsignedFilesAfterSign { get => chbDeleteUnsigned.Checked; set => chbDeleteUnsigned.Checked = value; }

        public bool CleanupSignedFolderAfterSending { get => chbCleanupSigned.Checked; set => chbCleanupSigned.Checked = value; }

        /// <summary>
        /// The chosen card's ICCSN, or the text 'keine Karte' when the default entry is selected.
        /// </summary>
        public string SelectedHba => comboCard.SelectedItem is CardSelection selection ? selection.CardInfo.Iccsn : DefaultNoSelectionItem;

        /// <summary>
        /// Trimmed on read, so a field of only spaces yields an empty address.
        /// </summary>
        public string KimAddress { get => txtKimAddress.Text.Trim(); set => txtKimAddress.Text = value; }

        /// <summary>
        /// Shown below an empty KIM address: the lab's placeholder while signed documents with a
        /// lab-given address wait, otherwise empty.
        /// </summary>
        public string KimAddressPlaceholderString { get; private set; } = string.Empty;

        public string MailSubject { get => txtSubject.Text.Trim(); set => txtSubject.Text = value; }

        public string MailBody { get => txtBody.Text.Trim(); set => txtBody.Text = value; }

        /// <summary>
        /// Enumerating Rows also copies each checkbox state into the row's Selected flag, so the
        /// result reflects the list at call time.
        /// </summary>
        public ISignatureFileSource[] SelectedFiles()
        {
            return Rows().Where(r => r.Selected).Select(r => r.SignatureFileSource).ToArray();
        }

        public void FillDocumentsWithRemote(RemoteSignatureFileSource[] documents)
        {
            // Skips a lab document whose Id is already listed as a RemoteSignatureFileSource;
            // local rows never block it. The filter is lazy and checks the list as it grows, so an
            // Id repeated within one call is also added only once.
            foreach (var document in documents.Where(d => Rows().All(r => !(r.SignatureFileSource is RemoteSignatureFileSource known) || known.Id != d.Id)))
            {
                // Lab documents start checked, so they are signed unless the user unticks them.
                AddRow(new PdfDocumentInfo { Selected = true, DocumentName = document.Name, KimAddress = document.KimAddress, SignSendState = "unsigniert (Labor)", SignatureFileSource = document });
            }
        }

        /// <summary>
        /// Takes the signed documents off the list and reports the lab's documents back: signed, or
        /// failed.
        /// </summary>
        public void RemoveSelectedFilesFromList(List<SignDocumentResult> results)
        {
            var feedbacks = new List<DocumentFeedbackInfo>();
            // Iterates over a copy because signed items are removed from the collection inside the
            // loop.
            foreach (ListViewItem item in lvDocuments.Items.Cast<ListViewItem>().ToList())
            {
                var row = (PdfDocumentInfo)item.Tag;
                // Results are matched by the source's Name, whether the row is checked or not; a
                // row with no result of that name is left as it is.
                var result = results.FirstOrDefault(r => r.FileName == row.SignatureFileSource.Name);
                if (result == null)
                {
                    continue;
                }

                // Any state other than Result1.OK counts as failed: the row stays on the list and
                // its status column shows the failure.
                var signed = result.ResultState == Result1.OK;
                if (signed)
                {
                    lvDocuments.Items.Remove(item);
                }
                else
                {
                    item.SubItems[2].Text = row.SignSendState = "Signatur fehlgeschlagen";
                }

                // Only lab documents are reported back; local files produce no feedback.
                if (row.SignatureFileSource is RemoteSignatureFileSource remote)
                {
                    feedbacks.Add(new DocumentFeedbackInfo { DocumentId = remote.Id, SigningStatus = signed ? SigningStatus.SignedPassed : SigningStatus.ReceivedFailed });
                }
            }

            // No event is raised when the results covered no lab document.
            if (feedbacks.Any())
            {
                SendDocumentFeedback?.Invoke(this, new DocumentFeedbackEventArgs { DocumentFeedbacks = feedbacks });
            }
        }

        /// <summary>
        /// Counts the signed documents waiting to be sent and offers the lab's KIM address when one
        /// of them carries it.
        /// </summary>
        public void RefreshKimAdressInput()
        {
            // A missing signed folder counts as no lab address and zero files, so the hint stays
            // empty and the counter shows 0.
            var withLabAddress = Directory.Exists(pathOfSignedFiles)
                                 && SignedFileDescriptionProvider.GetDescriptions(pathOfSignedFiles).Any(d => !string.IsNullOrEmpty(d.KimAddress));
            // The placeholder is set when at least one signed file's description carries a
            // non-empty KIM address.
            KimAddressPlaceholderString = withLabAddress ? LabKimAddressPlaceholder : string.Empty;
            lblKimPlaceholder.Text = withLabAddress ? "(leer: " + LabKimAddressPlaceholder + ")" : string.Empty;
            // Counts only .pdf files directly in the folder, not in subfolders.
            var signedCount = Directory.Exists(pathOfSignedFiles) ? Directory.GetFiles(pathOfSignedFiles, "*.pdf").Length : 0;
            lblSignedCount.Text = $"Signierte Dokumente zum Versand: {signedCount}";
        }

        public void RefreshCardSelection(List<CardSelection> hbaCards)
        {
            comboCard.Items.Clear();
            comboCard.Items.Add(DefaultNoSelectionItem);
            comboCard.Items.AddRange(hbaCards.ToArray());
            // The cast to object lets ?? combine a CardSelection with the string fallback. If the
            // remembered ICCSN is not among the cards, 'keine Karte' is selected but
            // LastSelectedHba is kept, so that card is reselected once it reappears.
            comboCard.SelectedItem = (object)hbaCards.FirstOrDefault(c => c.CardInfo.Iccsn == LastSelectedHba) ?? DefaultNoSelectionItem;
            // Called directly so the PIN labels are rebuilt from the new CardSelection objects for
            // whatever is now selected.
            OnCardSelectionChanged();
        }

        /// <summary>
        /// Called on the event server's thread for every Konnektor event: card and card terminal
        /// changes and finished PIN entries refresh the cards.
        /// </summary>
        internal void OnEventMessageReceived(object sender, EventMessageReceivedArgs e)
        {
            // Any other topic is ignored. The listed topics raise RefreshCards on that same
            // thread, so a handler that touches controls must marshal to the UI thread itself.
            switch (e.EventMessage.Topic)
            {
                case EventTopic.CtConnected:
                case EventTopic.CtDisconnected:
                case EventTopic.CardInserted:
                case EventTopic.CardRemoved:
                case EventTopic.CardPinVerifyFinished:
                    Log.Info("Connector-Event Received: " + e.EventMessage);
                    RefreshCards?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        private void LoadLocalFiles()
        {
            // Only local rows are removed, so lab documents fetched earlier stay on the list
            // across a reload.
            foreach (var item in lvDocuments.Items.Cast<ListViewItem>().Where(i => ((PdfDocumentInfo)i.Tag).SignatureFileSource is LocalSignatureFileSource).ToList())
            {
                lvDocuments.Items.Remove(item);
            }

            if (!Directory.Exists(pathOfUnsignedFiles))
            {
                return;
            }

            // Only .pdf files directly in the folder are listed, sorted by full path; because they
            // share the folder, this orders them by file name.
            foreach (var file in Directory.GetFiles(pathOfUnsignedFiles, "*.pdf").OrderBy(f => f))
            {
                var name = Path.GetFileName(file);
                AddRow(new PdfDocumentInfo { DocumentName = name, SignSendState = "unsigniert (lokal)", SignatureFileSource = new LocalSignatureFileSource(file, name) });
            }
        }

        private void AddRow(PdfDocumentInfo row)
        {
            // The Tag keeps the PdfDocumentInfo so other methods can go from a list item back to
            // its source; a null KIM address shows as an empty column.
            var item = new ListViewItem(new[] { row.DocumentName, row.KimAddress ?? string.Empty, row.SignSendState }) { Tag = row, Checked = row.Selected };
            lvDocuments.Items.Add(item);
        }

        private IEnumerable<PdfDocumentInfo> Rows()
        {
            foreach (ListViewItem item in lvDocuments.Items)
            {
                var row = (PdfDocumentInfo)item.Tag;
                // Enumeration has a side effect: Selected is refreshed from the checkbox only
                // here, so read Selected through Rows.
                row.Selected = item.Checked;
                yield return row;
            }
        }

        private async Task OnOpenPdfAsync()
        {
            // Opens the highlighted row, not the checked ones; zero or several highlighted rows do
            // nothing.
            var row = lvDocuments.SelectedItems.Count == 1 ? (PdfDocumentInfo)lvDocuments.SelectedItems[0].Tag : null;
            if (row == null || OpenPdf == null)
            {
                return;
            }

            // Errors from OpenPdf are caught here because the caller is an async void click
            // handler, from which they would otherwise escape.
            try
            {
                await OpenPdf(row.SignatureFileSource);
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim Anzeigen des Dokuments.", exception);
                MessageBox.Show("Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSign()
        {
            // A card must be chosen and at least one row checked before SignDocumentsRequested is
            // raised. The event carries no data, so its handler reads SelectedHba and
            // SelectedFiles.
            if (!(comboCard.SelectedItem is CardSelection))
            {
                MessageBox.Show("Es wurde keine HBA ausgewählt. Der Signiervorgang kann nicht ausgeführt werden.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!SelectedFiles().Any())
            {
                MessageBox.Show("Es wurden keine Dokumente ausgewählt. Der Signiervorgang kann nicht ausgeführt werden.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SignDocumentsRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnCardSelectionChanged()
        {
            var selection = comboCard.SelectedItem as CardSelection;
            // With no card chosen, both labels read '-', for example 'PIN.CH: -'; choosing the
            // default entry leaves LastSelectedHba unchanged.
            lblPinCH.Text = "PIN.CH: " + PinText(selection?.PinStatusCH);
            lblPinQES.Text = "PIN.QES: " + PinText(selection?.PinStatusQES);
            if (selection != null)
            {
                LastSelectedHba = selection.CardInfo.Iccsn;
            }
        }

        private static string PinText(global::fenlaNex.Connect.TI.Services.PinStatus status) =>
            status == null ? "-" : $"{status.Status.MapPinStatus()} (Versuche: {status.TriesLeft})";

        private void OnPinAction(EventHandler<PinActionEventArgs> action, string pinType)
        {
            // Without a chosen card the button does nothing; the event carries the card's handle
            // and which PIN to use.
            if (comboCard.SelectedItem is CardSelection selection)
            {
                action?.Invoke(this, new PinActionEventArgs(selection.CardInfo.CardHandle, pinType));
            }
        }

        private void OnSearchKimAddress()
        {
            using (var chooseKimUserForm = new ChooseKimUserForm(ldapServer, ldapPort, true))
            {
                // The field changes only on OK with an account; an account without a mail address
                // empties it.
                if (chooseKimUserForm.ShowDialog() == DialogResult.OK && chooseKimUserForm.SelectedAccount != null)
                {
                    KimAddress = chooseKimUserForm.SelectedAccount.MailAddress ?? string.Empty;
                }
            }
        }

        private static Button MakeButton(string text, EventHandler click, string name = null)
        {
            var button = new Button { Text = text, AutoSize = true, Name = name ?? string.Empty };
            button.Click += click;
            return button;
        }

        private static FlowLayoutPanel MakeFlow(DockStyle dock, params Control[] controls)
        {
            // Bottom panels size to their content, while a filled panel keeps the size its dock
            // gives it.
            var flow = new FlowLayoutPanel { Dock = dock, AutoSize = dock == DockStyle.Bottom, Padding = new Padding(4) };
            // A null must follow at least one control, because the break is set on the control
            // added just before it.
            foreach (var control in controls)
            {
                // null starts a new line
                if (control == null) flow.SetFlowBreak(flow.Controls[flow.Controls.Count - 1], true);
                else flow.Controls.Add(control);
            }
            return flow;
        }
    }
}
