/*
 * Window class registered under an Objective-C name so a nib or storyboard can create it; it adds
 * nothing to its base window's behaviour.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Import.Diagnosis
{
	[Register("CustomizeDiagnosesWindow")]
	public class CustomizeDiagnosesWindow : NSWindow
	{
		public CustomizeDiagnosesWindow (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public CustomizeDiagnosesWindow (NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib ();
		}
	}
}
