/*
 * Shows a read-only table of pending orders, with one row per order entry of each patient. The
 * caller passes patient order information through SetData. When the window's nib awakes,
 * CreateDataSource flattens that data into OrderInfo rows held by an OrderInfoDataSource. The same
 * instance is given to OrderOverviewTableDelegate, so row counts and cell contents read one list.
 * Closing the window, directly or with the OK button, is reported through OnClose.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
using fenlaNex.Connect.GDT.BL.Export.Overview;

namespace fenlaNex.Connect.GDT.Mac.Export.Overview
{
    [Register("OrdersOverviewWindowController")]
    public class OrdersOverviewWindowController : NSWindowController
    {
        public event EventHandler OnClose;

        /// <summary>
        /// Stays null until SetData runs; it is read only in AwakeFromNib, so a SetData call after
        /// the window has loaded does not change the table.
        /// </summary>
        List<PatientOrderInformation> PatientOrderInformations;

        #region Constructors

        public OrdersOverviewWindowController(IntPtr handle) : base(handle) { }

        [Export("initWithCoder:")]
        public OrdersOverviewWindowController(NSCoder coder) : base(coder) { }

        public OrdersOverviewWindowController() : base("OrdersOverviewWindow") { }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // The window may always close; WillClose forwards to OnClose so a caller can end its
            // modal session.
            Window.WindowShouldClose = sender => true;
            Window.WillClose += (object sender, EventArgs e) =>
            {
                OnClose?.Invoke(sender, e);
            };

            var dataSource = this.CreateDataSource();
            tv_ordersTableView.DataSource = dataSource;
            tv_ordersTableView.Delegate = new OrderOverviewTableDelegate(dataSource);
        }

        public void SetData(List<PatientOrderInformation> data)
        {
            PatientOrderInformations = data;
        }

        /// <summary>
        /// Builds the table's rows; without data the source stays empty and the table shows zero
        /// rows. Each patient's name reads Lastname, Firstname, followed by the short date of birth
        /// in parentheses, for example "L, F (short date)". Every entry of that patient becomes one
        /// row sharing this name.
        /// </summary>
        OrderInfoDataSource CreateDataSource()
        {
            OrderInfoDataSource dataSource = new OrderInfoDataSource();

            if (PatientOrderInformations == null)
            {
                return dataSource;
            }

            foreach (PatientOrderInformation patientOrderInformation in PatientOrderInformations)
            {
                // ToString("d") uses the current culture's short date pattern; without a date of
                // birth the parentheses are left out.
                string inBraces = patientOrderInformation.DateOfBirth != null ? " (" + patientOrderInformation.DateOfBirth.ToString("d") + ")" : "";
                string patientFullName = patientOrderInformation.Lastname + ", " + patientOrderInformation.Firstname + inBraces;

                foreach (PatientOrderInformationEntry patientOrderInformationEntry in patientOrderInformation)
                {
                    // Requests are joined with a comma and a space, so requests A and B give "A,
                    // B".
                    dataSource.OrderInfos.Add(new OrderInfo(patientFullName, patientOrderInformationEntry.OrderNumber, String.Join(", ", patientOrderInformationEntry.Requests)));
                }
            }

            return dataSource;
        }

        [Outlet] NSButton btn_ok { get; set; }
        [Outlet] NSTextField lbl_message { get; set; }
        [Outlet] NSScrollView sw_tableScrollView { get; set; }
        [Outlet] NSTableHeaderView thv_ordersTableViewHeader { get; set; }
        [Outlet] NSTableView tv_ordersTableView { get; set; }

        [Action("btn_okClicked:")]
        void btn_okClicked(NSObject sender)
        {
            // Closes the application's key window; when that is this window, WillClose raises
            // OnClose.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        /// <summary>
        /// Disposes each outlet that is set and then nulls it, so a second call finds nothing left
        /// to release.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (lbl_message != null)
            {
                lbl_message.Dispose();
                lbl_message = null;
            }

            if (sw_tableScrollView != null)
            {
                sw_tableScrollView.Dispose();
                sw_tableScrollView = null;
            }

            if (tv_ordersTableView != null)
            {
                tv_ordersTableView.Dispose();
                tv_ordersTableView = null;
            }

            if (thv_ordersTableViewHeader != null)
            {
                thv_ordersTableViewHeader.Dispose();
                thv_ordersTableViewHeader = null;
            }

            if (btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }
        }
    }

    public class OrderInfoDataSource : NSTableViewDataSource
    {
        public List<OrderInfo> OrderInfos = new List<OrderInfo>();

        /// <summary>
        /// The row count equals the number of flattened order entries, so the delegate's row index
        /// falls within OrderInfos.
        /// </summary>
        public override nint GetRowCount(NSTableView tableView)
        {
            return OrderInfos.Count;
        }
    }

    public class OrderOverviewTableDelegate : NSTableViewDelegate
    {
        private const string CellIdentifier = "PatientInfoCell";

        private OrderInfoDataSource DataSource = null;

        public OrderOverviewTableDelegate(OrderInfoDataSource datasource)
        {
            this.DataSource = datasource;
        }

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // This pattern allows you reuse existing views when they are no-longer in use.
            // If the returned view is null, you instance up a new view
            // If a non-null view is returned, you modify it enough to reflect the new data
            NSTextField view = (NSTextField)tableView.MakeView(CellIdentifier, this);
            // New views get the shared identifier so MakeView can hand them out again for later
            // rows; they are plain labels that cannot be edited or selected.
            if (view == null)
            {
                view = new NSTextField();
                view.Identifier = CellIdentifier;
                view.BackgroundColor = NSColor.Clear;
                view.Bordered = false;
                view.Selectable = false;
                view.Editable = false;
            }

            // Setup view based on the column selected
            switch (tableColumn.Title)
            {
                // Columns are matched by their title in the nib; a column with any other title
                // keeps whatever text the reused view last held.
                case "Patient":
                    view.StringValue = DataSource.OrderInfos[(int)row].FullName;
                    break;
                case "Auftrag":
                    view.StringValue = DataSource.OrderInfos[(int)row].Order;
                    break;
                case "Anforderungen":
                    view.StringValue = DataSource.OrderInfos[(int)row].Requirement;
                    break;
            }

            return view;
        }
    }

    public class OrderInfo
    {
        /// <summary>
        /// These empty defaults apply only until the constructor assigns its arguments.
        /// </summary>
        public string FullName { get; set; } = "";
        public string Order { get; set; } = "";
        public string Requirement { get; set; } = "";

        public OrderInfo(string fullName, string order, string requirement)
        {
            FullName = fullName;
            Order = order;
            Requirement = requirement;
        }
    }
}
