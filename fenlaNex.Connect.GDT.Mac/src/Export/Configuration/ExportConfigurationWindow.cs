/*
 * Managed wrapper for the export configuration NSWindow, registered under its Objective-C name so
 * that a nib can create it through the handle or coder constructors.
 */
using System;

using Foundation;
using AppKit;

namespace fenlaNex.Connect.GDT.Mac.Export.Configuration
{
    [Register ("ExportConfigurationWindow")]
    public class ExportConfigurationWindow : NSWindow
    {
        public ExportConfigurationWindow (IntPtr handle) : base (handle)
        {
        }

        [Export ("initWithCoder:")]
        public ExportConfigurationWindow (NSCoder coder) : base (coder)
        {
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
        }
    }
}
