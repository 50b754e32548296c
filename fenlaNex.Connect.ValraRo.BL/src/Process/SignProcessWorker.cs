/*
 * Signs a batch of PDF sources with the qualified signature application of a smart card on a
 * background thread, then reports the results to the server. OnDoWork first checks the PIN and
 * reads the certificate; if either fails it sets PopupMessage and signs nothing. Each remote
 * source gets a feedback entry marked ReceivedOk up front, and signing then moves that entry to
 * SignedPassed or ReceivedFailed. Each file is buffered in memory and signed into DestinationPath,
 * local originals may be deleted, and progress goes out through ReportProgress with a
 * FileInProgress state. Without SourceFiles or a non-blank Reader the worker does nothing.
 */
using fenlaNex.Connect.CardReader.Infrastructure;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Connect.ValraRo.BL.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Telvenor.Core.PDF;
using Telvenor.Core.PDF.Signatur;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA.Responses;
using fenlaNex.Core.Common.PrintedDocument;
using DocumentFeedbackInfo = fenlaNex.Core.Api.V2.Request.Order.SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo;

namespace fenlaNex.Connect.ValraRo.BL.Process
{
    public abstract class SignProcessWorker : BackgroundWorker
    {
        public ISignatureFileSource[] SourceFiles { get; set; }        
        public bool DeleteAfterSign { get; set; }
        public string DestinationPath { get; set; }
        public string Reader { get; set; }
        public string CardPin { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public string LocationCaption { get; set; }
        public string SignatureGraphicFileName { get; set; }
        /// <summary>
        /// Set only on a PIN, card or certificate failure. Errors on single files go to InfoLog
        /// instead.
        /// </summary>
        public string PopupMessage { get; private set; }
        public List<string> InfoLog { get; private set; } = new List<string>();
        /// <summary>
        /// Holds one entry per RemoteSignatureFileSource, matched by Id. SetStatusToFailed relies
        /// on each Id appearing exactly once.
        /// </summary>
        public List<DocumentFeedbackInfo> FeedbackInfos { get; private set; } = new List<DocumentFeedbackInfo>();
        public ISCard Card { get; private set; }
        /// <summary>
        /// Each access calls GetQESApp on the card again, so Card must not be null.
        /// </summary>
        public AppQES CardsQESApp => Card.GetQESApp();

        public SignProcessWorker(ISCard card)
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            Card = card;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Returns quietly, with no PopupMessage, so the caller sees nothing signed and no
            // error message.
            if (SourceFiles == null || string.IsNullOrWhiteSpace(Reader)) { return; }

            Debug.WriteLine($"Signieren der {this.SourceFiles.Length} PDF-Dateien mit Kartenleser {this.Reader}");
            bool isError = false;
            byte[] cert = null;
            try
            {
                // A wrong PIN and an exception from the card both leave cert null and isError
                // true. An exception is first turned into a user message by
                // CardReaderUserMessages.
                if (CardsQESApp.CheckPin(CardPin).Correct == false)
                {
                    isError = true;
                    PopupMessage = "Pin nicht korrekt!";
                }
                else
                {
                    CardsQESApp.Pin = CardPin;
                    cert = CardsQESApp.Certificate;
                }
            }
            catch (Exception ex)
            {
                string msg = CardReaderUserMessages.GetErrorMessageOnSignProcess(ex);
                InfoLog.Add(msg);
                Debug.WriteLine(msg);
                isError = true;
                PopupMessage = msg;
            }

            if(isError == false)
            {
                // A missing or empty certificate also stops the run, because every signature needs
                // it.
                if (cert == null || cert != null && cert.Length == 0)
                {
                    isError = true;
                    PopupMessage = "QES Zertifikat konnte nicht gelesen werden!"; 
                }
            }

            // default values
            PdfSignaturInfo pdfSignaturInfo = new PdfSignaturInfo
            {
                Reason = this.Reason,
                LocationCaption = this.LocationCaption,
                Location = this.Location,
            };

            // The signature image is read once and shared by every file. A read error here is not
            // caught and ends OnDoWork with an exception.
            if (string.IsNullOrWhiteSpace(SignatureGraphicFileName) == false) { pdfSignaturInfo.SignatureGraphic = File.ReadAllBytes(SignatureGraphicFileName); }

            // The remote entries are created even after a PIN failure, but in that case the
            // feedback is never sent.
            foreach (var item in this.SourceFiles)
            {
                if(item is RemoteSignatureFileSource)
                {
                    this.FeedbackInfos.Add(new DocumentFeedbackInfo { 
                        DocumentId = (item as RemoteSignatureFileSource).Id, 
                        SigningStatus = SigningStatus.ReceivedOk 
                    });
                }
            }

            if (isError == false)
            {
                int signCount = 0;
                // sign all pdfs
                foreach (ISignatureFileSource item in this.SourceFiles)
                {
                    // Stops before the next file once cancellation is requested. Feedback is still
                    // sent for the files handled so far.
                    if (this.CancellationPending | isError) { break; }
                    ReportTheProgress(this.SourceFiles.Length, signCount, item.Name);

                    Debug.WriteLine("Signieren der Datei " + item.Name);
                    InfoLog.Add("Signieren der Datei " + item.Name);

                    bool success = false;
                    if (isError == false)
                    {
                        string targetFileName = item.Name;
                        // Appends .pdf to remote source names. GetFileName drops any directory
                        // part, so the output always lands in DestinationPath.
                        if(item is RemoteSignatureFileSource) { targetFileName += ".pdf"; }
                        string fileName = Path.GetFileName(targetFileName);
                        string outfile = Path.Combine(this.DestinationPath, fileName);
                        try
                        {
                            // The source is copied into memory and rewound before signing, so the
                            // signer reads from position zero. FileMode.Create overwrites an
                            // existing file of the same name.
                            using (FileStream fileStream = new FileStream(outfile, FileMode.Create))
                            using (MemoryStream o = new MemoryStream())
                            {
                                _ = item.CopyContentTo(o, CancellationToken.None).GetAwaiter().GetResult();
                                o.Position = 0;

                                CardsQESApp.Pin = CardPin;
                                PdfUtils.SignPDF(cert, CardsQESApp, "0000_QES", pdfSignaturInfo, o, fileStream);
                            }

                            success = true;
                            // A signed remote document is reported SignedPassed; after a cancel the
                            // ones not yet signed stay ReceivedOk.
                            if (item is RemoteSignatureFileSource remote) { foreach (DocumentFeedbackInfo info in this.FeedbackInfos.Where(x => x.DocumentId == remote.Id)) { info.SigningStatus = SigningStatus.SignedPassed; } }
                            Debug.WriteLine("Datei " + targetFileName + " signiert " + outfile);
                            InfoLog.Add("Datei " + targetFileName + " signiert " + outfile);
                        }
                        catch (Exception ex)
                        {
                            // A failure on one file marks only that remote document
                            // ReceivedFailed, and the loop goes on with the next file.
                            if(item is RemoteSignatureFileSource) { SetStatusToFailed((item as RemoteSignatureFileSource).Id); }

                            Debug.WriteLine("Fehler " + ex.ToString());
                            InfoLog.Add("Fehler " + ex.ToString());
                        }
                    }

                    // Remote sources pass this check whatever DeleteAfterSign says, but only local
                    // files that still exist on disk are deleted.
                    if (success && (this.DeleteAfterSign || item is RemoteSignatureFileSource) && isError == false)
                    {
                        if (item is LocalSignatureFileSource)
                        {
                            LocalSignatureFileSource localSignatureFile = item as LocalSignatureFileSource;
                            if (System.IO.File.Exists(localSignatureFile.FilePath))
                            {
                                System.IO.File.Delete(localSignatureFile.FilePath);
                                Debug.WriteLine("Datei " + item.Name + " gelöscht");
                                InfoLog.Add("Datei " + item.Name + " gelöscht");

                            }
                        }
                    }

                    // Counts failed files as well, so with 4 files progress goes 25, 50, 75, 100
                    // whatever the outcome of each file.
                    signCount++;
                    ReportTheProgress(this.SourceFiles.Length, signCount, item.Name);
                }

                // write documentstate only when there are files and configured uri to webapi
                FenlaNexService fenlanexService = FenlaNexService.Instance;
                // Runs only when no PIN or certificate error occurred, at least one remote entry
                // exists and the Uri text is not blank. It waits synchronously for the server
                // call.
                if (this.FeedbackInfos.Any() && string.IsNullOrWhiteSpace(fenlanexService.Uri.ToString()) == false) { fenlanexService.FeedbackAsync(this.FeedbackInfos, fenlanexService.Uri).GetAwaiter().GetResult(); }
            }
        }

        /// <summary>
        /// Computes the percentage by integer division over the total, so 3 files give 0, 33, 66
        /// and 100. It is called only inside the loop, so a count of zero never reaches the
        /// division.
        /// </summary>
        private void ReportTheProgress(int length, int signCount, string name)
        {
            FileInProgress fileInProgress = new FileInProgress
            {
                FileCount = this.SourceFiles.Length,
                SignFileNumber = signCount,
            };
            this.ReportProgress(100 * signCount / this.SourceFiles.Length, fileInProgress);
        }

        /// <summary>
        /// Single throws if no entry, or more than one entry, has this id.
        /// </summary>
        private void SetStatusToFailed(int id)
        {
            DocumentFeedbackInfo feedbackInfo;
            feedbackInfo = this.FeedbackInfos.Single(x => x.DocumentId == id);
            feedbackInfo.SigningStatus = SigningStatus.ReceivedFailed;
        }
    }

    /// <summary>
    /// Progress state passed with each ReportProgress call: the total number of files and how many
    /// are done.
    /// </summary>
    public class FileInProgress
    {
        public int FileCount { get; set; }
        public int SignFileNumber { get; set; }
    }
}
