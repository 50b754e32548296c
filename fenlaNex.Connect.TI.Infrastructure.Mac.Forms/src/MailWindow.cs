/*
 * Window class registered as MailWindow for nib loading; its constructors and AwakeFromNib only
 * call NSWindow, while MailWindowController fills and closes it.
 */
using System;

using AppKit;

using CoreGraphics;

using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    [Register("MailWindow")]
    public class MailWindow : NSWindow
    {
        public MailWindow(IntPtr handle) : base(handle)
        {
            
        }

        [Export("initWithCoder:")]
        public MailWindow(NSCoder coder) : base(coder)
        {
           
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

    }
}
