#pragma warning disable 1591

using Foundation;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Configuration
{
	partial class SoldaViaConfigurationWindowController
	{
		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton btn_ok { get; set; }

		[Outlet]
		AppKit.NSButton btn_pathSigned { get; set; }

		[Outlet]
		AppKit.NSButton btn_pathUnsigned { get; set; }

		[Outlet]
		AppKit.NSButton btn_testServerSettings { get; set; }

		[Outlet]
		AppKit.NSButton btn_testSettings { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_cardReader { get; set; }

		[Outlet]
		AppKit.NSTextField txt_iccPort { get; set; }

		[Outlet]
		AppKit.NSSecureTextField txt_password { get; set; }

		[Outlet]
		AppKit.NSTextField txt_pathSigned { get; set; }

		[Outlet]
		AppKit.NSTextField txt_pathUnsigned { get; set; }

		[Outlet]
		AppKit.NSTextField txt_portNumber { get; set; }

		[Outlet]
		AppKit.NSTextField txt_serverAddress { get; set; }

		[Outlet]
		AppKit.NSTextField txt_terminalNumber { get; set; }

		[Outlet]
		AppKit.NSTextField txt_userName { get; set; }

		[Outlet]
		AppKit.NSTextField txt_workstation { get; set; }

		[Outlet]
		AppKit.NSBox view_ctApiControls { get; set; }

		[Action ("btn_cancelClicked:")]
		partial void btn_cancelClicked (NSObject sender);

		[Action ("btn_okClicked:")]
		partial void btn_okClicked (NSObject sender);

		[Action ("btn_pathSignedClicked:")]
		partial void btn_pathSignedClicked (NSObject sender);

		[Action ("btn_pathUnsignedClicked:")]
		partial void btn_pathUnsignedClicked (NSObject sender);

		[Action ("btn_testSettingsClicked:")]
		partial void btn_testSettingsClicked (NSObject sender);

		[Action ("menu_cardReaderSelectionChanged:")]
		partial void menu_cardReaderSelectionChanged (NSObject sender);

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

			if (btn_pathSigned != null) {
				btn_pathSigned.Dispose ();
				btn_pathSigned = null;
			}

			if (btn_pathUnsigned != null) {
				btn_pathUnsigned.Dispose ();
				btn_pathUnsigned = null;
			}

			if (btn_testServerSettings != null) {
				btn_testServerSettings.Dispose ();
				btn_testServerSettings = null;
			}

			if (btn_testSettings != null) {
				btn_testSettings.Dispose ();
				btn_testSettings = null;
			}

			if (menu_cardReader != null) {
				menu_cardReader.Dispose ();
				menu_cardReader = null;
			}

			if (txt_iccPort != null) {
				txt_iccPort.Dispose ();
				txt_iccPort = null;
			}

			if (txt_password != null) {
				txt_password.Dispose ();
				txt_password = null;
			}

			if (txt_pathSigned != null) {
				txt_pathSigned.Dispose ();
				txt_pathSigned = null;
			}

			if (txt_pathUnsigned != null) {
				txt_pathUnsigned.Dispose ();
				txt_pathUnsigned = null;
			}

			if (txt_portNumber != null) {
				txt_portNumber.Dispose ();
				txt_portNumber = null;
			}

			if (txt_serverAddress != null) {
				txt_serverAddress.Dispose ();
				txt_serverAddress = null;
			}

			if (txt_terminalNumber != null) {
				txt_terminalNumber.Dispose ();
				txt_terminalNumber = null;
			}

			if (txt_userName != null) {
				txt_userName.Dispose ();
				txt_userName = null;
			}

			if (txt_workstation != null) {
				txt_workstation.Dispose ();
				txt_workstation = null;
			}

			if (view_ctApiControls != null) {
				view_ctApiControls.Dispose ();
				view_ctApiControls = null;
			}
		}
	}
}
#pragma warning restore 1591
