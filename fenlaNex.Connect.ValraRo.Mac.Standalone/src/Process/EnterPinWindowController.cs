/*
 * Controller for the PIN entry window loaded from the "EnterPinWindow" nib. Callers subscribe to
 * OnClose, show the window, and read OkClicked and Txt_Pin once it closes. Both buttons close the
 * key window, and every way of closing ends in a single OnClose notification.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    [Register("EnterPinWindowController")]
    public class EnterPinWindowController : NSWindowController
    {
        private const string DefaultNoSelectionValue = @"(kein)";

        #region Constructors

        // Called when created from unmanaged code
        public EnterPinWindowController(IntPtr handle) : base(handle)
        {
        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public EnterPinWindowController(NSCoder coder) : base(coder)
        {
        }

        // Call to load from the XIB/NIB file
        public EnterPinWindowController() : base("EnterPinWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Returning true lets the title-bar close button close the window, just as the buttons
            // do.
            Window.WindowShouldClose = (sender) =>
            {
                return true;
            };
            // Forwarding WillClose means Cancel, OK and the close button all reach OnClose
            // subscribers, which is where callers read the result and end a modal session.
            Window.WillClose += (object sender, EventArgs e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        #endregion

        public override void WindowDidLoad()
        {
            base.WindowDidLoad();
        }

        /// <summary>
        /// Stays false unless OK was pressed, so any other way of closing reads as a cancel.
        /// </summary>
        public bool OkClicked { get; private set; } = false;

        public event EventHandler OnClose;

        public string Txt_Pin
        {
            get
            {
                return txt_pin.StringValue;
            }
            set
            {
                // Assigning null leaves the field empty.
                txt_pin.StringValue = value ?? string.Empty;
            }
        }

        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_ok { get; set; }

        [Outlet]
        private NSTextField txt_pin { get; set; }

        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            // Closes whichever window is key at that moment, which raises WillClose and so OnClose
            // with OkClicked still false.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        [Action("btn_okClicked:")]
        private void btn_okClicked(NSObject sender)
        {
            // Set before closing because OnClose fires during Close and its handlers read this
            // flag.
            OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        private void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed and then nulled, so a second call finds it null and skips
            // it.
            if (btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if (txt_pin != null)
            {
                txt_pin.Dispose();
                txt_pin = null;
            }

            if (btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }
        }
    }
}
