/*
 * Lists PDF files with whether each is valid PDF/A and whether it carries a signature, and hands
 * the actual signature check to whoever subscribes to VerifySignatures. LoadPdfFiles fills the
 * grid and _pdfInfos in the same loop, so row i and _pdfInfos[i] describe the same file.
 * UpdateSignatureVerificationInfo depends on that pairing when results come back. Only files that
 * are both signed and valid PDF/A are offered for checking, both by the button state and by the
 * list sent with the event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Windows.Properties;

namespace fenlaNex.Connect.TI.Infrastructure.Windows.Forms
{
    public class PdfSignatureVerificationDialog : Form
    {
        /// <summary>
        /// Holds the paths as given by the caller; the dialog never changes this list.
        /// </summary>
        private List<string> _pdfFiles;
        /// <summary>
        /// Holds one entry per grid row, in row order.
        /// </summary>
        private List<PdfInfo> _pdfInfos;
        /// <summary>
        /// Built from a resource bitmap; the form disposes it in Dispose.
        /// </summary>
        private Icon _customIcon;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewPdfFiles;
        private DataGridViewTextBoxColumn ColumnFileName;
        private DataGridViewTextBoxColumn ColumnPdfStandard;
        private DataGridViewTextBoxColumn ColumnSignatureStatus;
        private Button buttonVerifyAll;
        private Button buttonClose;
        private Label labelTitle;

        public event EventHandler<VerifySignatureEventArgs> VerifySignatures;

        public PdfSignatureVerificationDialog(List<string> pdfFiles)
        {
            // The grid must exist before LoadPdfFiles adds rows to it.
            InitializeComponent();

            _pdfFiles = pdfFiles ?? throw new ArgumentNullException(nameof(pdfFiles));
            _pdfInfos = new List<PdfInfo>();

            // Any failure while building the icon is swallowed, which leaves the form with its
            // default icon.
            try
            {
                var iconBitmap = Resources.document_signature_icon;
                if (iconBitmap != null)
                {
                    _customIcon = Icon.FromHandle(iconBitmap.GetHicon());
                    Icon = _customIcon;
                }
            }
            catch (Exception)
            {
            }

            LoadPdfFiles();
        }

        /// <summary>
        /// Rebuilds the rows and _pdfInfos together so their indexes stay paired. A path whose file
        /// does not exist gets no signature and no PDF/A flag, so it shows as unsigned and invalid
        /// and is never sent for checking; a path listed twice gives two rows.
        /// </summary>
        private void LoadPdfFiles()
        {
            dataGridViewPdfFiles.Rows.Clear();
            _pdfInfos.Clear();

            foreach (var pdfFile in _pdfFiles)
            {
                var fileName = Path.GetFileName(pdfFile);

                var pdfInfo = new PdfInfo
                {
                    FileName = fileName,
                    FilePath = pdfFile,
                    SignatureStatus = SignaturePreCheck(pdfFile),
                    IsValidPdfA = IsValidPdfA(pdfFile),
                };

                _pdfInfos.Add(pdfInfo);

                dataGridViewPdfFiles.Rows.Add(
                    pdfInfo.FileName,
                    GetPdfStandardStatusText(pdfInfo.IsValidPdfA),
                    GetSignatureStatusText(pdfInfo.SignatureStatus));
            }

            UpdateButtonStates();
        }


        private bool IsValidPdfA(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            return PdfInformationProvider.IsValidPdfA(filePath);
        }

        private string GetPdfStandardStatusText(bool isValidPdfA)
        {
            if (!isValidPdfA)
            {
                return "Kein gültiges PDF/A";
            }

            return "PDF/A gültig";
        }

        /// <summary>
        /// Only records whether a signature is present; Default covers both missing files and
        /// unsigned PDFs.
        /// </summary>
        private SignatureVerificationEnum SignaturePreCheck(string filePath)
        {
            if (!File.Exists(filePath))
                return SignatureVerificationEnum.Default;

            var isSigned = PdfInformationProvider.IsSignedPdf(filePath);

            if (!isSigned)
            {
                return SignatureVerificationEnum.Default;
            }

            return SignatureVerificationEnum.SignatureAvailableNotChecked;
        }

        private void UpdateButtonStates()
        {
            // Uses the same condition as VerifySignatureForAllFiles, so the button is enabled
            // exactly when that method would find files to send.
            buttonVerifyAll.Enabled = _pdfInfos.Any(x => x.SignatureStatus != SignatureVerificationEnum.Default && x.IsValidPdfA);
        }

        private string GetSignatureStatusText(SignatureVerificationEnum status)
        {
            switch (status)
            {
                case SignatureVerificationEnum.SignatureAvailableNotChecked:
                    return "Signatur vorhanden nicht geprüft";
                case SignatureVerificationEnum.InvalidSignature:
                    return "Signatur ungültig";
                case SignatureVerificationEnum.ValidSignature:
                    return "Signatur gültig";
                default:
                    return "Keine Signatur vorhanden";
            }
        }

        /// <summary>
        /// Clears the selection after each click so no row stays highlighted.
        /// </summary>
        private void dataGridViewPdfFiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewPdfFiles.ClearSelection();
        }

        private void buttonVerifyAll_Click(object sender, EventArgs e)
        {
            VerifySignatureForAllFiles();
        }

        private void VerifySignatureForAllFiles()
        {
            var pdfDocumentsToVerify = _pdfInfos
                                       .Where(x => x.SignatureStatus != SignatureVerificationEnum.Default && x.IsValidPdfA)
                                       .Select(info => info.FilePath)
                                       .ToList();

            // When nothing qualifies, a notice is shown and no event is raised.
            if (!pdfDocumentsToVerify.Any())
            {
                MessageBox.Show("Keine gültigen signierten PDF-Dateien gefunden." + Environment.NewLine +
                                "Eine Signaturprüfung ist nicht möglich.",
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            VerifySignatures?.Invoke(this, new VerifySignatureEventArgs()
                                           {
                                               PdfDocuments = pdfDocumentsToVerify
                                           });
        }

        /// <summary>
        /// Matches results to rows by exact FilePath equality and takes the first match; rows
        /// without a result keep their current text. Only the status cell text changes, while the
        /// stored SignatureStatus keeps its pre-check value, so the button state and later checks
        /// still use the pre-check.
        /// </summary>
        public void UpdateSignatureVerificationInfo(List<SignatureVerificationResult> verificationResults)
        {
            // Indexes _pdfInfos by grid row, relying on the pairing built by LoadPdfFiles.
            for (int i = 0; i < dataGridViewPdfFiles.Rows.Count; i++)
            {
                var signatureInfo = _pdfInfos[i];
                var verificationResult = verificationResults.FirstOrDefault(r => r.FilePath == signatureInfo.FilePath);

                if (verificationResult != null)
                {
                    var status = verificationResult.IsValid
                        ? SignatureVerificationEnum.ValidSignature
                        : SignatureVerificationEnum.InvalidSignature;

                    // Cell 2 is the signature-status column.
                    dataGridViewPdfFiles.Rows[i].Cells[2].Value = GetSignatureStatusText(status);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the icon created in the constructor along with the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_customIcon != null)
                {
                    _customIcon.Dispose();
                    _customIcon = null;
                }
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridViewPdfFiles = new DataGridView();
            ColumnFileName = new DataGridViewTextBoxColumn();
            ColumnPdfStandard = new DataGridViewTextBoxColumn();
            ColumnSignatureStatus = new DataGridViewTextBoxColumn();
            buttonVerifyAll = new Button();
            buttonClose = new Button();
            labelTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)dataGridViewPdfFiles).BeginInit();
            SuspendLayout();

            dataGridViewPdfFiles.AllowUserToAddRows = false;
            dataGridViewPdfFiles.AllowUserToDeleteRows = false;
            dataGridViewPdfFiles.AllowUserToResizeRows = false;
            dataGridViewPdfFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewPdfFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewPdfFiles.BackgroundColor = SystemColors.Window;
            dataGridViewPdfFiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewPdfFiles.Columns.AddRange(new DataGridViewColumn[] { ColumnFileName, ColumnPdfStandard, ColumnSignatureStatus });
            dataGridViewPdfFiles.Location = new Point(12, 40);
            dataGridViewPdfFiles.MultiSelect = false;
            dataGridViewPdfFiles.Name = "dataGridViewPdfFiles";
            dataGridViewPdfFiles.ReadOnly = true;
            dataGridViewPdfFiles.RowHeadersVisible = false;
            dataGridViewPdfFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewPdfFiles.Size = new Size(623, 317);
            dataGridViewPdfFiles.TabIndex = 0;
            dataGridViewPdfFiles.CellClick += dataGridViewPdfFiles_CellClick;

            ColumnFileName.HeaderText = "Dateiname";
            ColumnFileName.Name = "ColumnFileName";
            ColumnFileName.ReadOnly = true;

            ColumnPdfStandard.HeaderText = "PDF-Standard";
            ColumnPdfStandard.Name = "ColumnPdfStandard";
            ColumnPdfStandard.ReadOnly = true;

            ColumnSignatureStatus.HeaderText = "Signaturstatus";
            ColumnSignatureStatus.Name = "ColumnSignatureStatus";
            ColumnSignatureStatus.ReadOnly = true;

            buttonVerifyAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonVerifyAll.Location = new Point(434, 363);
            buttonVerifyAll.Name = "buttonVerifyAll";
            buttonVerifyAll.Size = new Size(120, 30);
            buttonVerifyAll.TabIndex = 2;
            buttonVerifyAll.Text = "Dateien prüfen";
            buttonVerifyAll.UseVisualStyleBackColor = true;
            buttonVerifyAll.Click += buttonVerifyAll_Click;

            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Location = new Point(560, 363);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(75, 30);
            buttonClose.TabIndex = 4;
            buttonClose.Text = "Schließen";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;

            labelTitle.AutoSize = true;
            labelTitle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTitle.Location = new Point(12, 15);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(142, 15);
            labelTitle.TabIndex = 5;
            labelTitle.Text = "PDF-Signaturprüfung";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new Size(647, 405);
            Controls.Add(labelTitle);
            Controls.Add(buttonClose);
            Controls.Add(buttonVerifyAll);
            Controls.Add(dataGridViewPdfFiles);
            MinimizeBox = false;
            MinimumSize = new Size(500, 300);
            Name = "PdfSignatureVerificationDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "PDF-Signaturprüfung";
            ((System.ComponentModel.ISupportInitialize)dataGridViewPdfFiles).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Holds one file's results from the load-time checks, kept in the dialog's _pdfInfos.
    /// </summary>
    public class PdfInfo
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public SignatureVerificationEnum SignatureStatus { get; set; }
        public bool IsValidPdfA { get; set; }
    }
}
