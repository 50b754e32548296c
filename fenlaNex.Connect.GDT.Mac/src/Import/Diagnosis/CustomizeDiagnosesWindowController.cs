/*
 * Runs a window where the user moves diagnosis strings between an "available" table and a
 * "selected" table, then reports the result through OkClicked and SelectedDiagnoses. Each table
 * has a DiagnosisSelectionDataSource holding its list and a DiagnosisSelectionDelegate that calls
 * back into DiagnosisSelectionChanged. The caller must set AvailableDiagnoses before the window
 * loads, because WindowDidLoad copies it into the available table. A move takes strings out of one
 * data source list, adds them to the other and reloads both tables. ShowDialogNonModal blocks the
 * caller in a modal session loop until the window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using Foundation;

namespace fenlaNex.Connect.GDT.Mac.Import.Diagnosis
{
    /// <summary>
	/// Editable code
	/// </summary>
	[Register("CustomizeDiagnosesWindowController")]
    public class CustomizeDiagnosesWindowController : NSWindowController
    {
        /// <summary>
        /// Set to true only by the OK and "take no diagnoses" buttons; Cancel and closing the
        /// window leave it false.
        /// </summary>
        public bool OkClicked { get; private set; }

        /// <summary>
        /// The table whose selection the move button acts on; it is set only when that table has a
        /// non-empty selection and is cleared after every shift.
        /// </summary>
        private NSTableView selectedTableView;

        /// <summary>
        /// Raised at the start of WindowDidLoad, before the tables are filled, so a handler can
        /// still assign AvailableDiagnoses.
        /// </summary>
        public event EventHandler Loaded;
        /// <summary>
        /// Forwarded from the window's WillClose notification, so it fires for every close path,
        /// including the buttons.
        /// </summary>
        public event EventHandler Closing;
            
        #region Constructors

        // Called when created from unmanaged code
        public CustomizeDiagnosesWindowController(IntPtr handle) : base(handle)
        {
        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public CustomizeDiagnosesWindowController(NSCoder coder) : base(coder)
        {
        }

        // Call to load from the XIB/NIB file
        public CustomizeDiagnosesWindowController() : base("CustomizeDiagnosesWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // The predicate returns true, so the window never refuses a close request.
            Window.WindowShouldClose = new NSObjectPredicate(obj => true);
            Window.WillClose += (e, _) => Closing?.Invoke(e, _);
        }

        public override void WindowDidLoad()
        {
            Loaded?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();

            // Must run after Loaded, since it reads AvailableDiagnoses; if that list is still
            // null, AddRange throws.
            InitializeComponents();
            AddEvents();
        }


        /// <summary>
        /// https://xamarin-forms.googlecode.com/git-history/35b4543d1b9d150f076caf12784e84cd6809873a/Xamarin.Forms.Platform.MacOS/Xamarin.Forms.Platform.MacOS/FormsNSApplicationDelegate.cs
        /// </summary>
        public void ShowDialogNonModal()
        {
            // The session makes this window modal, while Normal level keeps it from floating above
            // other application windows.
            var cocoaModal = NSApplication.SharedApplication.BeginModalSession(Window);
            Window.Level = NSWindowLevel.Normal;

            const int modalSessionContinues = -1002;
            var result = modalSessionContinues;
            // Loops while RunModalSession returns the value the constant names as "continues",
            // which ends after the window closes; between checks the current run loop is pumped in
            // default mode.
            while (result == modalSessionContinues)
            {
                result = (int)NSApplication.SharedApplication.RunModalSession(cocoaModal);
                NSRunLoop.Current.RunUntil(NSRunLoopMode.Default, NSDate.DistantFuture);
            }
            NSApplication.SharedApplication.EndModalSession(cocoaModal);
        }

        /// <summary>
        /// Reads the selected table's live data source list, so it reflects every move made so far
        /// and is only usable once the window has loaded.
        /// </summary>
        public List<string> SelectedDiagnoses => ((DiagnosisSelectionDataSource)tableViewSelectedDiagnoses.DataSource).Diagnoses;

        public List<string> AvailableDiagnoses{ get; internal set; }


        /// <summary>
        /// Called by both table delegates when their selection changes; deselecting the other table
        /// keeps at most one table with a selection, so the move button has one source.
        /// </summary>
        internal void DiagnosisSelectionChanged(NSTableView tableView)
        {
            if (((DiagnosisSelectionDelegate)tableView.Delegate).GetSelectedItems().Any())
            {
                selectedTableView = tableView;
            }
            
            if(tableView == tableViewAvailableDiagnoses)
                tableViewSelectedDiagnoses.DeselectAll(null);
            else
                tableViewAvailableDiagnoses.DeselectAll(null);
        }

        /// <summary>
        /// Example: available [A, B, C] with B selected gives selected [B] and available [A, C].
        /// Items are appended before removal, so the copy is complete even when selectedItems is
        /// the source list itself, as the "take all" buttons pass it.
        /// </summary>
        void ShiftDiagnosesFromTo(NSTableView fromTableView, NSTableView toTableView, List<string> selectedItems)
        {
            if (!selectedItems.Any())
                return;

            ((DiagnosisSelectionDataSource) toTableView.DataSource).Diagnoses.AddRange(selectedItems);
            toTableView.ReloadData();

            // Iterating a copy keeps the loop valid when selectedItems is the very list being
            // emptied by Remove.
            foreach (var selectedItem in selectedItems.ToArray())
            {
                ((DiagnosisSelectionDataSource)fromTableView.DataSource).Diagnoses.Remove(selectedItem);
            }

            fromTableView.ReloadData();
            // Clearing it stops a second press of the move button from acting on a stale or empty
            // selection.
            selectedTableView = null;
        }


        void InitializeComponents()
        {
            var dataSource = InitializeDataSourceForTableView(tableViewAvailableDiagnoses);
            dataSource.Diagnoses.AddRange(AvailableDiagnoses);
            tableViewAvailableDiagnoses.ReloadData();
            tableViewAvailableDiagnoses.Delegate = new DiagnosisSelectionDelegate(tableViewAvailableDiagnoses, this);

            InitializeDataSourceForTableView(tableViewSelectedDiagnoses);
            tableViewSelectedDiagnoses.Delegate = new DiagnosisSelectionDelegate(tableViewSelectedDiagnoses, this);
        }

        /// <summary>
        /// Reuses a data source already attached to the table, or creates one, and empties its list
        /// in both cases so repeated initialization never duplicates entries.
        /// </summary>
        DiagnosisSelectionDataSource InitializeDataSourceForTableView(NSTableView tableView)
        {
            if (tableView.DataSource == null)
                tableView.DataSource = new DiagnosisSelectionDataSource();

            var dataSource = (DiagnosisSelectionDataSource)tableView.DataSource;
            dataSource.Diagnoses.Clear();
            return dataSource;
        }

        /// <summary>
        /// Wires each button's Activated event to the matching action method.
        /// </summary>
        void AddEvents()
        {
            btnCancel.Activated += (sender, e) => btnCancelClicked((NSObject)sender);
            btnDiagnosisMove.Activated += (sender, e) => btnDiagnosisMoveClicked((NSObject)sender);
            btnOk.Activated += (sender, e) => btnOkClicked((NSObject)sender);
            btnTakeAllFromAvailable.Activated += (sender, e) => btnTakeAllFromAvailableClicked((NSObject)sender);
            btnTakeAllFromSelected.Activated += (sender, e) => btnTakeAllFromSelectedClicked((NSObject)sender);
            btnTakeNoDiagnoses.Activated += (sender, e) => btnTakeNoDiagnosesClicked((NSObject)sender);

        }


        #endregion


        #region Designer Outlets

        /// <summary>
        /// Each outlet is connected from the XIB named in the parameterless constructor and may be
        /// null after ReleaseDesignerOutlets.
        /// </summary>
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

		#endregion


		#region Events

        [Action("btnCancelClicked:")]
		void btnCancelClicked (Foundation.NSObject sender)
        {
            // Closes whatever window is key, and leaves OkClicked false, so the caller can tell a
            // cancel from a confirm.
            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion

        #region Events

        [Action("btnDiagnosisMoveClicked:")]
        void btnDiagnosisMoveClicked(Foundation.NSObject sender)
        {
            // Null means neither table currently has a selection, or the last selection was
            // already moved.
            if (selectedTableView == null)
                return;

            if (selectedTableView == tableViewAvailableDiagnoses)
            {
                var selectedItems = ((DiagnosisSelectionDelegate)tableViewAvailableDiagnoses.Delegate).GetSelectedItems();
                ShiftDiagnosesFromTo(tableViewAvailableDiagnoses, tableViewSelectedDiagnoses, selectedItems);
            }
            else
            {
                var selectedItems = ((DiagnosisSelectionDelegate)tableViewSelectedDiagnoses.Delegate).GetSelectedItems();
                ShiftDiagnosesFromTo(tableViewSelectedDiagnoses, tableViewAvailableDiagnoses, selectedItems);
            }
        }
        #endregion

        #region Events

        [Action("btnOkClicked:")]
        void btnOkClicked(Foundation.NSObject sender)
        {
            OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion

        #region Events

        /// <summary>
        /// Passes the available table's whole list, so every remaining diagnosis moves to the
        /// selected table.
        /// </summary>
        [Action("btnTakeAllFromAvailableClicked:")]
        void btnTakeAllFromAvailableClicked(Foundation.NSObject sender)
        {
            var selectedItems = ((DiagnosisSelectionDataSource)tableViewAvailableDiagnoses.DataSource).Diagnoses;
            ShiftDiagnosesFromTo(tableViewAvailableDiagnoses, tableViewSelectedDiagnoses, selectedItems);
        }
        #endregion

        #region Events

        /// <summary>
        /// Mirror of the previous action: empties the selected table back into the available one.
        /// </summary>
        [Action("btnTakeAllFromSelectedClicked:")]
        void btnTakeAllFromSelectedClicked(Foundation.NSObject sender)
        {
            var selectedItems = ((DiagnosisSelectionDataSource)tableViewSelectedDiagnoses.DataSource).Diagnoses;
            ShiftDiagnosesFromTo(tableViewSelectedDiagnoses, tableViewAvailableDiagnoses, selectedItems);
        }
        #endregion

        #region Events

        [Action("btnTakeNoDiagnosesClicked:")]
        void btnTakeNoDiagnosesClicked(Foundation.NSObject sender)
        {
            // Counts as a confirmation, but with an empty selected list, so SelectedDiagnoses is
            // empty afterwards.
            OkClicked = true;
            ((DiagnosisSelectionDataSource)tableViewSelectedDiagnoses.DataSource).Diagnoses.Clear();
            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion

        /// <summary>
        /// Disposes each outlet and nulls it; the null checks make a second call do nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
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
