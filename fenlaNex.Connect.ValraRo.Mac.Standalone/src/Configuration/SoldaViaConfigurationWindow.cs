using System;
using System.Linq;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Configuration
{
    [Register("SoldaViaConfigurationWindow")]
    public partial class SoldaViaConfigurationWindow : NSWindow
	{
		#region Constructors

        // Called when created from unmanaged code
        public SoldaViaConfigurationWindow(IntPtr handle) : base(handle)
		{
		}
        
        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
		public SoldaViaConfigurationWindow(NSCoder coder) : base(coder)
		{
		}

        #endregion

        /// <summary>
        /// Only the base behavior runs here; the controls and their logic belong to
        /// SoldaViaConfigurationWindowController.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }
}
