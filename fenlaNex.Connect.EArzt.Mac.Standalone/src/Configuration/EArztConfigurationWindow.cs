/*
 * Defines the window class that AppKit creates from a XIB or from an existing native handle. The
 * Register attribute exposes it to the Objective-C runtime under that name. AwakeFromNib only
 * defers to the base class.
 */
using System;
using System.Linq;
using AppKit;
using Foundation;
using fenlaNex.Connect.EArzt.BL.Configuration;
using fenlaNex.Connect.EArzt.BL.Configuration.Configurations;
using fenlaNex.Connect.EArzt.Mac.Standalone.Process;
using fenlaNex.Connect.TI.Infrastructure.Operation;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Configuration
{
    [Register("EArztConfigurationWindow")]
    public class EArztConfigurationWindow : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public EArztConfigurationWindow(IntPtr handle) : base(handle)
        {
        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public EArztConfigurationWindow(NSCoder coder) : base(coder)
        {
        }

        #endregion

        /// <summary>
        /// Runs once the XIB has been loaded and its outlets are connected; it adds no behaviour of
        /// its own.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
