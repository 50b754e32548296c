/*
 * A window class registered by name for the wait interface file. It adds no behaviour of its own.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
    [Register("WaitForm")]
    public class WaitForm : NSWindow
    {
		public WaitForm(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public WaitForm(NSCoder coder) : base(coder)
		{
		}

		public override void AwakeFromNib()
		{
		    base.AwakeFromNib();
		}
    }
}
