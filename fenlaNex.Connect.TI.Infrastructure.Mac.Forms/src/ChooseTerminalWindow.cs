/*
 * Native window class registered under the name ChooseTerminalWindow so the interface file can
 * create it; it only passes construction and nib loading through to NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register ("ChooseTerminalWindow")]
	public class ChooseTerminalWindow : NSWindow
	{
		public ChooseTerminalWindow (IntPtr handle) : base (handle)
		{
		}

		[Export("initWithCoder:")]
		public ChooseTerminalWindow(NSCoder coder) : base(coder) { }

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

		}
	}
}
