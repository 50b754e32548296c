/*
 * Managed wrapper for the standalone modules window that is loaded from a nib under the registered
 * name. It holds one checkbox outlet and a close action. ReleaseDesignerOutlets disposes that
 * outlet.
 */
using System;

using AppKit;

using Foundation;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac
{
    [Register("StandaloneModulesForm")]
    public class StandaloneModulesForm : NSWindow
    {
        #region Konstruktor / Destruktor

        public StandaloneModulesForm(IntPtr handle) : base(handle)
        {
        }

        #endregion Konstruktor / Destruktor

        #region Outlets

        [Outlet]
        private NSButton cb_dfueDatenboxen { get; set; }

        #endregion Outlets

        #region Action

        [Action("btn_closeClicked:")]
        private void btn_closeClicked(NSObject sender)
        {
            // This closes whatever window is currently key, which is normally this one when its
            // close button was clicked.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        #endregion Action

        #region ReleaseDesignerOutlets

        private void ReleaseDesignerOutlets()
        {
            // Disposing and nulling the outlet releases the native button, and a repeated call
            // does nothing because of the null check.
            if (this.cb_dfueDatenboxen != null)
            {
                this.cb_dfueDatenboxen.Dispose();
                this.cb_dfueDatenboxen = null;
            }
        }

        #endregion ReleaseDesignerOutlets
    }
}
