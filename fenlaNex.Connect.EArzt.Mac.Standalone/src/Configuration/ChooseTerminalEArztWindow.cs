using System;

using Foundation;
namespace fenlaNex.Connect.EArzt.Mac.Standalone.Configuration
{
    /// <summary>
    /// Window class bound by name to the nib; the handle and coder constructors let the runtime
    /// create it.
    /// </summary>
    [Register("ChooseTerminalEArztWindow")]
    public class ChooseTerminalEArztWindow : AppKit.NSWindow
    {

        public ChooseTerminalEArztWindow(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public ChooseTerminalEArztWindow(NSCoder coder) : base(coder)
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
