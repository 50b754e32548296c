/*
 * Native macOS window class for the import configuration dialog, registered under its name with
 * the Objective-C runtime so native code and nibs can create it; both constructors and
 * AwakeFromNib only pass through to NSWindow.
 */
using System;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Import.Configuration
{
    [Register("ImportConfigurationWindow")]
    public class ImportConfigurationWindow : NSWindow
    {
        #region Constructors

        public ImportConfigurationWindow(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public ImportConfigurationWindow(NSCoder coder) : base(coder)
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called when the nib file is loaded
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        #endregion Methods
    }
}
