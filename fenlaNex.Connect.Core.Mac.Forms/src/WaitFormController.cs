/*
 * Runs a wait dialog with a title, a description and a spinning indicator loaded from the WaitForm
 * interface. Handlers of OnLoadDone can set the texts before the indicator starts, and OnClose
 * reports the closing of the window.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("WaitFormController")]
    public partial class WaitFormController : NSWindowController
    {
        #region Contructors

        public WaitFormController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public WaitFormController(NSCoder coder) : base(coder)
        {
        }

        public WaitFormController() : base("WaitForm")
        {
        }

        #endregion

        #region Overrides

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is never vetoed, so WillClose fires for every close.
            Window.WindowShouldClose = (NSObject sender) => { return true; };
		    // Forwards to the OnClose handlers subscribed at the time the window closes.
		    Window.WillClose += (s, e) => OnClose?.Invoke(s, e);
        }

        public override void WindowDidLoad()
        {
			// Raised before the indicator starts, once the labels exist, so Txt_title and
			// Txt_description can be set here.
			OnLoadDone?.Invoke(this, EventArgs.Empty);

            base.WindowDidLoad();

            // Application finished loading, code to follow…
            progressIndicator.Indeterminate = true;
            // Indeterminate mode makes the indicator animate without any progress values.
            progressIndicator.StartAnimation(null);
        }

        #endregion

        #region Events

        public event EventHandler OnLoadDone;
		public event EventHandler OnClose;

		#endregion

		#region Public Properties

        public string Txt_description
		{
			get => lbl_loadingDescription.StringValue;
			// Null is stored as an empty string.
			set => lbl_loadingDescription.StringValue = value ?? string.Empty;
		}

		public string Txt_title
        {
			get => lbl_loadingTitle.StringValue;
			set => lbl_loadingTitle.StringValue = value ?? string.Empty;
        }

		#endregion
	}
}
