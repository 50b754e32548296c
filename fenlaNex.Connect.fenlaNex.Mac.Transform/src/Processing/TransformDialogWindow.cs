/*
 * Window class exposed to the Objective-C runtime as TransformDialogWindow for creation from the
 * interface file; its constructors and AwakeFromNib only defer to NSWindow.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using System;
    using Foundation;

    [Register("TransformDialogWindow")]
    public class TransformDialogWindow : AppKit.NSWindow
    {
        public TransformDialogWindow(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public TransformDialogWindow(NSCoder coder) : base(coder)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
