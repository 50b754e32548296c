/*
 * Window class registered with the Objective-C runtime so a nib can create it; it adds nothing to
 * the base window's behavior.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration
{
	[Register("ValraRoTiConfigurationWindow")]
	public class ValraRoTiConfigurationWindow : NSWindow
	{
		public ValraRoTiConfigurationWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public ValraRoTiConfigurationWindow(NSCoder coder) : base(coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
