using System;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	/// <summary>
	/// Registered under this name so a XIB can create this window class.
	/// </summary>
	[Register("SignPinWindow")]
    public class SignPinWindow : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public SignPinWindow(IntPtr handle) : base(handle)
        {
        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public SignPinWindow(NSCoder coder) : base(coder)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #endregion
    }
}
