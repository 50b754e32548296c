/*
 * NSWindow subclass for the proxy login dialog; its constructors let it be created from the nib or
 * from native code.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms.Proxy
{
    public partial class ProxyCredentialWindow : NSWindow
    {
        public ProxyCredentialWindow (IntPtr handle) : base (handle)
        {
		}
        [Export("initWithCoder:")]
        public ProxyCredentialWindow(NSCoder coder)
            : base(coder)
        {
        }
    }
}
