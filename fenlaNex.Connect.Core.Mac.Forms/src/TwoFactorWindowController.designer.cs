using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms
{
	partial class TwoFactorWindowController
	{
		[Outlet]
		AppKit.NSButton _btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton _btn_ok { get; set; }

		[Outlet]
		AppKit.NSButton chb_deviceIsTrusted { get; set; }

		[Outlet]
		AppKit.NSTextField txt_twoFactorCode { get; set; }

		[Action("btn_cancelClicked:")]
		partial void btn_cancelClicked(NSObject sender);

		[Action("btn_okClicked:")]
		partial void btn_okClicked(NSObject sender);

		void ReleaseDesignerOutlets()
		{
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

			if (txt_twoFactorCode != null)
			{
				txt_twoFactorCode.Dispose();
				txt_twoFactorCode = null;
			}

			if (chb_deviceIsTrusted != null)
			{
				chb_deviceIsTrusted.Dispose();
				chb_deviceIsTrusted = null;
			}
		}
	}
}
