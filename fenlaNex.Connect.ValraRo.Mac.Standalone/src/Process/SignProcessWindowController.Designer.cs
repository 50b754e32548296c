#pragma warning disable 1591

using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	partial class SignProcessWindowController
	{
		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_status { get; set; }

		[Outlet]
		AppKit.NSProgressIndicator pb_progress { get; set; }

		[Outlet]
		AppKit.NSTextView txt_infoLog { get; set; }

		[Action ("btn_cancelClicked:")]
		partial void btn_cancelClicked (NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (btn_cancel != null) {
				btn_cancel.Dispose ();
				btn_cancel = null;
			}

			if (lbl_status != null) {
				lbl_status.Dispose ();
				lbl_status = null;
			}

			if (pb_progress != null) {
				pb_progress.Dispose ();
				pb_progress = null;
			}

			if (txt_infoLog != null) {
				txt_infoLog.Dispose ();
				txt_infoLog = null;
			}
		}
	}
}
#pragma warning restore 1591
