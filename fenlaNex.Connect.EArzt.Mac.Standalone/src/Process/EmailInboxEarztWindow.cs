/*
 * Native macOS window class registered with the Objective-C runtime so the inbox nib can create
 * it; it keeps the base window behaviour unchanged.
 */
using System;

using Foundation;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    [Register("EmailInboxEarztWindow")]
    public class EmailInboxEarztWindow : AppKit.NSWindow
    {
        public EmailInboxEarztWindow(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public EmailInboxEarztWindow(NSCoder coder) : base(coder)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
