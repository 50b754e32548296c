// WARNING
//
// This file has been generated automatically by Xamarin Studio Community to
// store outlets and actions made in the UI designer. If it is removed, they
// will be lost. Manual changes to this file may not be handled correctly.
//
using Foundation;
using System.CodeDom.Compiler;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration {
  partial class ConfigureDoctorsWindow {
		[Outlet]
		AppKit.NSButton btnCancel { get; set; }

		[Outlet]
		AppKit.NSButton btnOk { get; set; }

    [Outlet]
		AppKit.NSScrollView tableView { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (tableView != null) {
				tableView.Dispose ();
				tableView = null;
			}

			if (btnCancel != null) {
				btnCancel.Dispose ();
				btnCancel = null;
			}

			if (btnOk != null) {
				btnOk.Dispose ();
				btnOk = null;
			}
		}
	}
}
