using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
	[Register ("ManagePrintersWindow")]
	public class ManagePrintersWindow: NSWindow
	{
        public ManagePrintersWindow(IntPtr handle) : base(handle)
        {
        }

        [Export ("initWithCoder:")]
        public ManagePrintersWindow(NSCoder coder) : base(coder)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        void ReleaseDesignerOutlets()
		{
		}
	}
}
