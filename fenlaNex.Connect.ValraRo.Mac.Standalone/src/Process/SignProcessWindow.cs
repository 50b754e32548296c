using System;
using System.Linq;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    [Register("SignProcessWindow")]
    public partial class SignProcessWindow : NSWindow
	{
		#region Constructors

        // Called when created from unmanaged code
        public SignProcessWindow(IntPtr handle) : base(handle)
		{
		}
        
        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
		public SignProcessWindow(NSCoder coder) : base(coder)
		{
		}

        #endregion

        /// <summary>
        /// Only the base behavior runs here; setup that needs outlets belongs in
        /// SignProcessWindowController, which owns the outlets of this window.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
