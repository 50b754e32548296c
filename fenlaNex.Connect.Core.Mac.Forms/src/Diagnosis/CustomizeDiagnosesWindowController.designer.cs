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

namespace fenlaNex.Connect.Core.Mac.Forms.Diagnosis
{
	[Register ("CustomizeDiagnosesWindowController")]
	public partial class CustomizeDiagnosesWindowController
	{
		[Outlet]
		AppKit.NSButton btnCancel { get; set; }

		[Outlet]
		AppKit.NSButton btnDiagnosisMove { get; set; }

		[Outlet]
		AppKit.NSButton btnOk { get; set; }

		[Outlet]
		AppKit.NSButton btnTakeAllFromAvailable { get; set; }

		[Outlet]
		AppKit.NSButton btnTakeAllFromSelected { get; set; }

		[Outlet]
		AppKit.NSButton btnTakeNoDiagnoses { get; set; }

		[Outlet]
		AppKit.NSTableView tableViewAvailableDiagnoses { get; set; }

		[Outlet]
		AppKit.NSTableView tableViewSelectedDiagnoses { get; set; }

		[Action ("btnCancelClicked:")]
		partial void btnCancelClicked (Foundation.NSObject sender);

		[Action ("btnDiagnosisMoveClicked:")]
		partial void btnDiagnosisMoveClicked (Foundation.NSObject sender);

		[Action ("btnOkClicked:")]
		partial void btnOkClicked (Foundation.NSObject sender);

		[Action ("btnTakeAllFromAvailableClicked:")]
		partial void btnTakeAllFromAvailableClicked (Foundation.NSObject sender);

		[Action ("btnTakeAllFromSelectedClicked:")]
		partial void btnTakeAllFromSelectedClicked (Foundation.NSObject sender);

		[Action ("btnTakeNoDiagnosesClicked:")]
		partial void btnTakeNoDiagnosesClicked (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (btnCancel != null) {
				btnCancel.Dispose ();
				btnCancel = null;
			}

			if (btnDiagnosisMove != null) {
				btnDiagnosisMove.Dispose ();
				btnDiagnosisMove = null;
			}

			if (btnOk != null) {
				btnOk.Dispose ();
				btnOk = null;
			}

			if (btnTakeAllFromAvailable != null) {
				btnTakeAllFromAvailable.Dispose ();
				btnTakeAllFromAvailable = null;
			}

			if (btnTakeAllFromSelected != null) {
				btnTakeAllFromSelected.Dispose ();
				btnTakeAllFromSelected = null;
			}

			if (btnTakeNoDiagnoses != null) {
				btnTakeNoDiagnoses.Dispose ();
				btnTakeNoDiagnoses = null;
			}

			if (tableViewAvailableDiagnoses != null) {
				tableViewAvailableDiagnoses.Dispose ();
				tableViewAvailableDiagnoses = null;
			}

			if (tableViewSelectedDiagnoses != null) {
				tableViewSelectedDiagnoses.Dispose ();
				tableViewSelectedDiagnoses = null;
			}
		}
	}
}
