namespace fenlaNex.Connect.Command.Mac.Import
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using fenlaNex.Connect.Core;
    using fenlaNex.Connect.Core.Import;
    using fenlaNex.Connect.Command.BL.Import;

    using log4net;

    using NetMQ;
    using NetMQ.Sockets;

    /// <summary>This class implements a plugin that acts as import plugin,
    /// but does not import orders per se, instead it waits for
    /// other processes to announce new data via IPC.
    /// The received command line arguments are turned into an order.</summary>
    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : BL.Import.ImportPlugin
    {
        private bool inConfiguration = false;

        /// <summary>Flag indicating whether the order window is opened or not.</summary>
        private bool orderWindowShowing;

        /// <summary>Logger from log4net.</summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(ImportPlugin));

        /// <summary>Used CancellationSource to stop external trigger endless thread.</summary>
        private CancellationTokenSource externalTriggerCancellationSource = null;

        /// <summary>Endless thread to receive a local trigger event from an other process.</summary>
        private Task externalTrigger = null;

        /// <summary>Name of the local event that is used to trigger
        /// the creating of an order prepare instance.</summary>
        private const string LocalTriggerEventName = "fenlanex_iconnect_command";

        /// <summary>Argument of the command line interface to define the beginning of the data arguments.</summary>
        private const string DataCommandLineArgumentStart = "/data";

        /// <summary>Time for waiting (in ms) until external trigger is shut down after finish stop signal.</summary>
        private const int LocalTriggerShutdownTimeoutInMilliseconds = 10000;

        /// <summary>Start the plugin.</summary>
        /// <param name="invoker">The PluginInvoker to use plugins callbacks.</param>
        public override void Start(IPluginInvoker invoker)
        {
            // The base start runs first because the trigger uses the plugin invoker for the
            // connection address.
            base.Start(invoker);

            // Start waiting for a trigger event of an other thread/ process.
            this.StartExternalTrigger();
        }

        /// <summary>Shut the plugin down.</summary>
        public override void Shutdown()
        {
            // The trigger is stopped before the base shuts down, so no order is raised into a
            // shut-down plugin.
            this.StopExternalTrigger();
            base.Shutdown();
        }

        /// <summary>Start an endless thread to receive a local trigger event from an other process.</summary>
        protected void StartExternalTrigger()
        {
            Log.Info(@"Externer Trigger Auftragserstellung per Kommandozeile wird initialisiert.");
            // Starting twice without stopping would leave a second subscriber; the asserts catch
            // this in debug builds.
            Debug.Assert(this.externalTriggerCancellationSource == null);
            Debug.Assert(this.externalTrigger == null);

            this.externalTriggerCancellationSource = new CancellationTokenSource();
            this.externalTrigger = new Task(() => this.RunExternalTriggerHandler(this.externalTriggerCancellationSource.Token));

            Log.Info(@"Externer Trigger Auftragserstellung per Kommandozeile wird gestartet.");
            this.externalTrigger.Start();
        }

        /// <summary>Stop an endless thread to receive a local trigger event from an other process.</summary>
        protected void StopExternalTrigger()
        {
            Log.Info(@"Externer Trigger Auftragserstellung per Kommandozeile wird gestoppt.");
            // Null-conditional calls let Shutdown run even when the trigger was never started.
            this.externalTriggerCancellationSource?.Cancel();
            // The wait is capped at the shutdown timeout; after that the fields are cleared even
            // if the task is still running.
            this.externalTrigger?.Wait(System.TimeSpan.FromMilliseconds(LocalTriggerShutdownTimeoutInMilliseconds));
            this.externalTrigger = null;
            this.externalTriggerCancellationSource = null;
            Log.Info(@"Externer Trigger Auftragserstellung per Kommandozeile wurde gestoppt.");
        }

        /// <summary>Run handler method of PublishSubscribe thread for receiving events from local process.</summary>
        /// <param name="cancellationToken">Cancellation Token for stopping thread.</param>
        private void RunExternalTriggerHandler(CancellationToken cancellationToken)
        {
            try
            {
                using (var localTriggerSubscriber = new SubscriberSocket())
                {
                    localTriggerSubscriber.ReceiveReady += this.OnReceiveReady;

                    string myIpcConnection = base.PluginInvoker.AppendClientHash(@"ipc://myIpcConnectionFor");
                    // Hyphens and underscores are stripped from the hashed address, so the sending
                    // process must build its address the same way or the connection never matches.
                    myIpcConnection = myIpcConnection.Replace(@"-", string.Empty).Replace(@"_", string.Empty);
                    localTriggerSubscriber.Connect(myIpcConnection);
                    Log.Debug($@"IPC Connection Auftragserstellung per Kommandozeile gestartet: {myIpcConnection}");
                    // Subscribing to the topic makes the socket drop every message whose first
                    // frame does not start with this name.
                    localTriggerSubscriber.Subscribe(LocalTriggerEventName);
                    Log.Debug(@"Subscribe für Auftragserstellung per Kommandozeile: fenlanex_iconnect_command");

                    NetMQPoller poller = new NetMQPoller();
                    poller.Add(localTriggerSubscriber);
                    poller.RunAsync();

                    // The poller runs on its own thread, so this loop only keeps the socket alive
                    // until cancellation; the 50 ms sleep bounds how long a stop request waits to
                    // be noticed.
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        Thread.Sleep(50);
                    }

                    // The poller is stopped before the socket is disposed at the end of the using
                    // block, so no receive callback runs against a disposed socket.
                    poller.Stop();
                }
            }
            catch (System.Exception exc)
            {
                // Any failure ends the trigger thread after logging; no new orders arrive until
                // the plugin is started again.
                Log.Error(@"Fehler beim Behandeln des externen Triggers.", exc);
            }
        }

        /// <summary>Receive trigger event from other thread; process new OrderPrepare data.</summary>
        /// <param name="sender">Sender information of event.</param>
        /// <param name="e">Posted event information of event.</param>
        private void OnReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            // The expected frame count is 4; each frame is read as a string.
            List<string> messages = e.Socket.ReceiveMultipartStrings(4);
            string messageKey = messages.FirstOrDefault();
            // The subscription filter already limits frames to this prefix; the check guards
            // against an empty or foreign first frame, which is then ignored without raising an
            // event.
            if (messageKey?.Equals(LocalTriggerEventName) == true)
            {
                Log.Debug(@"Trigger empfangen: für fenlanex_iconnect_command");

                // Only frames containing the data marker are kept, so the topic frame and any
                // other arguments never reach the order builder; with none found an empty array is
                // passed on.
                var commandLineArgumentsData = messages.Where(mf => mf.Contains(DataCommandLineArgumentStart)).ToArray();

                OrderPrepareIbsExtended result = ImportPlugin.CreateOrderPrepareFromCommandLineArguments(commandLineArgumentsData);
                this.RaiseImportDataReadyEvent(result);
            }
        }
    }
}
