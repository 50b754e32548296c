/*
 * Window class exposed to the Objective-C runtime as SelectSenderWindow so the interface file can
 * create it; both constructors only pass through to NSWindow.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using System;
    using Foundation;

    [Register("SelectSenderWindow")]
    public class SelectSenderWindow : AppKit.NSWindow
    {
        public SelectSenderWindow(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public SelectSenderWindow(NSCoder coder) : base(coder)
        {
        }
    }
}
