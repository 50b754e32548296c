// WARNING
//
// This file has been generated automatically by Xamarin Studio Community to
// store outlets and actions made in the UI designer. If it is removed, they
// will be lost. Manual changes to this file may not be handled correctly.
//
using Foundation;
using System.CodeDom.Compiler;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration {
  partial class ConfigureDoctorsWindowController {
		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton btn_ok { get; set; }

		[Outlet]
		AppKit.NSTableView tableView { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (btn_cancel != null) {
				btn_cancel.Dispose ();
				btn_cancel = null;
			}

			if (btn_ok != null) {
				btn_ok.Dispose ();
				btn_ok = null;
			}

			if (tableView != null) {
				tableView.Dispose ();
				tableView = null;
			}
		}
	}
}
