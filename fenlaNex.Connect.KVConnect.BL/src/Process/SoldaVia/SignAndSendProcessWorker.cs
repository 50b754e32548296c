/*
 * Runs the PIN check, certificate read, PDF signing, KV-Connect send, outbox archiving and cleanup
 * in one pass on the BackgroundWorker thread. OnDoWork first builds ProcessSteps, with one entry
 * per fixed stage and one per source file. Each stage then reports through NotifyFinishStep by its
 * position in that list, so the running stepCount must move forward in the same order as the list
 * was built. CancelWork is the shared flag every stage reads and sets. FeedbackInfos gathers a
 * status per remote document, and that list is sent to the fenlaNex service at the end.
 */
using fenlaNex.Connect.ValraRo.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Processing;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Common.PrintedDocument;
using com.telvenor.KVConnectClient.Messages.SoldaVia;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Telvenor.Core.PDF;
using Telvenor.Core.PDF.Signatur;
using Telvenor.Core.Service;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;
using fenlaNex.Connect.CardReader.Infrastructure;
using DocumentFeedbackInfo = fenlaNex.Core.Api.V2.Request.Order.SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo;

namespace fenlaNex.Connect.KVConnect.BL.Process.SoldaVia
{
    /// <summary>
    /// Signs the source PDFs with the card's QES application, sends them as one SoldaVia delivery and
    /// archives it. Each stage runs only while CancelWork is false, so the first failure or
    /// cancellation skips every later stage. Subclasses must supply the progress and completion
    /// handlers.
    /// </summary>
    public abstract class SignAndSendProcessWorker : BackgroundWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only the constructor sets this, and the constructor rejects null, so it is never null
        /// afterwards.
        /// </summary>
        public ISCard Card { get; private set; }

        /// <summary>
        /// Access to the application to make QES signatures
        /// </summary>
        public AppQES CardsQESApp { get { return Card.GetQESApp(); } }

        /// <summary>
        /// OnDoWork stops with a missing-fields message if this is null. An empty array passes that
        /// check and produces a delivery that holds no forms.
        /// </summary>
        public ISignatureFileSource[] SourceFiles { get; set; }

        /// <summary>
        /// Only LocalSignatureFileSource files are deleted, and only when no stage failed and no
        /// cancellation was seen.
        /// </summary>
        public bool DeleteAfterSign { get; set; }

        /// <summary>
        /// Card reader (Cardterminal) to use to make QES signatures
        /// </summary>
        public string Reader { get; set; }

        /// <summary>
        /// Passed to CheckPin, then assigned to the QES app's Pin before the certificate is read.
        /// OnDoWork does not check it for null or blank.
        /// </summary>
        public string CardPin { get; set; }

        /// <summary>
        /// Only the initializer sets this to true. OnDoWork sets it to false when it finds any
        /// non-remote source and never sets it back, so a false value carries over to later runs of
        /// the same worker.
        /// </summary>
        public bool Remote { get; set; } = true;

        /// <summary>
        /// Rebuilt on each run that passes the input check. An entry's index is the stepCount that
        /// each stage passes to NotifyFinishStep.
        /// </summary>
        public List<ProcessStep> ProcessSteps { get; private set; } = new List<ProcessStep>();

        /// <summary>
        /// Holds one entry per remote document id. Each entry starts as Started and is resolved to
        /// Finished or Failed before the feedback call.
        /// </summary>
        public List<DocumentFeedbackInfo> FeedbackInfos { get; private set; } = new List<DocumentFeedbackInfo>();


        public string Reason { get; set; }

        public string Location { get; set; }

        public string LocationCaption { get; set; }

        public string SignatureGraphicFileName { get; set; }

        public KVCUserConfig FromConfig { get; set; }

        public string ToAddress { get; set; }

        public bool RequestMDN { get; set; }

        /// <summary>
        /// Holds the text shown to the user. It is cleared on each run that passes the input check,
        /// set by a failing stage, and given a cancellation notice when the user cancels.
        /// </summary>
        public string PopupMessage { get; protected set; }

        public string SenderSystem { get; set; }

        /// <summary>
        /// Once a failed stage or a pending cancellation sets this to true, it stays true until the
        /// next run of OnDoWork. Every later stage tests it and skips its work.
        /// </summary>
        public bool CancelWork { get; protected set; }

        public SignAndSendProcessWorker(string senderSystem, ISCard card)
        {
            // ReportProgress and CancelAsync throw on a BackgroundWorker unless these two flags
            // are set.
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            SenderSystem = senderSystem;
            Card = card ?? throw new ArgumentNullException(nameof(card));
        }

        /// <summary>
        /// Because these overrides are abstract, a subclass cannot call BackgroundWorker's own
        /// implementation through base. Subscribers to ProgressChanged and RunWorkerCompleted
        /// therefore hear only what the subclass does.
        /// </summary>
        protected abstract override void OnProgressChanged(ProgressChangedEventArgs e);

        protected abstract override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e);

        /// <summary>
        /// Sets the status of the step at index stepCount when that index exists, then reports
        /// progress from that index. An index past the end changes no status but still reports
        /// progress.
        /// </summary>
        protected void NotifyFinishStep(int stepCount, ProcessStep.StepStatus stepStatus)
        {
            if (stepCount < ProcessSteps.Count)
            {
                var currentStep = ProcessSteps.ElementAt(stepCount);
                currentStep.Status = stepStatus;
            }
            if (ProcessSteps.Count != 0)
            {
                // The division is integer division done before the multiply. With 10 steps and
                // stepCount 3 this gives 100/10*3 = 30. With 12 steps and stepCount 11 it gives
                // 8*11 = 88. With more than 100 steps it always gives 0.
                ReportProgress(100 / ProcessSteps.Count * stepCount);
            }
        }

        /// <summary>
        /// Does not call base, so DoWork event handlers are not invoked and e.Result is never set.
        /// Outcomes are reported through ProcessSteps, PopupMessage and FeedbackInfos.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The awaited calls get no real token. Cancellation is noticed only between stages,
            // through CancellationPending.
            var cancelToken = CancellationToken.None;
            // This returns before ProcessSteps and FeedbackInfos are cleared, so lists left from
            // an earlier run stay as they were.
            if (SourceFiles == null || string.IsNullOrWhiteSpace(Reader) || FromConfig == null)
            {
                PopupMessage = "Pflichtfelder fehlen!";
                return;
            }

            Log.Debug($"Signieren der {SourceFiles.Length} PDF-Dateien mit Kartenleser"
                        + $" {Reader} und versenden an {FromConfig.Username}");

            ProcessSteps.Clear();
            FeedbackInfos.Clear();
            CancelWork = false;
            PopupMessage = null;
            ProcessSteps.Add(new ProcessStep("001_CheckPin", "Pin prüfen"));
            ProcessSteps.Add(new ProcessStep("002_ReadCert", "Signaturzertifikat lesen"));
            ProcessSteps.Add(new ProcessStep("003_SignaturInfo", "Signaturinfos setzen"));
            ProcessSteps.Add(new ProcessStep("004_ConnectKVC", "Verbindung zum KV-Connect aufbauen"));
            ProcessSteps.Add(new ProcessStep("005_MessageArchiv", "Verbindung zum Nachrichtenarchiv aufbauen"));
            ProcessSteps.Add(new ProcessStep("006_CheckTo", "Empfängeradresse prüfen"));

            // Continues the three-digit numbering after the six fixed steps. For example, three
            // files give 007–009 SignFile, 010 CreateSoldaViaMsg, 011 SendSoldaViaMsg and 012
            // Clean, so there are 12 steps in all (file count plus 9).
            var count = 6;

            for (var i = 0; i < SourceFiles.Length; i++)
            {
                var fileName = Path.GetFileName(SourceFiles[i].Name);
                count++;
                ProcessSteps.Add(new ProcessStep(count.ToString("000") + "_SignFile", "Datei " + fileName + " signieren"));
            }

            count++;
            ProcessSteps.Add(new ProcessStep(count.ToString("000") + "_CreateSoldaViaMsg", "Digitale Muster Nachricht erstellen"));

            count++;
            ProcessSteps.Add(new ProcessStep(count.ToString("000") + "_SendSoldaViaMsg", "Digitale Muster Nachricht versenden"));

            count++;
            ProcessSteps.Add(new ProcessStep(count.ToString("000") + "_Clean", "Dateien bereinigen"));

            var stepCount = 0;
            byte[] cert = null;
            // If CancelWork is already true it stays true; otherwise it takes the value of
            // CancellationPending. Here it was just reset, so only a pending cancel can set it.
            CancelWork = CancelWork ? CancelWork : CancellationPending;
            // Run is reported before CancelWork is tested. When work is already cancelled, this
            // step is marked as running and gets no final status.
            NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
            if (!CancelWork)
            {
                try
                {
                    // A PIN that the card rejects and an exception from the card both cancel the
                    // run. Only the exception path goes through CardReaderUserMessages.
                    var result = CardsQESApp.CheckPin(CardPin);
                    if (!result.Correct)
                    {
                        CancelWork = true;
                        PopupMessage = "Pin nicht korrekt!";
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                    }
                    else
                    {
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                    }
                }
                catch(Exception ex)
                {
                    var userMessage =  CardReaderUserMessages.GetErrorMessageOnPinCheck(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }


            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
            if (!CancelWork)
            {
                try
                {
                    // Each access to CardsQESApp calls Card.GetQESApp() again.
                    CardsQESApp.Pin = CardPin;
                    cert = CardsQESApp.Certificate;
                    // Both a null certificate and an empty one count as unreadable, and either
                    // cancels every later stage.
                    if (cert == null || (cert != null && cert.Length == 0))
                    {
                        CancelWork = true;
                        PopupMessage = "QES Zertifikat konnte nicht gelesen werden!";
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                    }
                    else
                    {
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                    }

                }
                catch(Exception ex)
                {
                    var userMessage = CardReaderUserMessages.GetErrorMessageOnCertCheck(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }


            // This step runs even after an earlier failure. A missing or unreadable signature
            // graphic file marks this step as failed and stops the later steps.
            stepCount++;
            NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
            // A single signature info object is built for the whole run and used for every file
            // that gets signed.
            var signatureInfo = new PdfSignaturInfo
            {
                Reason = Reason, LocationCaption = LocationCaption, Location = Location,
            };
            try
            {
                if (!string.IsNullOrWhiteSpace(SignatureGraphicFileName))
                {
                    // Without a file name the step still succeeds, and no graphic is added to the
                    // signature.
                    signatureInfo.SignatureGraphic = File.ReadAllBytes(SignatureGraphicFileName);
                }
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
            }
            catch (Exception ex)
            {
                Log.Error("Signaturgrafik konnte nicht gelesen werden!", ex);
                // If an earlier stage has already cancelled, its message is kept and this failure
                // is only logged.
                if (!CancelWork)
                {
                    PopupMessage = "Signaturgrafik konnte nicht gelesen werden!";
                }
                CancelWork = true;
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
            }

            //Für die Feedback infos müssen wir wissen ob die Files von FenlaNex runtergeholt wurden
            foreach (var s in SourceFiles)
            {
                // Mixing sources is handled per file. One non-remote source is enough to clear
                // Remote. A mixed batch therefore ends up not Remote, and failures are not marked
                // per document.
                if (s is RemoteSignatureFileSource)
                {
                    // Every remote source is registered here as Started, even when earlier stages
                    // have cancelled. The final pass then turns these entries into Failed.
                    var id = ((RemoteSignatureFileSource) s).Id;
                    FeedbackInfos.Add(new DocumentFeedbackInfo
                                      {
                                          DocumentId = id,
                                          SigningStatus =
                                              fenlaNex.Core.Common.PrintedDocument.SigningStatus.Started
                                      });
                }
                else
                {
                    Remote = false;
                }
            }

            stepCount++;
            // Both services are created even when cancelled, because CheckKvcReceiver and the send
            // step use them.
            var kvcMessageService = new KVCMessageService(SenderSystem);
            var archivMsgService = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);

            CancelWork = CancelWork ? CancelWork : CancellationPending;
            if (!CancelWork)
            {
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                try
                {
                    // Blocks the worker thread until the connection finishes.
                    // GetAwaiter().GetResult() rethrows the original exception rather than an
                    // AggregateException.
                    kvcMessageService.ConnectAsync(FromConfig, cancelToken).GetAwaiter().GetResult();
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                }
                catch (Exception ex)
                {
                    var userMessage = CardReaderUserMessages.GetErrorMessageOnKvConnection(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }

            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            if (!CancelWork)
            {
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                try
                {
                    // The archive service is opened on the configured outbox folder. The sent
                    // message is stored there later.
                    archivMsgService.Connect(FromConfig.OutboxPath);
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                       
                }
                catch (Exception ex)
                {
                    var userMessage = CardReaderUserMessages.GetErrorMessageOnArchiveConnection(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }

            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            // Runs as step index 5. If it fails, it sets CancelWork itself, and so the signing
            // loop below is skipped.
            CheckKvcReceiver(stepCount, kvcMessageService);

            //Als erstes Unterscheiden, ist es ein Dateiupload oder via Soldavia gekommene Documente
            //Wenn wir keinen Server nutzen kann es keine FeedbackInfos geben.
            //aber nur Dateien schicken, kann nur bei Muster06 und ggf eingebetteter Patienten-QES funktionieren
            //häufige Fehlerquella ist die fehlende Patienten QES !
            var signedSourceFiles = new Dictionary<string, ISignatureFileSource>();


            if (!CancelWork)
            {
                // Each file gets its own step index. After the first failure, CancelWork is true,
                // so the remaining files are marked NotRun.
                foreach (var currSource in SourceFiles)
                {
                    var name = currSource.Name;


                    CancelWork = CancelWork ? CancelWork : CancellationPending;
                    stepCount++;
                    if (!CancelWork)
                    {
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);

                        Log.Debug($"Signieren der Datei {currSource}");
                        if (!CancelWork)
                        {
                            var fileName = currSource.Name;

                            // A remote source's name has no extension. For example, Name "4711"
                            // becomes the temp file "4711.pdf".
                            if (currSource is RemoteSignatureFileSource)
                            {
                                fileName = fileName + ".pdf";
                            }

                            var file = Path.GetFileName(fileName);
                            // The signed output is written to the system temp folder under the
                            // source's file name, and FileMode.Create overwrites any file already
                            // there.
                            var signedFile = Path.Combine(Path.GetTempPath(), file);

                            try
                            {
                                using (var targetStream = new FileStream(signedFile, FileMode.Create))
                                {
                                    using (var memStream = new MemoryStream())
                                    {
                                        // The source content is buffered in memory. The stream is
                                        // then rewound so that SignPDF reads it from the start.
                                        currSource.CopyContentTo(memStream).GetAwaiter().GetResult();
                                        memStream.Position = 0;
                                        PdfUtils.SignPDF(cert, CardsQESApp, "0000_QES", signatureInfo,
                                                         memStream, targetStream);
                                    }
                                }

                                Log.Debug($"Datei {currSource} signiert {signedFile}");
                                // Keyed by temp path, so later steps can find the temp file and
                                // the source it came from. Only files signed without error are
                                // added.
                                signedSourceFiles.Add(signedFile, currSource);
                                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                            }
                            catch (Exception ex)
                            {
                                // Removes the partly written output so that no half-signed file is
                                // left in the temp folder.
                                if (File.Exists(signedFile))
                                {
                                    File.Delete(signedFile);
                                }

                                if (Remote)
                                {
                                    // For example, name "4711" parses to id 4711 and that feedback
                                    // entry becomes Failed. A name that is not numeric changes
                                    // nothing.
                                    SetStatusToFailed(name);
                                }

                                var userMessage = CardReaderUserMessages.GetErrorMessageOnSignProcess(ex); 
                                Log.Error(userMessage, ex);
                                CancelWork = true;
                                PopupMessage = userMessage;
                                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                            }
                        }
                    }
                    else
                    {
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.NotRun);
                    }
                }
            }
            else
            {
                // Moves the index past all the file steps so that later stages still line up with
                // the list. The file steps keep their initial status.
                stepCount = stepCount + SourceFiles.Length;
            }

            foreach (var signedPdf in signedSourceFiles)
            {
                if (signedPdf.Value is RemoteSignatureFileSource)
                {
                    // Remote ids were already registered before signing, so this check keeps the
                    // list to one entry per id.
                    if (!FeedbackInfos.Any(x => x.DocumentId == ((RemoteSignatureFileSource) signedPdf.Value).Id))
                    {
                        FeedbackInfos.Add(new DocumentFeedbackInfo
                                          {
                                              DocumentId = ((RemoteSignatureFileSource) signedPdf.Value).Id,
                                              SigningStatus =
                                                  fenlaNex.Core.Common.PrintedDocument.SigningStatus.Started
                                          });
                    }
                }
                else
                {
                    Remote = false;
                }
            }

            // Stays null if this stage is skipped. The send stage below runs only when it was not
            // skipped.
            SoldaViaLieferung message = null;
            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            if (!CancelWork)
            {
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                var documentName = "documentName";
                try
                {
                    message = new SoldaViaLieferung
                              {
                                  To = ToAddress,
                                  RequestMDN = RequestMDN
                              };
                    // Every successfully signed file goes into the message. Files that failed were
                    // never added to the dictionary. The SoldaViaType chooses the form class, and any
                    // unknown or null type falls back to Muster10.
                    foreach (var pdfName in signedSourceFiles)
                    {
                        var name = pdfName.Key;
                        // Matches by reference to map the signed file back to its source. Single
                        // requires that source to appear exactly once in SourceFiles.
                        var found = SourceFiles.Single(x => x == pdfName.Value);
                        var musterType = found.SoldaViaType;
                        // The comparison is ordinal and case-sensitive, so "muster06" falls
                        // through to Muster10.
                        if ("Muster06".Equals(musterType, StringComparison.Ordinal))
                        {
                            var musterPdf = new Muster06(name);
                            message.Muster.Add(musterPdf);
                        }
                        else if ("Muster10A".Equals(musterType, StringComparison.Ordinal))
                        {
                            var muster = new Muster10A(name);
                            message.Muster.Add(muster);
                           
                        }
                        else
                        {
                            var musterPdf = new Muster10(pdfName.Key);
                            message.Muster.Add(musterPdf);
                        }

                    }
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                }
                catch(Exception ex)
                {
                    if (Remote)
                    {
                        SetStatusToFailed(documentName);
                    }

                    var userMessage = CardReaderUserMessages.GetErrorMessageOnPrepareSoldaViaDelivery(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }


            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            if (!CancelWork)
            {
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                try
                {
                    // The returned message is archived only if it is a SoldaViaLieferung. Any other
                    // result is still counted as a successful send.
                    var message2 = kvcMessageService.SendMessageAsync(message, cancelToken).GetAwaiter().GetResult();
                    if (message2 is SoldaViaLieferung)
                    {
                        archivMsgService.SendMessageAsync((SoldaViaLieferung) message2, cancelToken)
                                        .GetAwaiter()
                                        .GetResult();
                    }
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                       
                }
                catch(Exception ex)
                {
                    // Marks every signed document as Failed. For example, the key "/tmp/4711.pdf"
                    // gives "4711", which parses to id 4711.
                    if (Remote)
                    {
                        foreach (var entry in signedSourceFiles)
                        {
                            SetStatusToFailed(entry.Key);
                        }
                    }

                    var userMessage = CardReaderUserMessages.GetErrorMessageOnSendDocuments(ex); 
                    Log.Error(userMessage, ex);
                    CancelWork = true;
                    PopupMessage = userMessage;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
                //Aufräumen, Datei löschen, egal ob Fehler oder nicht
            }

            // The temp copies are deleted whether the send succeeded or not. Only files that were
            // signed without error are in this dictionary.
            if (signedSourceFiles != null)
            {
                foreach (var signedFile in signedSourceFiles.Keys)
                {
                    if (File.Exists(signedFile))
                    {
                        File.Delete(signedFile);
                    }
                }
            }

            CancelWork = CancelWork ? CancelWork : CancellationPending;
            stepCount++;
            // Only local sources are deleted, and only on full success when DeleteAfterSign was
            // asked for.
            if (!CancelWork && DeleteAfterSign)
            {
                // When this block is skipped, the Clean step gets no final status.
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                foreach (var currSource in SourceFiles)
                {
                    if (currSource is LocalSignatureFileSource)
                    {
                        var signatureFileSource = ((LocalSignatureFileSource) currSource);
                        //Die Datei nur loeschen wenn wir sie temporaer aus der appdata o.ä. hochgeladen haben
                        if (File.Exists(signatureFileSource.FilePath))
                        {
                            // FilePath is checked first, so a file that has already been removed
                            // does not cause an error.
                            File.Delete(signatureFileSource.FilePath);
                        }
                    }
                }

                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
            }
            foreach (var feedbackInfo in FeedbackInfos)
            {
                // Entries already marked Failed keep that status. Every Started entry becomes
                // Failed if any stage cancelled, and Finished otherwise.
                if (feedbackInfo.SigningStatus == fenlaNex.Core.Common.PrintedDocument.SigningStatus.Started)
                {
                    feedbackInfo.SigningStatus = (CancelWork ? fenlaNex.Core.Common.PrintedDocument.SigningStatus.Failed : fenlaNex.Core.Common.PrintedDocument.SigningStatus.Finished);
                }
            }
            // Feedback is sent only when a fenlaNex server is set and there are remote documents. A failure in this call
            // escapes the method.
            if (!string.IsNullOrWhiteSpace(FenlaNexService.Instance.Uri?.ToString()) && FeedbackInfos.Any())
            {
                FenlaNexService.Instance.FeedbackAsync(FeedbackInfos, FenlaNexService.Instance.Uri).GetAwaiter().GetResult();
            }

            // A cancel requested after the last check is still noticed here. The notice is
            // appended directly after any failure text, with no separator, or stands alone when
            // PopupMessage is null.
            if (CancelWork || CancellationPending)
            {
                if (CancellationPending)
                {
                    PopupMessage += "Verarbeitung vom Benutzer abgebrochen!\n";
                }
            }
        }

        /// <summary>
        /// Skipped with no step status when work is cancelled or the client is null. In the
        /// null-client case the run continues without checking the address.
        /// </summary>
        protected virtual void CheckKvcReceiver(int stepCount, KVCMessageService kvcMessageService)
        {
            if (!CancelWork && kvcMessageService.Client != null)
            {
                NotifyFinishStep(stepCount, ProcessStep.StepStatus.Run);
                try
                {
                    // Validates ToAddress on the KV-Connect client that was connected in the
                    // connect stage.
                    var validateResult = kvcMessageService.Client.CheckAdress(ToAddress);
                    if (validateResult.HasError)
                    {
                        var messages = new List<string>();
                        foreach (var message in validateResult.Messages)
                        {
                            var msg = message;
                            if (!string.IsNullOrWhiteSpace(msg))
                            {
                                // Blank messages are dropped and the known token is replaced with
                                // readable text. For example, ["address.notfound", ""] becomes
                                // "KV-Connect Adresse nicht gefunden!".
                                msg = msg.Replace("address.notfound", "KV-Connect Adresse nicht gefunden!");

                                messages.Add(msg);
                            }
                        }

                        // If every message was blank, PopupMessage becomes an empty string, but
                        // the step still fails and work is cancelled.
                        PopupMessage = string.Join(",", messages);
                        Log.Debug(PopupMessage);
                        CancelWork = true;
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                    }
                    else
                    {
                        NotifyFinishStep(stepCount, ProcessStep.StepStatus.Ok);
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text, with its stack trace, goes into the user message.
                    PopupMessage = "Fehler beim Prüfen der KV-Connect Adresse " + ToAddress + ": " + ex;
                    Log.Error(PopupMessage);
                    CancelWork = true;
                    NotifyFinishStep(stepCount, ProcessStep.StepStatus.Error);
                }
            }
        }


        private void AddFailedToList(string documentName)
        {
            var result = -1;
            var fileName = Path.GetFileNameWithoutExtension(documentName);
            if (int.TryParse(fileName, out result))
            {
                if (!FeedbackInfos.Any(x => x.DocumentId == result))
                {
                    FeedbackInfos.Add(new DocumentFeedbackInfo
                                      {
                                          DocumentId = result,
                                          SigningStatus =
                                              fenlaNex.Core.Common.PrintedDocument.SigningStatus.Failed
                                      });

                }
            }
        }

        /// <summary>
        /// Only names whose base name parses as an integer are matched. Single then requires
        /// exactly one feedback entry with that id, and that entry is set to Failed.
        /// </summary>
        private void SetStatusToFailed(string documentName)
        {
            var result = -1;
            var fileName = Path.GetFileNameWithoutExtension(documentName);
            if (int.TryParse(fileName, out result))
            {
                var found = FeedbackInfos.Single(x => x.DocumentId == result);
                found.SigningStatus = fenlaNex.Core.Common.PrintedDocument.SigningStatus.Failed;
            }
        }
    }
}
