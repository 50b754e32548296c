/*
 * Defines a Cocoa window that can be built from an existing native handle or from an archived nib,
 * plus an empty class registered under an Objective-C name.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	public class SignAndSendWindow : NSWindow
	{
		public SignAndSendWindow(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Exporting this selector lets the Objective-C runtime call this constructor when
		/// unarchiving the window from a nib.
		/// </summary>
		[Export("initWithCoder:")]
		public SignAndSendWindow(NSCoder coder) : base(coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}
	}

	[Register("SignAndSendTiWindow")]
	public class SignAndSendTiWindow
	{
		public SignAndSendTiWindow()
		{
		}
	}
}
