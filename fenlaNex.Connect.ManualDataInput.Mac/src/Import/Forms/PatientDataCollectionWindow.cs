/*
 * Binds the window that the Objective-C runtime loads to this managed type through its registered
 * class name; every member only forwards the handle, coder or nib-awake call to NSWindow.
 */
namespace fenlaNex.Connect.ManualDataInput.Mac.Import.Forms
{
    using System;
    using AppKit;
    using Foundation;

    [Register("PatientDataCollectionWindow")]
    public class PatientDataCollectionWindow : NSWindow
    {
        public PatientDataCollectionWindow(IntPtr handle) : base(handle)
        {
        }


        // Called when created from unmanaged code
        [Export("initWithCoder:")]
        public PatientDataCollectionWindow(NSCoder coder) : base(coder)
        {
        }


        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
