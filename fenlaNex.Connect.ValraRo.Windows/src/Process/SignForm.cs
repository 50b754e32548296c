/*
 * Builds the whole sign window in code and serves it twice in one signing run. First, as a modal
 * dialog, it collects the documents, signed folder, reason, location, signature picture and PIN.
 * "Signieren" only becomes clickable once ticked documents, a signed folder, a location and a PIN
 * are all present. The plugin then reads the chosen values through the public properties and calls
 * ShowProgress with the worker. The worker pushes progress through SetProgress and SetCompleted
 * while everything except the log, progress bar, status and cancel button is locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Connect.ValraRo.BL.Process;
using fenlaNex.Connect.ValraRo.BL.Services;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.ValraRo.Windows.Standalone.Process
{
    /// <summary>
    /// The sign window (the Mac plugin's SignWindow and SignProcessWindow in one): documents from the unsigned
    /// folder or the lab server, reason, location and signature picture, the PIN; "Signieren" closes it with OK,
    /// and it is shown again with the worker's progress and log while the documents are signed.
    /// </summary>
    public class SignForm : Form
    {
        private readonly TextBox txt_pathUnsigned = new TextBox { Name = "txt_pathUnsigned", Left = 150, Top = 12, Width = 370 };
        private readonly Button btn_pathUnsigned = new Button { Name = "btn_pathUnsigned", Text = "...", Left = 525, Top = 11, Width = 30 };
        private readonly Button btn_updateFromRemote = new Button { Name = "btn_updateFromRemote", Text = "Vom Server abrufen", Left = 560, Top = 11, Width = 140 };
        private readonly CheckedListBox lst_documents = new CheckedListBox { Name = "lst_documents", Left = 12, Top = 42, Width = 543, Height = 130, CheckOnClick = true };
        private readonly Button btn_openPdf = new Button { Name = "btn_openPdf", Text = "Öffnen", Left = 560, Top = 42, Width = 140 };
        private readonly TextBox txt_pathSigned = new TextBox { Name = "txt_pathSigned", Left = 150, Top = 182, Width = 370 };
        private readonly Button btn_pathSigned = new Button { Name = "btn_pathSigned", Text = "...", Left = 525, Top = 181, Width = 30 };
        private readonly CheckBox chb_deleteAfterSign = new CheckBox { Name = "chb_deleteAfterSign", Text = "Nach dem Signieren löschen", Left = 150, Top = 208, Width = 300 };
        private readonly TextBox txt_reason = new TextBox { Name = "txt_reason", Left = 150, Top = 236, Width = 405 };
        /// <summary>
        /// Preset with a caption that the user may edit; its text is what LocationCaption hands to
        /// the signing run.
        /// </summary>
        private readonly TextBox txt_locationDescription = new TextBox { Name = "txt_locationDescription", Left = 150, Top = 264, Width = 100, Text = "Ort: " };
        private readonly TextBox txt_location = new TextBox { Name = "txt_location", Left = 255, Top = 264, Width = 300 };
        private readonly TextBox txt_signaturePicture = new TextBox { Name = "txt_signaturePicture", Left = 150, Top = 292, Width = 370, ReadOnly = true };
        private readonly Button btn_signaturePicture = new Button { Name = "btn_signaturePicture", Text = "...", Left = 525, Top = 291, Width = 30 };
        /// <summary>
        /// Preview of the chosen signature picture, scaled to fit the box without distortion.
        /// </summary>
        private readonly PictureBox pic_signature = new PictureBox { Left = 560, Top = 236, Width = 140, Height = 76, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly TextBox txt_pin = new TextBox { Name = "txt_pin", Left = 150, Top = 320, Width = 120, UseSystemPasswordChar = true };
        private readonly Button btn_checkPin = new Button { Name = "btn_checkPin", Text = "PIN prüfen", Left = 275, Top = 319, Width = 90 };
        private readonly Label lbl_certificate = new Label { Name = "lbl_certificate", Left = 370, Top = 323, Width = 330 };
        private readonly ProgressBar pb_progress = new ProgressBar { Name = "pb_progress", Left = 12, Top = 352, Width = 543, Height = 20 };
        private readonly Label lbl_status = new Label { Name = "lbl_status", Left = 560, Top = 355, Width = 140 };
        private readonly TextBox txt_log = new TextBox { Name = "txt_log", Left = 12, Top = 378, Width = 688, Height = 110, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Starts disabled; UpdateButtonStates is the only place that enables it.
        /// </summary>
        private readonly Button btn_sign = new Button { Name = "btn_sign", Text = "Signieren", Left = 510, Top = 498, Width = 90, Enabled = false };
        /// <summary>
        /// Because of its DialogResult, a click also ends the modal dialog, in the input phase as
        /// well as the progress phase.
        /// </summary>
        private readonly Button btn_cancel = new Button { Name = "btn_cancel", Text = "Abbrechen", Left = 610, Top = 498, Width = 90, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Set only while the progress view belongs to a running worker; SetCompleted clears it, so
        /// after completion the cancel button no longer reaches the worker.
        /// </summary>
        private SignProcessWorker worker;

        public SignForm()
        {
            Text = "Digitale Muster QES Signierung";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(712, 532);
            Controls.AddRange(new Control[]
            {
                Caption("Unsignierte Dokumente:", 15), txt_pathUnsigned, btn_pathUnsigned, btn_updateFromRemote, lst_documents, btn_openPdf,
                Caption("Signierte Dokumente:", 185), txt_pathSigned, btn_pathSigned, chb_deleteAfterSign,
                Caption("Grund:", 239), txt_reason, Caption("Ort:", 267), txt_locationDescription, txt_location,
                Caption("Signaturbild:", 295), txt_signaturePicture, btn_signaturePicture, pic_signature,
                Caption("PIN (QES):", 323), txt_pin, btn_checkPin, lbl_certificate,
                pb_progress, lbl_status, txt_log, btn_sign, btn_cancel
            });
            CancelButton = btn_cancel;

            // Leaving the box re-lists the typed folder; if the folder does not exist, the setter
            // keeps the previous list.
            txt_pathUnsigned.Leave += (s, e) => PathOfUnsignedFiles = txt_pathUnsigned.Text;
            // Picking the unsigned folder reloads the list, while picking the signed folder only
            // re-evaluates the sign button.
            btn_pathUnsigned.Click += (s, e) => AskForFolder(txt_pathUnsigned, () => PathOfUnsignedFiles = txt_pathUnsigned.Text);
            btn_pathSigned.Click += (s, e) => AskForFolder(txt_pathSigned, UpdateButtonStates);
            btn_updateFromRemote.Click += async (s, e) => await UpdateFromRemoteAsync();
            btn_openPdf.Click += async (s, e) => await OpenSelectedAsync();
            btn_signaturePicture.Click += (s, e) => AskForSignaturePicture();
            btn_checkPin.Click += (s, e) => CheckPin();
            // Setting DialogResult closes the modal window, so the plugin's ShowDialog call
            // returns OK and it reads the properties.
            btn_sign.Click += (s, e) => DialogResult = DialogResult.OK;
            // In the progress phase this asks the worker to stop; before that, worker is null and
            // the click only closes the window.
            btn_cancel.Click += (s, e) => worker?.CancelAsync();
            // The tick changes after ItemCheck, so the buttons follow once it is done.
            lst_documents.ItemCheck += (s, e) => { if (IsHandleCreated) BeginInvoke((Action)UpdateButtonStates); };
            // Recompute the sign button whenever any text it depends on changes; reason and
            // signature picture are optional and not watched.
            foreach (var textBox in new[] { txt_pathSigned, txt_location, txt_pin })
            {
                textBox.TextChanged += (s, e) => UpdateButtonStates();
            }
        }

        /// <summary>
        /// Supplied by the plugin before the window is shown; CheckPin uses it without a null
        /// check.
        /// </summary>
        public ISmartCardManager CardReader { get; set; }

        /// <summary>
        /// Called by the "Öffnen" button with the highlighted document; the plugin supplies it.
        /// </summary>
        public Func<ISignatureFileSource, Task> OpenPdf { get; set; }

        /// <summary>
        /// Called by "Vom Server abrufen"; an exception it throws is shown to the user as an error
        /// box.
        /// </summary>
        public Func<Task<RemoteSignatureFileSource[]>> GetRemoteDocuments { get; set; }

        /// <summary>
        /// Setting the folder lists its PDFs (sub-folders too), all ticked.
        /// </summary>
        public string PathOfUnsignedFiles
        {
            get => txt_pathUnsigned.Text;
            set
            {
                // A null value becomes an empty string, which is no existing folder, so the list
                // stays as it was.
                txt_pathUnsigned.Text = value ?? "";
                if (Directory.Exists(txt_pathUnsigned.Text))
                {
                    // Each file becomes a local source holding its full path and, as a second
                    // value, its bare file name.
                    FillDocuments(Directory.GetFiles(txt_pathUnsigned.Text, "*.pdf", SearchOption.AllDirectories).Select(file => new LocalSignatureFileSource(file, Path.GetFileName(file))));
                }
            }
        }

        public string PathOfSignedFiles { get => txt_pathSigned.Text; set => txt_pathSigned.Text = value ?? ""; }

        public bool DeleteAfterSign => chb_deleteAfterSign.Checked;

        public string Reason { get => txt_reason.Text; set => txt_reason.Text = value ?? ""; }

        public string Location { get => txt_location.Text; set => txt_location.Text = value ?? ""; }

        public string LocationCaption => txt_locationDescription.Text;

        public string SignatureGraphicFileName => txt_signaturePicture.Text;

        public string Pin => txt_pin.Text;

        /// <summary>
        /// Returns the ticked entries in list order; every entry is added by FillDocuments, so the
        /// cast holds.
        /// </summary>
        public ISignatureFileSource[] SelectedFiles => lst_documents.CheckedItems.Cast<ISignatureFileSource>().ToArray();

        /// <summary>
        /// Shows the window again, locked, with the worker's progress until the user closes it.
        /// </summary>
        public void ShowProgress(SignProcessWorker signProcessWorker)
        {
            worker = signProcessWorker;
            foreach (Control control in Controls)
            {
                // Controls holds every widget, including the caption labels, at top level, so this
                // loop locks all of them except the four that report progress.
                control.Enabled = control == txt_log || control == btn_cancel || control == pb_progress || control == lbl_status;
            }
            txt_log.Clear();
            // Restores the caption that SetCompleted may have changed to "Schließen".
            btn_cancel.Text = "Abbrechen";
            // Showing the same form again after its first modal run is possible because closing a
            // modal form hides it without disposing it; this call blocks until the user closes the
            // window.
            ShowDialog();
        }

        public void SetProgress(int percent, string status, IEnumerable<string> log)
        {
            // ProgressBar rejects values outside 0–100, so the percentage is clamped; 120 shows as
            // 100 and -5 as 0.
            pb_progress.Value = Math.Max(0, Math.Min(100, percent));
            lbl_status.Text = status;
            // The whole log replaces the text each time, not only the newest line.
            txt_log.Lines = log.ToArray();
        }

        public void SetCompleted(string status, IEnumerable<string> log)
        {
            worker = null;
            lbl_status.Text = status;
            // The final status is appended as the last log line, after the worker's own entries.
            txt_log.Lines = log.Concat(new[] { status }).ToArray();
            btn_cancel.Text = "Schließen";
        }

        private static Label Caption(string text, int top) => new Label { Text = text, Left = 12, Top = top, Width = 135 };

        private void FillDocuments(IEnumerable<ISignatureFileSource> documents)
        {
            // Replaces, never appends: a new folder or a server fetch discards the previous
            // entries.
            lst_documents.Items.Clear();
            foreach (var document in documents)
            {
                // Every new document starts ticked.
                lst_documents.Items.Add(document, true);
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// Signing needs ticked documents, the signed folder, a location and the PIN.
        /// </summary>
        private void UpdateButtonStates()
        {
            // All four must hold; for example, ticked documents, a folder and a location with an
            // empty PIN keep the button disabled.
            btn_sign.Enabled = lst_documents.CheckedItems.Count > 0 && txt_pathSigned.Text.Length > 0 && txt_location.Text.Length > 0 && txt_pin.Text.Length > 0;
        }

        /// <summary>
        /// The lab's unsigned documents replace the list; as with the Mac plugin they are always deleted after signing.
        /// </summary>
        private async Task UpdateFromRemoteAsync()
        {
            // Deletion is forced and its checkbox locked before the fetch, so both stay that way
            // even if the fetch fails; nothing here unlocks the checkbox again.
            chb_deleteAfterSign.Checked = true;
            chb_deleteAfterSign.Enabled = false;
            try
            {
                var documents = await GetRemoteDocuments();
                FillDocuments(documents);
                // The count is that of the fetched array; an empty result clears the list and
                // reports 0.
                MessageBox.Show(this, $"Es wurden {documents.Length} Dokumente abgerufen.", Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async Task OpenSelectedAsync()
        {
            // Uses the highlighted row, not the ticked ones; with nothing highlighted the click
            // does nothing.
            if (lst_documents.SelectedItem is ISignatureFileSource document)
            {
                try
                {
                    await OpenPdf(document);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(this, "Fehler beim Anzeigen des Dokuments." + Environment.NewLine + exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Checks the PIN on the card and shows the holder of its QES certificate (the Mac plugin's UpdateCardFields).
        /// </summary>
        private void CheckPin()
        {
            try
            {
                // The reader is connected only for this check; the finally block releases it again
                // on every path.
                CardReader.Connect();
                var card = CardReader.GetCard();
                if (card == null)
                {
                    lbl_certificate.Text = "Keine Karte";
                }
                else if (!card.IsQESAppAvailable())
                {
                    lbl_certificate.Text = "Karte unterstützt kein QES!";
                }
                else if (!card.GetQESApp().CheckPin(Pin).Correct)
                {
                    lbl_certificate.Text = "Pin falsch";
                }
                else
                {
                    // The card's certificate bytes are parsed so that its subject can be read.
                    var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(card.GetQESApp().Certificate);
                    // Shows the CN part of the subject, and the full subject string when there is
                    // no CN.
                    lbl_certificate.Text = CardReaderService.GetSubjectValue(certificate.Subject, "CN") ?? certificate.Subject;
                }
            }
            catch (Exception exception)
            {
                lbl_certificate.Text = "Fehler bei der Überprüfung";
                // The message text comes from the card reader helper, which receives the reader
                // and the exception.
                MessageBox.Show(this, CardReaderUserMessages.GetErrorMessageOnCardCheck(CardReader, exception), CardReaderUserMessages.CardCheckTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disconnects only a reader that is still connected, after success, a wrong PIN or
                // an exception alike.
                if (CardReader.IsConnected)
                {
                    CardReader.Disconnect();
                }
            }
        }

        private void AskForSignaturePicture()
        {
            using (var dialog = new OpenFileDialog { Title = "Signaturbild auswählen:", Filter = "Bilder (*.png;*.jpg;*.bmp)|*.png;*.jpg;*.jpeg;*.bmp" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The path box is read-only, so this dialog is the only way to set it; the
                    // same path loads the preview.
                    txt_signaturePicture.Text = dialog.FileName;
                    pic_signature.ImageLocation = dialog.FileName;
                }
            }
        }

        private void AskForFolder(TextBox textBox, Action changed)
        {
            // The dialog opens at the folder currently in the box.
            using (var dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // On cancel neither the box nor the callback is touched.
                    textBox.Text = dialog.SelectedPath;
                    changed();
                }
            }
        }
    }
}
