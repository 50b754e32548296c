/*
 * A window class registered by name for the two-factor interface file. It adds nothing to the base
 * NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("TwoFactorWindow")]
    public class TwoFactorWindow : NSWindow
    {
		public TwoFactorWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public TwoFactorWindow(NSCoder coder) : base(coder)
		{
		}
		public override void AwakeFromNib()
		{
		    base.AwakeFromNib();
		}
    }
}
