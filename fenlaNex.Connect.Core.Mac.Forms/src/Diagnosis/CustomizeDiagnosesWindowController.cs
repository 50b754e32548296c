/*
 * Dialog that lets the user move diagnosis names between an available table and a selected table.
 * The owner sets AvailableDiagnoses before the window loads, or from the Loaded event, which fires
 * before the tables are filled; the selected table starts empty. Each table gets a
 * DiagnosisSelectionDataSource holding its list and a DiagnosisSelectionDelegate that reports
 * selections back through DiagnosisSelectionChanged, which tracks the table the move button acts
 * on. After the window closes, OkClicked and SelectedDiagnoses give the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;

namespace fenlaNex.Connect.Core.Mac.Forms.Diagnosis
{
    public partial class CustomizeDiagnosesWindowController : NSWindowController
    {
        private const double DiagnosisColumnPadding = 24.0;
        private const int ModalSessionContinue = -1002;
        public bool OkClicked { get; private set; } = false;

        /// <summary>
        /// The table whose selected rows the move button transfers; null when nothing is selected
        /// or after a move.
        /// </summary>
        private NSTableView selectedTableView;

        public event EventHandler Loaded;
        public event EventHandler Closing;

        /// <summary>
        /// Column widths from the nib, captured before any resizing and used as lower bounds so
        /// columns never shrink below their designed width.
        /// </summary>
        private readonly Dictionary<NSTableView, double> minimumColumnWidths = new Dictionary<NSTableView, double>();

        #region Constructors

        // Called when created from unmanaged code
        public CustomizeDiagnosesWindowController(IntPtr handle)
			: base(handle)
        {
        }
        [Export("initWithCoder:")]
        public CustomizeDiagnosesWindowController(NSCoder coder)
			: base(coder)
        {
        }
        public CustomizeDiagnosesWindowController()
            : base("CustomizeDiagnosesWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Closing is always allowed, and WillClose is forwarded as Closing, the owner's point
            // to react to the window closing.
            Window.WindowShouldClose = sender =>
            {
                return true;
            };
            Window.WillClose += (e, _) =>
            {
                Closing?.Invoke(e, _);
            };
        }

        #endregion

        /// <summary>
        /// Loaded fires first so a handler can still set AvailableDiagnoses; InitializeComponents
        /// then reads it, and a null list makes AddRange throw.
        /// </summary>
        public override void WindowDidLoad()
        {
            Loaded?.Invoke(this, EventArgs.Empty);

            base.WindowDidLoad();

            InitializeComponents();
            AddEvents();
        }

        /// <summary>
        /// Runs a modal session for the window, kept at normal window level, and blocks the caller
        /// here. It returns once RunModalSession reports any response other than continue; nothing
        /// in this class requests one, so the owner must end the session, for example from Closing.
        /// </summary>
        public void ShowDialogNonModal()
        {
            var session = NSApplication.SharedApplication.BeginModalSession(Window);
            Window.Level = NSWindowLevel.Normal;

            var runResult = ModalSessionContinue;
            while (runResult == ModalSessionContinue)
            {
                runResult = (int)NSApplication.SharedApplication.RunModalSession(session);
                if (runResult == ModalSessionContinue)
                {
                    // Waits until the run loop handles an input before polling the session again,
                    // so the loop does not spin between events.
                    NSRunLoop.Current.RunUntil(NSRunLoopMode.Default, NSDate.DistantFuture);
                }
            }

            NSApplication.SharedApplication.EndModalSession(session);
        }


        #region public properties
        /// <summary>
        /// Returns the selected table's live list, not a copy, so it reflects every later move or
        /// clear.
        /// </summary>
        public List<string> SelectedDiagnoses => (tableViewSelectedDiagnoses.DataSource as DiagnosisSelectionDataSource).Diagnoses;

        public List<string> AvailableDiagnoses { get; set; }
        #endregion public properties

        #region internal functions
        /// <summary>
        /// Called by a delegate when a row gets selected. Clearing the other table's selection
        /// keeps at most one table selected, so the move button has a single direction; the other
        /// delegate sees SelectedRow -1 from that deselection and ignores it.
        /// </summary>
        internal void DiagnosisSelectionChanged(NSTableView tableView)
        {
            if ((tableView.Delegate as DiagnosisSelectionDelegate).GetSelectedItems().Any())
            {
                selectedTableView = tableView;
            }
            if (tableView == tableViewAvailableDiagnoses)
            {
                tableViewSelectedDiagnoses.DeselectAll(null);
            }
            else
            {
                tableViewAvailableDiagnoses.DeselectAll(null);
            }
        }
        #endregion internal functions

        #region private functions
        /// <summary>
        /// Appends the items to the target list, removes them from the source, and reloads and
        /// resizes both tables. Moved items go to the end of the target. Empty input changes
        /// nothing.
        /// </summary>
        private void ShiftDiagnosesFromTo(NSTableView fromTableView, NSTableView toTableView, List<string> selectedItems)
        {
            if (!selectedItems.Any())
            {
                return;
            }
            (toTableView.DataSource as DiagnosisSelectionDataSource).Diagnoses.AddRange(selectedItems);
            toTableView.ReloadData();
            AdjustColumnWidthToContent(toTableView, GetMinimumColumnWidth(toTableView));
            // Iterates over a copy because for the take-all buttons selectedItems is the source
            // list itself, which this loop shrinks; enumerating it directly would throw
            // InvalidOperationException after the first removal.
            foreach (var item in selectedItems.ToArray())
            {
                (fromTableView.DataSource as DiagnosisSelectionDataSource).Diagnoses.Remove(item);
            }
            fromTableView.ReloadData();
            AdjustColumnWidthToContent(fromTableView, GetMinimumColumnWidth(fromTableView));
            selectedTableView = null;
        }
        private void InitializeComponents()
        {
            // Must precede any AdjustColumnWidthToContent call, since GetMinimumColumnWidth throws
            // KeyNotFoundException for a table not cached here.
            CacheMinimumColumnWidths();
            var tableViewDataSource = InitializeDataSourceForTableView(tableViewAvailableDiagnoses);
            tableViewDataSource.Diagnoses.AddRange(AvailableDiagnoses);
            tableViewAvailableDiagnoses.ReloadData();
            AdjustColumnWidthToContent(tableViewAvailableDiagnoses, GetMinimumColumnWidth(tableViewAvailableDiagnoses));
            // The delegate is created after the data source is set, because its constructor reads
            // the table's data source and throws if it is not a DiagnosisSelectionDataSource.
            tableViewAvailableDiagnoses.Delegate = new DiagnosisSelectionDelegate(tableViewAvailableDiagnoses, this);


            InitializeDataSourceForTableView(tableViewSelectedDiagnoses);
            AdjustColumnWidthToContent(tableViewSelectedDiagnoses, GetMinimumColumnWidth(tableViewSelectedDiagnoses));
            tableViewSelectedDiagnoses.Delegate = new DiagnosisSelectionDelegate(tableViewSelectedDiagnoses, this);
        }

        private void CacheMinimumColumnWidths()
        {
            minimumColumnWidths[tableViewAvailableDiagnoses] = (double)tableViewAvailableDiagnoses.TableColumns()[0].Width;
            minimumColumnWidths[tableViewSelectedDiagnoses] = (double)tableViewSelectedDiagnoses.TableColumns()[0].Width;
        }

        private double GetMinimumColumnWidth(NSTableView tableView) => minimumColumnWidths[tableView];


        /// <summary>
        /// Measures each name in the system font and sets the first column to the widest width plus
        /// padding, never below the minimum. For example, with a 200-point minimum, a widest name
        /// of 150 gives 200 and one of 190 gives 214.
        /// </summary>
        private void AdjustColumnWidthToContent(NSTableView tableView, double minimumColumnWidth)
        {
            var diagnoses = (tableView.DataSource as DiagnosisSelectionDataSource).Diagnoses;
            var column = tableView.TableColumns()[0];
            var font = NSFont.SystemFontOfSize(NSFont.SystemFontSize);

            double maxWidth = 0.0;

            foreach (var d in diagnoses)
            {
                var attributedString = new NSAttributedString(d, font);

                maxWidth = Math.Max(maxWidth, (double)attributedString.Size.Width);
            }

            column.Width = (nfloat)Math.Max(minimumColumnWidth, maxWidth + DiagnosisColumnPadding);
        }

        /// <summary>
        /// Reuses an attached data source or attaches a new one, then empties its list so the table
        /// starts with no rows.
        /// </summary>
        private DiagnosisSelectionDataSource InitializeDataSourceForTableView(NSTableView tableView)
        {
            if (tableView.DataSource == null)
            {
                tableView.DataSource = new DiagnosisSelectionDataSource();
            }
            var dataSource = tableView.DataSource as DiagnosisSelectionDataSource;
            dataSource.Diagnoses.Clear();

            return dataSource;
        }

        private void AddEvents()
        {
            btnCancel.Activated += (sender, e) => btnCancelClicked(sender as NSButton);
            btnDiagnosisMove.Activated += (sender, e) => btnDiagnosisMoveClicked(sender as NSButton);
            btnOk.Activated += (sender, e) => btnOkClicked(sender as NSButton);
            btnTakeAllFromAvailable.Activated += (sender, e) => btnTakeAllFromAvailableClicked(sender as NSButton);
            btnTakeAllFromSelected.Activated += (sender, e) => btnTakeAllFromSelectedClicked(sender as NSButton);
            btnTakeNoDiagnoses.Activated += (sender, e) => btnTakeNoDiagnosesClicked(sender as NSButton);
        }


        #endregion private functions

        #region event handler
        partial void btnCancelClicked(NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btnDiagnosisMoveClicked(NSObject sender)
        {
            // no diagnosis selected
            if (selectedTableView == null)
            {
                return;
            }
            else if (selectedTableView == tableViewAvailableDiagnoses)
            {
                var selectedItems = (tableViewAvailableDiagnoses.Delegate as DiagnosisSelectionDelegate).GetSelectedItems();
                ShiftDiagnosesFromTo(tableViewAvailableDiagnoses, tableViewSelectedDiagnoses, selectedItems);
            }
            else
            {
                var selectedItems = (tableViewSelectedDiagnoses.Delegate as DiagnosisSelectionDelegate).GetSelectedItems();
                ShiftDiagnosesFromTo(tableViewSelectedDiagnoses, tableViewAvailableDiagnoses, selectedItems);
            }
        }

        partial void btnOkClicked(NSObject sender)
        {
            OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        partial void btnTakeAllFromAvailableClicked(NSObject sender)
        {
            var dataSource = tableViewAvailableDiagnoses.DataSource as DiagnosisSelectionDataSource;
            var selectedItems = dataSource.Diagnoses;
            ShiftDiagnosesFromTo(tableViewAvailableDiagnoses, tableViewSelectedDiagnoses, selectedItems);
        }

        partial void btnTakeAllFromSelectedClicked(NSObject sender)
        {
            var dataSource = tableViewSelectedDiagnoses.DataSource as DiagnosisSelectionDataSource;
            var selectedItems = dataSource.Diagnoses;
            ShiftDiagnosesFromTo(tableViewSelectedDiagnoses, tableViewAvailableDiagnoses, selectedItems);
        }

        /// <summary>
        /// Counts as a confirmed choice: OkClicked is set and the selected list is emptied, so
        /// SelectedDiagnoses comes back empty.
        /// </summary>
        partial void btnTakeNoDiagnosesClicked(NSObject sender)
        {
            OkClicked = true;
            var dataSource = tableViewSelectedDiagnoses.DataSource as DiagnosisSelectionDataSource;
            dataSource.Diagnoses.Clear();
            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion event handler
    }
}
