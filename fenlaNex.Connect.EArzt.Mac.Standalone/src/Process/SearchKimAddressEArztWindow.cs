/*
 * Native window class registered under the name the address search interface file uses; it adds
 * nothing to NSWindow.
 */
using System;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("SearchKimAddressEArztWindow")]
	public class SearchKimAddressEArztWindow : NSWindow
	{
		public SearchKimAddressEArztWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public SearchKimAddressEArztWindow(NSCoder coder) : base(coder)
		{
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}
}
