/*
 * Polls one user's mailbox on a BackgroundWorker driven by a System.Timers.Timer, and matches
 * incoming acknowledgements against the local archives. Start runs a first check at once and
 * starts the timer, and each later tick starts another check unless one is still running. A check
 * connects through KVCMessageService and lists the server messages. It checks each acknowledgement
 * against the outbox archive, moves the accepted ones into the inbox archive and deletes them on
 * the server, then reports how many messages remain. The check body and Stop share the checkIdle
 * event: Stop cancels, stops the timer, then blocks until no check is running.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.KVConnect.BL.Models;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace fenlaNex.Connect.KVConnect.BL.Processing
{
    public class CheckMessagesAndMDNHandle
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CheckMessagesAndMDNHandle));

        /// <summary>
        /// Runs the check body off the calling thread. The body looks at cancellation only once,
        /// before it starts connecting.
        /// </summary>
        private BackgroundWorker Worker;

        /// <summary>
        /// Triggers the repeat checks. Its interval comes from the user config, and only Start
        /// starts it.
        /// </summary>
        private Timer checkTimer;

        // Set while no check body runs. IsBusy clears only once the completion reaches the thread
        // that started the worker, which may be the very thread waiting in Stop.
        private readonly ManualResetEventSlim checkIdle = new ManualResetEventSlim(true);

        public StandalonePlugin Plugin { get; private set; }

        public KVCUserConfig UserConfig { get; private set; }

        public string KVCSenderSystem { get; private set; }

        /// <summary>
        /// plugin and config are required. kvcSenderSystem is not checked and is passed unchanged
        /// to each KVCMessageService a check creates.
        /// </summary>
        public CheckMessagesAndMDNHandle(StandalonePlugin plugin, KVCUserConfig config, string kvcSenderSystem)
        {
            this.Plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            this.UserConfig = config ?? throw new ArgumentNullException(nameof(config));

            this.KVCSenderSystem = kvcSenderSystem;

            Worker = new BackgroundWorker();
            Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            Worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            Worker.WorkerSupportsCancellation = true;

            AutoResetEvent autoEvent = new AutoResetEvent(false);
            // A MinutesMessageCheck of 5 gives 5 * 60 * 1000 = 300000 ms between ticks. For 0 or
            // less the timer keeps its default interval, but Start then never starts it.
            this.checkTimer = config.MinutesMessageCheck > 0 ? new Timer(config.MinutesMessageCheck * 60 * 1000) : new Timer();
            this.checkTimer.Elapsed += OnCheckTimer;
        }

        /// <summary>
        /// Does nothing while a check is running. With a positive interval it runs the first check
        /// at once instead of after one full interval, then starts the timer if it is not already
        /// enabled.
        /// </summary>
        public void Start()
        {
            if (!this.Worker.IsBusy)
            {
                Debug.WriteLine("Check Messages / MDN Handle " + UserConfig.Username + " - Start ....");
                if (UserConfig.MinutesMessageCheck > 0)
                {
                    Worker.RunWorkerAsync();
                    Debug.WriteLine("Message Check " + UserConfig.Username + " - gestartet");
                    if (!checkTimer.Enabled)
                    {
                        checkTimer.Start();
                    }
                }
                else
                {
                    Debug.WriteLine("Message Check " + UserConfig.Username + " - kein Intervall");
                }
            }
        }


        /// <summary>
        /// Blocks the calling thread, checking every 5 s, until no check is running. Call it only
        /// from a thread that can be held up.
        /// </summary>
        public void Stop()
        {
            Debug.WriteLine("Message Check " + UserConfig.Username + " - Stop ....");
            if (this.Worker.IsBusy)
            {
                // Takes effect only if the body has not yet passed its CancellationPending check;
                // a check already past that point runs to its end.
                Worker.CancelAsync();
            }
            if (this.checkTimer.Enabled)
            {
                this.checkTimer.Stop();
            }
            // DoWork runs the whole check synchronously, so this loop waits for a check that is
            // still in flight.
            while (!this.checkIdle.Wait(5 * 1000))
            {
                Debug.WriteLine("Message Check " + UserConfig.Username + " - Stop ... wait 5s");
            }
            Debug.WriteLine("Message Check " + UserConfig.Username + " - gestoppt");
        }

        /// <summary>
        /// Raised on a thread-pool thread at each interval. A tick that arrives while a check is
        /// running is skipped, not queued.
        /// </summary>
        private void OnCheckTimer(Object source, ElapsedEventArgs e)
        {
            if (!this.Worker.IsBusy)
            {
                this.Worker.RunWorkerAsync();
            }
        }

        #region Worker

        /// <summary>
        /// Runs one full check synchronously on the worker thread. Every exception is logged and
        /// swallowed, so RunWorkerCompleted never sees an error and the timer keeps firing after a
        /// failed check.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CancellationToken cancellationToken = new CancellationToken();
            Debug.WriteLine("Check Message " + UserConfig.Username + " - DoWork");
            // Cleared first so that Stop, which waits on checkIdle, blocks for as long as this
            // body runs. The finally block sets it again on every exit path, including the early
            // cancel return.
            this.checkIdle.Reset();
            try
            {
                // A Stop that came before this body began has already stopped waiting.
                if (this.Worker.CancellationPending)
                {
                    // Setting e.Cancel makes RunWorkerCompleted see Cancelled and stop the timer.
                    e.Cancel = true;
                    return;
                }
                // A new service and new archive connections are created for each check, so nothing
                // from a previous check is reused.
                KVCMessageService kvcMsgService = new KVCMessageService(this.KVCSenderSystem);
                kvcMsgService.ConnectAsync(UserConfig, cancellationToken).GetAwaiter().GetResult();

                ArchivMessageService inboxArchiv = new ArchivMessageService(ArchivMessageService.ArchivType.Inbox);
                inboxArchiv.Connect(UserConfig.InboxPath);
                ArchivMessageService outboxArchiv = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);
                outboxArchiv.Connect(UserConfig.OutboxPath);

                // A null result is treated like an empty mailbox: no acknowledgement is handled
                // and no notice is shown.
                List<MessageMetaInfoWithState> messagesInfos = kvcMsgService.GetMessagesAsync(cancellationToken).GetAwaiter().GetResult();

                List<String> currMessageIds = new List<string>();
                if (messagesInfos != null)
                {
                    foreach (MessageMetaInfoWithState msgInfo in messagesInfos)
                    {
                        // Every listed message is counted first. Accepted acknowledgements are
                        // removed again below, so the final count covers only messages left on the
                        // server.
                        currMessageIds.Add(msgInfo.MessageId); ;

                        String kvcDK = msgInfo.KVCDienstkennung;
                        if (!String.IsNullOrEmpty(kvcDK))
                        {
                            // Only these four service identifiers are handled as acknowledgements.
                            // Any other value, including an empty one, leaves the message
                            // untouched and counted.
                            if ("SoldaVia;Eingangsbestaetigung;V1.0".Equals(msgInfo.KVCDienstkennung) ||
                                "eNachricht;Eingangsbestaetigung;V2.0".Equals(msgInfo.KVCDienstkennung) ||
                                "LDT-Auftrag;Eingangsbestaetigung;V1.0".Equals(msgInfo.KVCDienstkennung) ||
                                "LDT-Befund;Eingangsbestaetigung;V1.0".Equals(msgInfo.KVCDienstkennung))
                            {
                                // The full message is used only if it is an MDNMessage; a message
                                // of any other type is skipped and stays counted.
                                var mdnMsg = kvcMsgService.GetMessageAsync(msgInfo.MessageId, cancellationToken).GetAwaiter().GetResult() as com.telvenor.KVConnectClient.Messages.MDNMessage;
                                if (mdnMsg != null)
                                {
                                    // Archiving and deleting happen only when the outbox archive's
                                    // HandleMDN returns true. An acknowledgement it does not
                                    // accept stays on the server and is seen again by the next
                                    // check.
                                    if (outboxArchiv.HandleMDN(mdnMsg))
                                    {
                                        inboxArchiv.SendMessageAsync(mdnMsg, cancellationToken).GetAwaiter().GetResult();
                                        // Deletion follows the inbox archiving. If archiving
                                        // throws, the message is not deleted and the rest of this
                                        // check ends in the catch below.
                                        kvcMsgService.DeleteMessageAsync(mdnMsg.MessageId, cancellationToken).GetAwaiter().GetResult();
                                        currMessageIds.Remove(msgInfo.MessageId);
                                    }
                                }
                            }
                        }
                    }
                }

                // Example: five listed messages, two of them accepted acknowledgements, give a
                // notice of 3 messages. A count of 0 shows nothing.
                if (currMessageIds.Count > 0)
                {
                    // Shown from another thread, so a Stop waiting on the UI thread cannot block it.
                    var text = String.Format("{0} Nachrichten im {1}-Posteingang.", currMessageIds.Count, UserConfig.Username);
                    // The check does not wait for the notice to be shown.
                    System.Threading.Tasks.Task.Run(() => Plugin.ShowMessage(text, PluginMessageType.Information));
                }
            }
            catch (Exception ex)
            {
                Log.Error("Fehler bei der Überprüfung auf neue Nachrichten.", ex);
            }
            finally
            {
                this.checkIdle.Set();
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Debug.WriteLine("Check Message " + UserConfig.Username + " - RunWorkerCompleted");
            // Cancelled is true only when the body set e.Cancel, that is, when a cancellation was
            // already pending as the body began.
            if (e.Cancelled)
            {
                if (checkTimer.Enabled)
                {
                    checkTimer.Stop();
                }
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Debug.WriteLine("Check Message " + UserConfig.Username + " - ProgressChanged: " + e.ToString());
        }

        #endregion Worker
    }

}
