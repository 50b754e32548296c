/*
 * A window class registered by name for the username/password interface file. It adds nothing to
 * the base NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("UsernamePasswordWindow")]
    public class UsernamePasswordWindow : NSWindow
    {
		public UsernamePasswordWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public UsernamePasswordWindow(NSCoder coder) : base(coder)
		{
		}
		public override void AwakeFromNib()
		{
		    base.AwakeFromNib();
		}
    }
}
