/*
 * Window registered with the Objective-C runtime under its own name so a nib can build it; it only
 * forwards to NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	[Register("ChooseDoctorWindow")]
	public class ChooseDoctorWindow : NSWindow
	{
		public ChooseDoctorWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public ChooseDoctorWindow(NSCoder coder) : base(coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
