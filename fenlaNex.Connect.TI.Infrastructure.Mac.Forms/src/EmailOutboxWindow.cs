/*
 * Window class registered as EmailOutboxWindow so its nib can instantiate it; both constructors
 * and AwakeFromNib only hand over to NSWindow, and EmailOutboxWindowController supplies the
 * behavior.
 */
using System;

using AppKit;

using CoreGraphics;

using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    [Register("EmailOutboxWindow")]
    public class EmailOutboxWindow : NSWindow
    {
        public EmailOutboxWindow(IntPtr handle) : base(handle)
        {
            
        }

        [Export("initWithCoder:")]
        public EmailOutboxWindow(NSCoder coder) : base(coder)
        {
           
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

    }
}
