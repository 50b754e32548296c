using System;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	/// <summary>
	/// Registered under this name so the XIB can instantiate this class for the PIN window.
	/// </summary>
	[Register("EnterPinWindow")]
    public class EnterPinWindow : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public EnterPinWindow(IntPtr handle) : base(handle)
        {
        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public EnterPinWindow(NSCoder coder) : base(coder)
        {   
        }

        /// <summary>
        /// No extra setup beyond the base class; outlets are wired by the XIB.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #endregion
    }
}
