/*
 * Native window class registered as SearchKimAddressWindow for the address search interface; it
 * only passes construction and nib loading through to NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register ("SearchKimAddressWindow")]
	public class SearchKimAddressWindow : NSWindow
	{
		public SearchKimAddressWindow (IntPtr handle) : base (handle)
		{
		}

		[Export("initWithCoder:")]
		public SearchKimAddressWindow(NSCoder coder) : base(coder) { }

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

		}

	}
}
