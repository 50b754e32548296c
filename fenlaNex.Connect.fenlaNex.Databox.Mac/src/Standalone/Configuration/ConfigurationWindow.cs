/*
 * Managed wrapper for the configuration NSWindow. Its registered name lets the Objective-C runtime
 * create it when the window is loaded from a nib. The class adds no behaviour of its own beyond
 * the base window.
 */
using System;

using AppKit;

using Foundation;

namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration
{
    [Register(nameof(ConfigurationWindow))]
    public class ConfigurationWindow : NSWindow
    {
        #region Konstruktor / Destruktor

        public ConfigurationWindow(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Used when the window is unarchived from a nib or storyboard; the IntPtr constructor
        /// instead wraps a native window object that already exists.
        /// </summary>
        [Export("initWithCoder:")]
        public ConfigurationWindow(NSCoder coder) : base(coder)
        {
        }

        #endregion Konstruktor / Destruktor

        #region AwakeFromNib

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #endregion AwakeFromNib

        #region ReleaseDesignerOutlets

        private void ReleaseDesignerOutlets()
        {
        }

        #endregion ReleaseDesignerOutlets
    }
}
