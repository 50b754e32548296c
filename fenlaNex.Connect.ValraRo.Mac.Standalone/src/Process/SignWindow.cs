/*
 * Registers a plain NSWindow subclass under the Objective-C name SignWindow so that nib files can
 * create it. It adds no behaviour of its own.
 */
using System;

using Foundation;
using AppKit;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	[Register ("SignWindow")]
	public class SignWindow : NSWindow
	{
		public SignWindow (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public SignWindow (NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
