using System;
using System.Linq;
using Foundation;
using AppKit;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration {
  [Register("ConfigureDoctorsWindow")]
  public partial class ConfigureDoctorsWindow : NSWindow {
    #region Constructors

    // Called when created from unmanaged code
    public ConfigureDoctorsWindow(IntPtr handle) : base(handle) {
    }

    // Called when created directly from a XIB file
    [Export("initWithCoder:")]
    public ConfigureDoctorsWindow(NSCoder coder) : base(coder) {
    }

    // Shared initialization code
    public override void AwakeFromNib() {
      // No window-specific setup; the controller attaches the button and table handlers.
      base.AwakeFromNib();
    }

    #endregion
  }
}
