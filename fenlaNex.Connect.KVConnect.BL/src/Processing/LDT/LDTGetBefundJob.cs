/*
 * Runs the retrieval of LDT lab results as a job whose progress survives restarts. Each run's
 * state is an LDTBefundGetRunState stored as JSON in a .job file in the config's run folder.
 * HandleRun loads these, starts a new run when none is pending, advances each run over a few
 * passes and moves finished runs into the processed subfolder. Advancing a run sends a
 * LaborBefundTrigger to the configured sender. It then collects the acknowledgement, the status
 * reply and any LaborBefundLieferung messages, writing their LDT and PDF attachments to the output
 * folder and acknowledging each delivery. Every message sent or received is also written to the
 * outbox or inbox archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using com.telvenor.KVConnectClient.Messages;
using Newtonsoft.Json;
using System.Diagnostics;
using fenlaNex.Connect.KVConnect.BL.Models;
using System.Linq;
using com.telvenor.KVConnectClient.Messages.LDT3;
using com.telvenor.KVConnectClient.Messages.Attachments;

namespace fenlaNex.Connect.KVConnect.BL.Processing.LDT
{
    /// <summary>
    /// Saved progress of one run: the stored IDs show which steps are done, and IsReady ends all
    /// processing of the run. Json.NET writes it to the .job file and reads it back.
    /// </summary>
    public class LDTBefundGetRunState
    {
        public DateTime? CreatedDate;

        public String Id { get; set; }

        public Boolean IsReady { get; set; }


        public String TiggerMsgId { get; set; }

        public DateTime? TriggerSendDate { get; set; }

        public String TriggerMdnMsgId { get; set; }

        public DateTime? TriggerMdnDate { get; set; }

        public String StatusMsgId { get; set; }

        public DateTime? StatusMsgDate { get; set; }

        public int StatusReturn { get; set; }

        public List<String> LieferungMsgIds { get; private set; } = new List<string>();

        /// <summary>
        /// Maps each delivery ID to the ID of the acknowledgement sent for it, or to the text from
        /// CanSendMdnValidate when none was sent.
        /// </summary>
        public Dictionary<String, String> LieferungMdnMsgIds { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// Maps a delivery ID to the text of the exception raised while handling it; a later
        /// failure replaces the entry.
        /// </summary>
        public Dictionary<String, String> LieferungMsgIdsError { get; private set; } = new Dictionary<string, string>();
    }

    public class LDTGetBefundJob : Job
    {
        private KVCUserConfig UserConfig;

        private KVCMessageService messageService;

        private ArchivMessageService inboxArchivService;

        private ArchivMessageService outboxArchivService;

        /// <summary>
        /// userConfig is required. The archives are connected once here, when JobFactory creates
        /// the job, not on each run.
        /// </summary>
        public LDTGetBefundJob(JobConfig cfg, KVCUserConfig userConfig, String kvcSenderSystem) : base(cfg)
        {
            this.UserConfig = userConfig ?? throw new ArgumentNullException("userConfig");

            this.messageService = new KVCMessageService(kvcSenderSystem);

            inboxArchivService = new ArchivMessageService(ArchivMessageService.ArchivType.Inbox);
            inboxArchivService.Connect(userConfig.InboxPath);

            outboxArchivService = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);
            outboxArchivService.Connect(userConfig.OutboxPath);
        }

        protected async override Task HandleRun(CancellationToken cancellationToken)
        {
            // - Read Saved State
            String currentRunFolder = this.Config.GetOrCreateRunFolder(this.UserConfig);

            // Finished runs are kept in this subfolder. Directory.EnumerateFiles below lists only
            // top-level files, so finished runs are not loaded again.
            String processedRunFolder = Path.Combine(currentRunFolder, "processed");
            if (!Directory.Exists(processedRunFolder))
            {
                Directory.CreateDirectory(processedRunFolder);
            }

            // Connects only when the service holds no client.
            if (this.messageService.Client == null)
            {
                await this.messageService.ConnectAsync(this.UserConfig, cancellationToken);
            }

            // List of current Runs -> Files
            List<LDTBefundGetRunState> runs = new List<LDTBefundGetRunState>();
            // Every file in the run folder is read, whatever its extension; empty files are
            // skipped.
            foreach (String filename in Directory.EnumerateFiles(currentRunFolder))
            {
                String json = File.ReadAllText(filename);
                if (!String.IsNullOrEmpty(json))
                {
                    var jrun = JsonConvert.DeserializeObject<LDTBefundGetRunState>(json);
                    runs.Add(jrun);
                }
            }

            // - No Running -> 
            if (runs.Count == 0)
            {
                // A new run is started only when nothing is pending, so at most one new run begins
                // per HandleRun.
                var run = new LDTBefundGetRunState();
                run.Id = Guid.NewGuid().ToString();
                run.CreatedDate = DateTime.Now;

                runs.Add(run);
            }

            int readyCount = 0;
            int runCount = 0;

            // At most four passes, for runCount 0 through 3. The 30 s wait below follows only
            // passes one and two (runCount 1 and 2 are below 3), so passes three and four run back
            // to back. The loop also ends as soon as every run is ready.
            while ((readyCount != runs.Count) && (runCount <= 3))
            {
                readyCount = 0;

                // - Foreach
                foreach (var run in runs)
                {
                    // Each run's state is saved after every pass, so its progress survives a
                    // failure later in this pass or in a later one.
                    await this.HandleRunAsync(run, cancellationToken);

                    if (run.IsReady)
                    {
                        readyCount++;
                    }

                    var fileContent = JsonConvert.SerializeObject(run);
                    File.WriteAllText(Path.Combine(currentRunFolder, run.Id + ".job"), fileContent);
                }

                runCount++;

                if ((readyCount != runs.Count) && (runCount < 3))
                {
                    // Wait 30 Seconds ...
                    Thread.Sleep(30 * 1000);
                }
            }

            // A ready run has its file removed from the run folder and written to processed; any
            // other run is rewritten in place for the next HandleRun.
            foreach (var run in runs)
            {
                String savePath = currentRunFolder;
                if (run.IsReady)
                {
                    // Job File loeschen im RunFolder -> in Processed abspeichern
                    String fn = Path.Combine(currentRunFolder, run.Id + ".job");
                    if (File.Exists(fn))
                    {
                        File.Delete(fn);
                    }

                    savePath = processedRunFolder;
                }

                var fileContent = JsonConvert.SerializeObject(run);
                File.WriteAllText(Path.Combine(savePath, run.Id + ".job"), fileContent);
            }

            // Reached only when nothing above threw. An exception propagates to Job.RunAsync,
            // which still records the run time.
            this.messageService.Disconnect();
        }

        private async Task HandleRunAsync(LDTBefundGetRunState run, CancellationToken cancellationToken)
        {
            // A null run is treated as finished.
            if (run?.IsReady ?? true)
            {
                // RUN bereits abgeschlossen.
                return;
            }

            // Step one: without a trigger ID, send a LaborBefundTrigger to Config.From. With an
            // empty From nothing is sent, and only a delivery found in step four can finish the
            // run.
            if (String.IsNullOrEmpty(run.TiggerMsgId))
            {
                if (!String.IsNullOrEmpty(this.Config.From))
                {
                    var trigger = new LaborBefundTrigger();
                    trigger.To = this.Config.From;

                    // Triggern ....
                    LaborBefundTrigger sendTrigger = await messageService.SendMessageAsync(trigger, cancellationToken) as LaborBefundTrigger;
                    // The trigger ID is recorded only when the send returns a LaborBefundTrigger;
                    // otherwise the next pass sends a new trigger.
                    if (sendTrigger != null)
                    {
                        await this.outboxArchivService.SendMessageAsync(sendTrigger, cancellationToken);

                        run.TiggerMsgId = sendTrigger.MessageId;
                        run.TriggerSendDate = sendTrigger.SendDate;
                    }
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(this.Config.From))
                {
                    // Trigger gesendet ist schon gesetzt -> Check if we have an MDN ....
                    if (String.IsNullOrEmpty(run.TriggerMdnMsgId))
                    {
                        // Step two: look for the acknowledgement of the trigger from Config.From.
                        var mdnMsgIds = await messageService.CheckAnswerMessageForAsync(run.TiggerMsgId, "LDT-Laborbefund-Eingangsbestaetigung", this.Config.From, cancellationToken);
                        String mdnMsgId = null;
                        // Exactly one reply is taken. With more than one reply the case is only
                        // logged, mdnMsgId stays null and the lookup repeats on the next pass.
                        if (mdnMsgIds != null && mdnMsgIds.Count > 1)
                        {
                            Debug.WriteLine("Zu viele Antworten!!!");
                        }

                        if (mdnMsgIds != null && mdnMsgIds.Count == 1)
                        {
                            // Only Take the First Response .....
                            mdnMsgId = mdnMsgIds.First();
                        }

                        if (!String.IsNullOrEmpty(mdnMsgId))
                        {
                            // A reply of another type is ignored and not deleted. TriggerMdnMsgId
                            // stays empty, so the lookup repeats on the next pass.
                            var mdn = await messageService.GetMessageAsync(mdnMsgId, cancellationToken) as LaborBefundEingangsbestaetigung;
                            if (mdn != null)
                            {
                                await this.inboxArchivService.SendMessageAsync(mdn, cancellationToken);
                                this.outboxArchivService.HandleMDN(mdn);

                                run.TriggerMdnMsgId = mdn.MessageId;
                                run.TriggerMdnDate = mdn.SendDate;

                                // Deleted on the server only after it has been archived and
                                // recorded.
                                await messageService.DeleteMessageAsync(run.TriggerMdnMsgId, cancellationToken);
                            }
                        }
                    }
                }
            }

            // Step three also runs in the same pass in which step one sent the trigger, and it
            // repeats until StatusMsgId is set.
            if ((!String.IsNullOrEmpty(run.TiggerMsgId)) && (String.IsNullOrEmpty(run.StatusMsgId)))
            {
                if (!String.IsNullOrEmpty(this.Config.From))
                {
                    if (String.IsNullOrEmpty(run.StatusMsgId))
                    {
                        // The status lookup follows the same exactly-one rule as the
                        // acknowledgement lookup.
                        var statusMsgIds = await messageService.CheckAnswerMessageForAsync(run.TiggerMsgId, "LDT-Laborbefund-Status-*", this.Config.From, cancellationToken);
                        String statusMsgId = null;
                        if (statusMsgIds != null && statusMsgIds.Count > 1)
                        {
                            Debug.WriteLine("Zu viele Antworten!!!");
                        }

                        if (statusMsgIds != null && statusMsgIds.Count == 1)
                        {
                            // Only Take the First Response .....
                            statusMsgId = statusMsgIds.First();
                        }

                        if (!String.IsNullOrEmpty(statusMsgId))
                        {
                            var statusMsg = await messageService.GetMessageAsync(statusMsgId, cancellationToken);
                            // The reply is archived before its type is checked. A reply of none of
                            // the three status types is archived but leaves StatusMsgId empty, so
                            // it is looked up again.
                            if (statusMsg != null)
                            {
                                await this.inboxArchivService.SendMessageAsync(statusMsg, cancellationToken);
                            }

                            // Status File ....
                            var statusMsg1 = statusMsg as LaborBefundStatus1;
                            var statusMsg2 = statusMsg as LaborBefundStatus2;
                            var statusMsg3 = statusMsg as LaborBefundStatus3;

                            // Status 1 or 2 ends the run. Status 3 records the reply but leaves
                            // the run open, so only a delivery in step four finishes it.
                            if (statusMsg1 != null)
                            {
                                run.StatusMsgId = statusMsg1.MessageId;
                                run.StatusMsgDate = statusMsg1.SendDate;

                                run.StatusReturn = 1;

                                run.IsReady = true;
                            }
                            else if (statusMsg2 != null)
                            {
                                run.StatusMsgId = statusMsg2.MessageId;
                                run.StatusMsgDate = statusMsg2.SendDate;

                                run.StatusReturn = 2;

                                run.IsReady = true;
                            }
                            else if (statusMsg != null && statusMsg3 != null)
                            {
                                run.StatusMsgId = statusMsg3.MessageId;
                                run.StatusMsgDate = statusMsg3.SendDate;

                                run.StatusReturn = 3;
                            }
                        }
                    }
                }
            }

            // Step four runs only while no delivery is recorded. It does not depend on the trigger
            // or on Config.From being set, and it searches by service identifier and sender, not
            // by trigger ID.
            if (run.LieferungMsgIds == null || (run.LieferungMsgIds != null && run.LieferungMsgIds.Count == 0))
            {
                // Check for Lieferung ...
                var ldtMsgIds = await messageService.CheckMessagesAsync("LDT-Laborbefund", this.Config.From, cancellationToken);
                if (ldtMsgIds?.Count > 0)
                {
                    foreach (String ldtMsgId in ldtMsgIds)
                    {
                        try
                        {
                            // A message that is not a LaborBefundLieferung is skipped: it is not
                            // archived, recorded or deleted.
                            LaborBefundLieferung ldtMsg =
                                await messageService.GetMessageAsync(ldtMsgId, cancellationToken) as LaborBefundLieferung;
                            if (ldtMsg != null)
                            {
                                await this.inboxArchivService.SendMessageAsync(ldtMsg, cancellationToken);

                                if (!Directory.Exists(this.Config.OutputPath))
                                {
                                    Directory.CreateDirectory(this.Config.OutputPath);
                                }

                                // - LDT
                                if (!String.IsNullOrEmpty(ldtMsg.BefundLDT?.Filename))
                                {
                                    // Attachments without a file name are not written.
                                    // File.WriteAllBytes overwrites an existing file of the same
                                    // name.
                                    File.WriteAllBytes(GetOutputFilePath(this.Config.OutputPath, ldtMsg.BefundLDT.Filename), ldtMsg.BefundLDT.Content);
                                }
                                // - PDF
                                if (!String.IsNullOrEmpty(ldtMsg.BefundPDF?.Filename))
                                {
                                    File.WriteAllBytes(GetOutputFilePath(this.Config.OutputPath, ldtMsg.BefundPDF.Filename), ldtMsg.BefundPDF.Content);
                                }


                                // Prevents a duplicate entry when the same ID turns up again.
                                if (!run.LieferungMsgIds.Contains(ldtMsgId))
                                {
                                    run.LieferungMsgIds.Add(ldtMsgId);
                                }

                                var mdnCheckResult = this.messageService.CanSendMdnValidate(ldtMsg);
                                // Any earlier acknowledgement entry for this delivery is removed
                                // first, so the Add calls below never hit a duplicate key.
                                if (run.LieferungMdnMsgIds.ContainsKey(ldtMsgId))
                                {
                                    run.LieferungMdnMsgIds.Remove(ldtMsgId);
                                }
                                // When Item1 is true, an acknowledgement is sent to the delivery's
                                // ReturnPath, archived in the outbox and mapped to the delivery. A
                                // failure here is recorded in LieferungMsgIdsError and does not
                                // stop the delivery from being deleted below.
                                if (mdnCheckResult.Item1)
                                {
                                    try
                                    {
                                        LaborBefundEingangsbestaetigung mdn = new LaborBefundEingangsbestaetigung()
                                        {
                                            OriginalMessageId = ldtMsgId,
                                            To = ldtMsg.ReturnPath
                                        };
                                        mdn = await messageService.SendMessageAsync(mdn, cancellationToken) as LaborBefundEingangsbestaetigung;

                                        await this.outboxArchivService.SendMessageAsync(mdn, cancellationToken);

                                        run.LieferungMdnMsgIds.Add(ldtMsgId, mdn.MessageId);
                                    }
                                    catch (Exception mdnEx)
                                    {
                                        run.LieferungMsgIdsError.Add(ldtMsgId, mdnEx.ToString());
                                    }
                                }
                                else
                                {
                                    // When Item1 is false, no acknowledgement is sent, and the
                                    // text in Item2 is stored in place of an ID.
                                    run.LieferungMdnMsgIds.Add(ldtMsgId, mdnCheckResult.Item2);
                                }

                                // Deletion comes last, so a delivery whose archiving or file
                                // writing threw stays on the server and is fetched again by a
                                // later step four.
                                await this.messageService.DeleteMessageAsync(ldtMsgId, cancellationToken);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each failure for a delivery is recorded, replacing any older entry,
                            // and the loop goes on with the next ID.
                            Debug.WriteLine("Fehler beim Abruf der Message:" + ldtMsgId);
                            if (run.LieferungMsgIdsError.ContainsKey(ldtMsgId))
                            {
                                run.LieferungMsgIdsError.Remove(ldtMsgId);
                            }
                            run.LieferungMsgIdsError.Add(ldtMsgId, ex.ToString());
                        }
                    }
                }
            }

            // Any recorded delivery finishes the run, whatever the status reply said and whether
            // or not one arrived.
            if (run.LieferungMsgIds?.Count > 0)
            {
                // - Ready!
                run.IsReady = true;
            }
        }

        /// <summary>
        /// Resolves filename inside outputPath and throws InvalidDataException when the result lies
        /// outside it. Example: outputPath C:\out with filename ..\x.ldt resolves to C:\x.ldt,
        /// which lacks the prefix C:\out\ and is rejected. The added separator also keeps
        /// C:\out2\x.ldt from counting as inside C:\out.
        /// </summary>
        private static String GetOutputFilePath(String outputPath, String filename)
        {
            String basePath = Path.GetFullPath(outputPath);
            String fullPath = Path.GetFullPath(Path.Combine(basePath, filename));
            String basePrefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Ungültiger Dateiname: " + filename);
            }
            return fullPath;
        }



    }
}
