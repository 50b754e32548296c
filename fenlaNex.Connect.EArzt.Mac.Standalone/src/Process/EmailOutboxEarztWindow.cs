/*
 * Native window class registered under the name the outbox window's interface file uses; it adds
 * nothing to NSWindow.
 */
using System;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("EmailOutboxEarztWindow")]
	public class EmailOutboxEarztWindow : NSWindow
	{
		public EmailOutboxEarztWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public EmailOutboxEarztWindow(NSCoder coder) : base(coder)
		{
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
