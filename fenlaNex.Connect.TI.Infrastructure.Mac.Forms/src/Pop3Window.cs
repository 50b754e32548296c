/*
 * Window class registered as Pop3Window for nib loading; the constructors and AwakeFromNib only
 * defer to NSWindow, adding no behavior of their own.
 */
using System;

using AppKit;

using CoreGraphics;

using Foundation;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
    [Register("Pop3Window")]
    public class Pop3Window : NSWindow
    {
        public Pop3Window(IntPtr handle) : base(handle)
        {
            
        }

        [Export("initWithCoder:")]
        public Pop3Window(NSCoder coder) : base(coder)
        {
           
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

    }
}
