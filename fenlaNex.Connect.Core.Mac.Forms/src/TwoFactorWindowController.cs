/*
 * Runs the two-factor dialog loaded from the TwoFactorWindow interface. Callers subscribe to
 * OnClose and then read OkClicked, TwoFactorCode and MarkDeviceAsTrusted. OK closes the dialog
 * only when a code has been entered; otherwise an error alert appears and the window stays open.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("TwoFactorWindowController")]
    public partial class TwoFactorWindowController : NSWindowController
    {
        /// <summary>
        /// Stays false when the window closes through Cancel or its close button. Nothing resets
        /// it, so a reused controller keeps true.
        /// </summary>
        public bool OkClicked { get; private set; }

        public string TwoFactorCode
        {
            get => txt_twoFactorCode.StringValue;
            set => txt_twoFactorCode.StringValue = value;
        }

        public bool MarkDeviceAsTrusted
        {
            get => chb_deviceIsTrusted.State == NSCellStateValue.On;
            set => chb_deviceIsTrusted.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
        }

        public event EventHandler OnClose; 

        #region Constructors

        public TwoFactorWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public TwoFactorWindowController(NSCoder coder) : base(coder)
        {
        }

        public TwoFactorWindowController() : base("TwoFactorWindow")
        {
        }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is never vetoed. WillClose is the single point where OnClose fires,
            // whichever way the window closed.
            Window.WindowShouldClose = (NSObject sender) => { return true; };
            Window.WillClose += (sender, e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        public override void WindowDidLoad()
        {
            base.WindowDidLoad();

        }

        #region Custom Actions

        partial void btn_cancelClicked(NSObject sender)
        {
            // Closes the application's current key window, not Window, so this dialog must be key
            // when the button is pressed.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btn_okClicked(NSObject sender)
        {
            // Only an empty code is rejected; a whitespace-only code is accepted.
            if (string.IsNullOrEmpty(TwoFactorCode))
            {
                MessageDialogHandler.ShowErrorDialog("Der Code für den zweiten Faktor darf nicht leer sein.");
            }
            else
            {
                // Set before the close, so the OnClose handlers already see true.
                OkClicked = true;
                NSApplication.SharedApplication.KeyWindow.Close();
            }
        }

        #endregion
    }
}
