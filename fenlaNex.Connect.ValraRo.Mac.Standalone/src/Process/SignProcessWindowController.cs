/*
 * Runs the signing worker while showing its progress, a status line and a log, and lets the user
 * cancel it. The owner assigns SignProcessWorker and can subscribe in OnLoadDone; WindowDidLoad
 * then starts the worker. WFSignProcessWorker writes progress through the Pb_ProgressValue,
 * Txt_InfoLog and Lbl_Status properties. When the worker finishes it sets OkResult to whether the
 * run was not cancelled and closes the window, which raises OnClose.
 */
using System;
using AppKit;
using Foundation;
using Telvenor.SmartCardManager;
using fenlaNex.Connect.ValraRo.BL.Process;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    [Register("SignProcessWindowController")]
    public partial class SignProcessWindowController : NSWindowController
    {

        /// <summary>
        /// Gets or sets a bool value indicating whether signature process finished without errors.
        /// </summary>
        public bool OkResult { get; set; }

        #region Events

        public event EventHandler OnLoadDone;

        public event EventHandler OnClose;

        #endregion

        #region Init

        public SignProcessWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public SignProcessWindowController(NSCoder coder) : base(coder)
        {
        }

        public SignProcessWindowController() : base("SignProcessWindow")
        {
        }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is always allowed, even while the worker is still running.
            Window.WindowShouldClose = sender => true;

            this.Window.WillClose += (sender, e) =>
            {
                if (OnClose != null)
                {
                    OnClose(sender, e);
                }
            };
        }

        public override void WindowDidLoad()
        {
            InitializeComponents();

            if (OnLoadDone != null)
            {
                OnLoadDone(this, EventArgs.Empty);
            }

            // Started after OnLoadDone, so handlers can still assign or prepare the worker; the
            // IsBusy check avoids starting a worker that is already running.
            if (SignProcessWorker != null && !SignProcessWorker.IsBusy)
            {
                SignProcessWorker.RunWorkerAsync();
            }

            base.WindowDidLoad();
        }

        /// <summary>
        /// The SignProcessWorker needed for signature process.
        /// </summary>
        public SignProcessWorker SignProcessWorker { get; set; }
         

        /// <summary>
        /// The progress of signature process.
        /// </summary>
        public int Pb_ProgressValue
        {
            get
            {
                // The cast truncates, so 42.7 reads back as 42.
                return (int)pb_progress.DoubleValue;
            }
            set 
            {
                pb_progress.DoubleValue = value;
            }
        }

        /// <summary>
        /// Ouput messages of signature process.
        /// </summary>
        public string Txt_InfoLog
        {
            get
            {
                return txt_infoLog.Value;
            }
            set 
            {
                txt_infoLog.Value = value;
            }
        }

        /// <summary>
        /// Label showing the actual state of the progress (eg. 2 of 10 files signature.
        /// </summary>
        public string Lbl_Status
        {
            get
            {
                return lbl_status.StringValue;
            }
            set
            {
                lbl_status.StringValue = value;
            }
        }

        #region private methods

        private void InitializeComponents()
        {
            // Re-enabled on every load, because a cancel disables it.
            btn_cancel.Enabled = true;
        }
        
        #endregion

        partial void btn_cancelClicked(NSObject sender)
        {
            if (SignProcessWorker != null)
            {
                // Asks for cancellation once only and disables the button; the worker stops on its
                // own, and its completion handler records the cancel in OkResult.
                if (SignProcessWorker.IsBusy && !SignProcessWorker.CancellationPending)
                {
                    SignProcessWorker.CancelAsync();
                    btn_cancel.Enabled = false;
                }
            }
        }
    }
}
