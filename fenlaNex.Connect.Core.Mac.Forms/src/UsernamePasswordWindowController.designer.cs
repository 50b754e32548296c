using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
	partial class UsernamePasswordWindowController
	{
		[Outlet]
		AppKit.NSButton _btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton _btn_ok { get; set; }

		[Outlet]
		AppKit.NSTextField _lbl_message { get; set; }

		[Outlet]
		AppKit.NSTextField _lbl_password { get; set; }

		[Outlet]
		AppKit.NSTextField _lbl_username { get; set; }

		[Outlet]
		AppKit.NSSecureTextField _tb_password { get; set; }

		[Outlet]
		AppKit.NSTextField _tb_username { get; set; }

		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton btn_ok { get; set; }

		[Outlet]
		AppKit.NSSecureTextField tb_password { get; set; }

		[Outlet]
		AppKit.NSTextField tb_username { get; set; }

		[Action("btn_cancelClicked:")]
		partial void btn_cancelClicked(NSObject sender);

		[Action("btn_okClicked:")]
		partial void btn_okClicked(NSObject sender);

		void ReleaseDesignerOutlets()
		{
			if (_lbl_message != null)
			{
				_lbl_message.Dispose();
				_lbl_message = null;
			}

			if (_lbl_username != null)
			{
				_lbl_username.Dispose();
				_lbl_username = null;
			}

			if (_tb_username != null)
			{
				_tb_username.Dispose();
				_tb_username = null;
			}

			if (_lbl_password != null)
			{
				_lbl_password.Dispose();
				_lbl_password = null;
			}

			if (_tb_password != null)
			{
				_tb_password.Dispose();
				_tb_password = null;
			}

			if (_btn_cancel != null)
			{
				_btn_cancel.Dispose();
				_btn_cancel = null;
			}

			if (_btn_ok != null)
			{
				_btn_ok.Dispose();
				_btn_ok = null;
			}

			if (tb_username != null)
			{
				tb_username.Dispose();
				tb_username = null;
			}

			if (tb_password != null)
			{
				tb_password.Dispose();
				tb_password = null;
			}

			if (btn_cancel != null)
			{
				btn_cancel.Dispose();
				btn_cancel = null;
			}

			if (btn_ok != null)
			{
				btn_ok.Dispose();
				btn_ok = null;
			}
		}
	}
}
