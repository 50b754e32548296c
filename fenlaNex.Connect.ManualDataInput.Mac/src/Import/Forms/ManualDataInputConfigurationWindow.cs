/*
 * Binds the window that the Objective-C runtime loads to this managed type through its registered
 * class name; each member only passes the native handle, coder or nib-awake call on to NSWindow.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms
{
    using System;
    using AppKit;
    using Foundation;

    [Register("ManualDataInputConfigurationWindow")]
    public class ManualDataInputConfigurationWindow : NSWindow
    {
        public ManualDataInputConfigurationWindow(IntPtr handle) : base(handle)
        {
        }


        // Called when created from unmanaged code
        [Export("initWithCoder:")]
        public ManualDataInputConfigurationWindow(NSCoder coder) : base(coder)
        {
        }


        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
