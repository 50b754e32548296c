// WARNING
//
// This file has been generated automatically by Visual Studio from the outlets and
// actions declared in your storyboard file.
// Manual changes to this file will not be maintained.
//
using Foundation;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using AppKit;

namespace fenlaNex.Connect.Core.Mac.Forms.Proxy
{
	[Register ("ProxyCredentialWindowController")]
	partial class ProxyCredentialWindowController
	{
		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton btn_ok { get; set; }

		[Outlet]
		AppKit.NSButton cb_savePassword { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_message { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_password { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_username { get; set; }

		[Outlet]
		AppKit.NSSecureTextField tb_password { get; set; }

		[Outlet]
		AppKit.NSTextField tb_username { get; set; }

		[Action ("btn_cancelClicked:")]
		partial void btn_cancelClicked (Foundation.NSObject sender);

		[Action ("btn_okClicked:")]
		partial void btn_okClicked (Foundation.NSObject sender);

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

			if (lbl_message != null) {
				lbl_message.Dispose ();
				lbl_message = null;
			}

			if (lbl_password != null) {
				lbl_password.Dispose ();
				lbl_password = null;
			}

			if (lbl_username != null) {
				lbl_username.Dispose ();
				lbl_username = null;
			}

			if (tb_password != null) {
				tb_password.Dispose ();
				tb_password = null;
			}

			if (tb_username != null) {
				tb_username.Dispose ();
				tb_username = null;
			}

			if (cb_savePassword != null) {
				cb_savePassword.Dispose ();
				cb_savePassword = null;
			}
		}
	}
}
