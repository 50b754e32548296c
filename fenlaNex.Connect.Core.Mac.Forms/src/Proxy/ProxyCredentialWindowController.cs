/*
 * Controller for the proxy login dialog with user name, password and a save-password checkbox. The
 * owner handles OnLoadDone to set title and message through InitializeComponents, and OnClose to
 * read the result. HasEnteredUserCredentials reads the fields at the moment it is called, so
 * calling it from OnClose gets the final input.
 */
using System;
using System.Diagnostics.Contracts;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms.Proxy
{
    public partial class ProxyCredentialWindowController : NSWindowController
    {
        /// <summary>
        /// Set only by the OK button, before the window closes, so OnClose handlers already see it.
        /// </summary>
        private bool okClicked = false;

        public string Username { get; private set; }
        public string Password { get; private set; }
        public bool SavePassword { get; private set; }

        #region Constructors

        // Called when created from unmanaged code
        public ProxyCredentialWindowController(IntPtr handle)
			: base(handle)
        {
        }
        [Export("initWithCoder:")]
        public ProxyCredentialWindowController(NSCoder coder)
			: base(coder)
        {
        }
        public ProxyCredentialWindowController()
            : base("ProxyCredentialWindow")
        {
        }

        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Window.WindowShouldClose = sender =>
            {
                return true;
            };
            Window.WillClose += (sender, e) =>
            {
                if (OnClose != null)
                    OnClose(sender, e);
            };
        }

        public override void WindowDidLoad()
        {
            if (OnLoadDone != null)
                OnLoadDone(this, EventArgs.Empty);

            base.WindowDidLoad();
        }

        #endregion

        #region public methods
        /// <summary>
        /// Copies the three fields into the properties even after a cancel, and returns true only
        /// when OK was clicked and both name and password are non-empty; OK with an empty password
        /// returns false.
        /// </summary>
        public bool HasEnteredUserCredentials()
        {
            Username = tb_username.StringValue;
            Password = tb_password.StringValue;
            SavePassword = cb_savePassword.State == NSCellStateValue.On;

            return okClicked && !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password);
        }

        /// <summary>
        /// Needs the loaded window and outlets, so it fits in an OnLoadDone handler, which fires
        /// before base.WindowDidLoad.
        /// </summary>
        public void InitializeComponents(string title, string message)
        {
            Window.Title = title;
            lbl_message.StringValue = message;
        }
        #endregion public methods

        #region event handler
        partial void btn_cancelClicked(NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btn_okClicked(NSObject sender)
        {
            okClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion event handler
    }
}
