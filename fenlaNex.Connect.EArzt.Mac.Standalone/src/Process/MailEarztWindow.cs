/*
 * Native window class registered under the name the message detail interface file uses; it adds
 * nothing to NSWindow.
 */
using System;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("MailEarztWindow")]
	public class MailEarztWindow : NSWindow
	{
		public MailEarztWindow(IntPtr handle) : base(handle)
		{
		}
		
		[Export("initWithCoder:")]
		public MailEarztWindow(NSCoder coder) : base(coder)
		{
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
