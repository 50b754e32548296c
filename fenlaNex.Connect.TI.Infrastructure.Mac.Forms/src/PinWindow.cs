/*
 * Native window class registered as PinWindow so an interface file can create it; it adds nothing
 * beyond NSWindow's construction and nib loading.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register ("PinWindow")]
	public class PinWindow : NSWindow
	{
		public PinWindow (IntPtr handle) : base (handle)
		{
		}

		[Export("initWithCoder:")]
		public PinWindow(NSCoder coder) : base(coder) { }

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

		}
	}
}
