/*
 * Runs the login dialog loaded from the UsernamePasswordWindow interface. OnLoadDone lets callers
 * prefill the fields once the outlets exist. OK closes the window only when both values are
 * present, and sets OkClicked first. The closing of the window then reaches callers through
 * OnClose, where Username and Password can be read.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("UsernamePasswordWindowController")]
    public partial class UsernamePasswordWindowController : NSWindowController
    {
        /// <summary>
        /// Stays false when the window closes through Cancel or its close button, and is never
        /// reset.
        /// </summary>
        public bool OkClicked { get; private set; }

        /// <summary>
        /// Holt bzw setzt den Benutzernamen.
        /// </summary>
        public string Username
        {
            get => tb_username.StringValue;
            set => tb_username.StringValue = value;
        }

        /// <summary>
        /// Holt bzw setzt das Passwort.
        /// </summary>
        public string Password
        {
            get => tb_password.StringValue;
            set => tb_password.StringValue = value;
        }

        /// <summary>
        /// Raised from WindowDidLoad, the earliest point at which tb_username and tb_password are
        /// connected.
        /// </summary>
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        #region Constructors

        public UsernamePasswordWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public UsernamePasswordWindowController(NSCoder coder) : base(coder)
        {
        }

        public UsernamePasswordWindowController() : base("UsernamePasswordWindow")
        {
        }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Closing is always allowed, so every way of closing reaches WillClose and therefore
            // OnClose.
            Window.WindowShouldClose = (NSObject sender) => { return true; };
            Window.WillClose += (sender, e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        public override void WindowDidLoad()
        {
            // Fired before base.WindowDidLoad, so values set by handlers are already in the
            // fields.
            OnLoadDone?.Invoke(this, EventArgs.Empty);

            base.WindowDidLoad();

        }

        #region Custom Actions

        partial void btn_cancelClicked(NSObject sender)
        {
            // Closes the current key window, not Window, so this dialog has to be key.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btn_okClicked(NSObject sender)
        {
            // A username made only of whitespace is rejected, while the password only has to be
            // non-empty, so a password of spaces passes.
            if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrEmpty(Password))
            {
                MessageDialogHandler.ShowErrorDialog("Benutzername bzw. Passwort dürfen nicht leer sein.");
            }
            else
            {
                // Set before the close, so OnClose handlers can check it.
                OkClicked = true;
                NSApplication.SharedApplication.KeyWindow.Close();
            }
        }

        #endregion
    }
}
