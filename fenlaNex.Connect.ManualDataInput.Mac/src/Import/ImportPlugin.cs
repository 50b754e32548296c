/*
 * Opens the patient data window and the reader configuration dialog, and carries settings between
 * the plugin and those windows. A flag guards each window so that only one instance opens at a
 * time; the window's OnClose handler clears the flag. Each window's OnLoadDone handler wires
 * window events to base-class operations or pushes stored settings in. Start launches a background
 * task that subscribes to an IPC channel and, when the trigger message arrives, asks the main
 * thread to show the order window. Shutdown cancels that task before the base shuts down.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac.Import
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using AppKit;
    using fenlaNex.Core.Api.V2.Request.Order.Prepare;
    using Core.Import;
    using Forms;
    using Foundation;
    using NetMQ;
    using NetMQ.Sockets;

    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : BL.Import.ImportPlugin
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ImportPlugin));
        /// <summary>
        /// Created together in StartExternalTrigger and cleared together in StopExternalTrigger;
        /// both must be null before a start.
        /// </summary>
        private CancellationTokenSource? externalTriggerCancellationSource = null;
        private Task? externalTrigger = null;
        /// <summary>
        /// Set while the configuration dialog is open, so ShowConfigureDialog refuses to open a
        /// second one.
        /// </summary>
        private bool inConfiguration;
        /// <summary>
        /// True from opening the order window until its OnClose runs; the trigger handler reads it
        /// on the main thread before opening a window.
        /// </summary>
        private bool orderWindowShowing;
        private PatientDataCollectionWindowController? orderCreateWindow;


        protected override void ShowCreateOrderWindow()
        {
            // Does nothing while the window is already open.
            if (!orderWindowShowing)
            {
                orderWindowShowing = true;

                orderCreateWindow = new PatientDataCollectionWindowController();
                {
                    orderCreateWindow.OnClose += (sender, e) =>
                    {
                        // The flag is reset here, so a later call or trigger can open a new window
                        // after this one is disposed.
                        orderWindowShowing = false;
                        NSApplication.SharedApplication.StopModal();
                        orderCreateWindow?.Dispose();
                    };

                    orderCreateWindow.OnLoadDone += (sender, _) =>
                    {
                        // Card reading results are routed to the base only when a reader is
                        // configured; the other events map to order preparation, template reset
                        // and template storage. KeepAccountType is true when a recent account type
                        // other than UNDEF is known.
                        if (IsCardConfigured())
                        {
                            orderCreateWindow.CardReadingAquired += (_, orderPrepare)
                                => FillOrderPrepareFromCardReader(orderPrepare, orderCreateWindow.KeepAccountType);
                        }
                        orderCreateWindow.DoOrderPrepare += (_, data) => DoOrderPrepare(new[] { data });
                        orderCreateWindow.OrderPrepareResetted += (_, data) => FillOrderPrepareWithTemplateData(this, data);
                        orderCreateWindow.StoreOrderPrepareTemplateData += (_, data) =>
                            StoreOrderPrepareTemplate(this, data, orderCreateWindow.KeepAccountType);
                        orderCreateWindow.KeepAccountType = GetRecentAccountType(this) != AccountTypeT.UNDEF;
                        orderCreateWindow.PluginInvoker = _pluginInvoker;
                        orderCreateWindow.DoCollectBillingInformation = DoCollectBillingInformation;
                        orderCreateWindow.DoCollectMailAndPhoneForScreening = DoCollectMailAndPhoneForScreening;
                    };

                    orderCreateWindow.ShowWindow(orderCreateWindow.Window);
                    orderCreateWindow.Window.MakeKeyAndOrderFront(orderCreateWindow.Window);
                }
            }
        }


        /// <summary>
        /// Returns true when the dialog was opened and false when one is already open. The call
        /// returns at once, and the settings are applied later, when the dialog closes.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            if (!inConfiguration)
            {
                inConfiguration = true;

                var window = new ManualDataInputConfigurationWindowController();
                {
                    window.OnClose += (sender, e) =>
                    {
                        // Settings are copied back only when OK was pressed; cancelling or closing
                        // the window keeps the current values, and the flag is cleared either way.
                        if (window.OkClicked)
                        {
                            CtApiIccPort = window.CtApiIccPort;
                            CtApiPortNumber = window.CtApiPortNumber;
                            CtApiCardTerminalNumber = window.CtApiCardTerminalNumber;
                            CardReaderIdentifier = window.CardReaderIdentifier;
                            CardReaderType = window.CardReaderType;
                            DoCollectBillingInformation = window.DoCollectBillingInformation;
                            DoCollectMailAndPhoneForScreening = window.DoCollectMailAndPhoneForScreening;
                        }
                        inConfiguration = false;
                        window.Dispose();
                    };

                    window.OnLoadDone += (sender, _) =>
                    {
                        // CardReaderType is set before CardReaderIdentifier because the identifier
                        // setter can change the selection again, for example to the placeholder
                        // when the identifier is empty.
                        window.CardReaderType = CardReaderType;
                        window.CardReaderIdentifier = CardReaderIdentifier;
                        window.CtApiCardTerminalNumber = CtApiCardTerminalNumber;
                        window.CtApiPortNumber = CtApiPortNumber;
                        window.CtApiIccPort = CtApiIccPort;
                        window.DoCollectBillingInformation = DoCollectBillingInformation;
                        window.DoCollectMailAndPhoneForScreening = DoCollectMailAndPhoneForScreening;
                    };

                    // Reading window.Window loads the window, so WindowDidLoad raises OnLoadDone
                    // and the settings are pushed in before the window appears; the handlers must
                    // therefore be attached before this line.
                    window.ShowWindow(window.Window);
                    window.Window.MakeKeyAndOrderFront(window.Window);
                }

                return true;
            }
            return false;
        }


        protected override void CloseCreateOrderWindow()
        {
            if (orderWindowShowing)
            {
                orderCreateWindow?.Close();
            }
        }


        public override void Start(Core.IPluginInvoker invoker)
        {
            // The trigger task starts only after base.Start; Shutdown reverses this order and
            // stops the trigger before base.Shutdown.
            base.Start(invoker);

            StartExternalTrigger();
        }


        public override void Shutdown()
        {
            StopExternalTrigger();

            base.Shutdown();
        }


        #region external trigger

        private const string LocalTriggerEventName = "fenlanex_iconnect_manualdatainput";
        /// <summary>
        /// Upper bound on how long StopExternalTrigger waits for the task: 10000 ms, which is 10
        /// seconds.
        /// </summary>
        private const int LocalTriggerShutdownTimeoutInMilliseconds = 10000;


        protected void StartExternalTrigger()
        {
            Log.Info("Externer Trigger Manuelle Erfassung wird initialisiert.");

            // A start needs the state of a fresh instance or the state that StopExternalTrigger
            // leaves behind.
            System.Diagnostics.Debug.Assert(externalTriggerCancellationSource is null);
            System.Diagnostics.Debug.Assert(externalTrigger is null);

            externalTriggerCancellationSource = new CancellationTokenSource();
            // The task is created cold and started separately; it reads the token of the source
            // created just above.
            externalTrigger = new Task(() => RunExternalTriggerHandler(externalTriggerCancellationSource.Token));

            Log.Info("Externer Trigger Manuelle Erfassung wird gestartet.");
            externalTrigger.Start();
        }


        protected void StopExternalTrigger()
        {
            Log.Info("Externer Trigger Manuelle Erfassung wird gestoppt.");

            externalTriggerCancellationSource?.Cancel();
            // Waits at most 10 seconds; the fields are cleared even if the task has not finished
            // by then, so a new start can proceed.
            externalTrigger?.Wait(TimeSpan.FromMilliseconds(LocalTriggerShutdownTimeoutInMilliseconds));
            externalTrigger = null;
            externalTriggerCancellationSource = null;

            Log.Info("Externer Trigger Manuelle Erfassung wurde gestoppt.");
        }


        /// <summary>
        /// Runs until cancellation. The poller handles messages on its own thread, while this task
        /// only sleeps in 50 ms steps, so a cancel is noticed within about that time. It then stops
        /// the poller and disposes the socket. Any exception is logged and ends the task.
        /// </summary>
        private void RunExternalTriggerHandler(CancellationToken cancellationToken)
        {
            try
            {
                using var subscriberSocket = new SubscriberSocket();

                subscriberSocket.ReceiveReady += OnReceiveReady;

                // The address is derived per client: the invoker appends its client hash, then
                // hyphens and underscores are removed, so "ab-c_d" becomes "abcd". The publisher
                // must use the same address.
                var connectString = _pluginInvoker.AppendClientHash("ipc://myIpcConnectionFor");
                connectString = connectString.Replace("-", "").Replace("_", "");

                subscriberSocket.Connect(connectString);
                Log.Debug("IPC Connection Manuelle Erfassung gestartet: " + connectString);

                // NetMQ subscriptions match by prefix, so longer topics that start with this name
                // also arrive; OnReceiveReady filters them out.
                subscriberSocket.Subscribe(LocalTriggerEventName);
                Log.Debug("Subscribe für Manuelle Erfassung: " + LocalTriggerEventName);

                var poller = new NetMQPoller();
                poller.Add(subscriberSocket);
                poller.RunAsync();

                while (!cancellationToken.IsCancellationRequested)
                {
                    Thread.Sleep(50);
                }

                poller.Stop();
            }
            catch (Exception e)
            {
                Log.Error("Fehler beim Behandeln des externen Triggers.", e);
            }
        }


        /// <summary>
        /// Called on the poller thread. The first frame is the topic and must equal the event name
        /// exactly. The window is opened through the main thread because AppKit UI work must run
        /// there, and the open flag is checked on that thread.
        /// </summary>
        private void OnReceiveReady(object? sender, NetMQSocketEventArgs e)
        {
            var messageParts = e.Socket.ReceiveMultipartStrings();
            var eventName = messageParts.FirstOrDefault();
            if (eventName?.Equals(LocalTriggerEventName) == true)
            {
                Log.Debug("Trigger empfangen: für " + LocalTriggerEventName);

                _pluginInvoker.InvokeOnMainThread(() =>
                {
                    if (!orderWindowShowing)
                    {
                        ShowCreateOrderWindow();
                    }
                });
            }
        }

        #endregion
    }
}
