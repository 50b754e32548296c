/*
 * A window class registered under its own name so interface files can create it. It only passes
 * through to the base constructors and AwakeFromNib.
 */
using System;
using System.CodeDom.Compiler;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms.Diagnosis
{
    [Register("CustomizeDiagnosesWindow")]
    public class CustomizeDiagnosesWindow : NSWindow
    {
		public CustomizeDiagnosesWindow(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public CustomizeDiagnosesWindow(NSCoder coder) : base(coder)
		{
		}
		public override void AwakeFromNib()
		{
		    base.AwakeFromNib();
		}
    }
}
