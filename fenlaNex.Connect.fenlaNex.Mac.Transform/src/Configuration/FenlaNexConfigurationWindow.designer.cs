using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
	[Register ("FenlaNexConfigurationWindow")]
	public class FenlaNexConfigurationWindow: NSWindow
	{
        public FenlaNexConfigurationWindow(IntPtr handle) : base(handle)
        {
        }

        [Export ("initWithCoder:")]
        public FenlaNexConfigurationWindow(NSCoder coder) : base(coder)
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
