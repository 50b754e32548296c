using System;

using Foundation;
using AppKit;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
    /// <summary>
    /// The registered Objective-C name must match the class name used in the interface-designer
    /// file, or the window cannot be instantiated from it.
    /// </summary>
    [Register (nameof(SignAndSendEArztWindow))]
	public class SignAndSendEArztWindow : NSWindow
	{
        #region Constructors

		// Called when created from unmanaged code
        public SignAndSendEArztWindow(IntPtr handle) : base(handle)
		{ 
		}

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public SignAndSendEArztWindow(NSCoder coder) : base(coder)
		{
		}

        /// <summary>
        /// Outlets from the designer file are connected only from here on, not in the constructors.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #endregion
	}
}
