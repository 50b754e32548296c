/*
 * Runs a dialog in which the user picks an account type from a pop-up menu filled from
 * InsuranceDataTypes.AccountTypes. After the nib has loaded, a caller calls InitializeMenuItems
 * with the current type. Once the window closes, the caller reads OkClicked and
 * SelectedAccounttype; OnClose is raised from the window's WillClose. The OK button is enabled
 * only while the menu shows an entry whose title matches an account type description. Pressing OK
 * copies that entry's type into SelectedAccounttype before the window closes.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using global::fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types;
    using global::fenlaNex.Core.Api.V2.Request.Order.Prepare;
    using Foundation;
    using AppKit;
    using System;
    using System.Linq;

    [Register("SelectAccounttypeWindowController")]
    public class SelectAccounttypeWindowController : NSWindowController
    {
        /// <summary>
        /// Placeholder menu entry. As long as no account type description equals this text,
        /// selecting it finds no match and keeps OK disabled.
        /// </summary>
        private const string DefaultNoSelectionItemText = "(kein)";

        public event EventHandler OnLoadDone;

        public event EventHandler OnClose;

        public bool OkClicked { get; private set; }

        /// <summary>
        /// Changed only in btn_okClicked. Cancelling leaves the previous value, which is Undefined
        /// on a fresh controller.
        /// </summary>
        public OrderPrepareAccountType SelectedAccounttype = OrderPrepareAccountType.Undefined;

        public SelectAccounttypeWindowController(IntPtr handle)
            : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public SelectAccounttypeWindowController(NSCoder coder)
            : base(coder)
        {
        }

        /// <summary>
        /// Loads the window from the nib named SelectAccounttypeWindow.
        /// </summary>
        public SelectAccounttypeWindowController()
            : base("SelectAccounttypeWindow")
        {
        }

        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_ok { get; set; }

        [Outlet]
        private NSTextField lbl_billingtypes { get; set; }

        [Outlet]
        private NSTextField lbl_message { get; set; }

        [Outlet]
        private NSPopUpButton menu_billingtypes { get; set; }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Always allows closing, so both the title bar close button and KeyWindow.Close lead
            // straight to WillClose and OnClose.
            this.Window.WindowShouldClose = sender =>
            {
                return true;
            };
            this.Window.WillClose += (sender, e) =>
            {
                this.OnClose?.Invoke(sender, e);
            };
        }

        public void InitializeMenuItems(OrderPrepareAccountType currentAccountType)
        {
            this.menu_billingtypes.RemoveAllItems();
            // The placeholder goes in first so that it sits above all account types.
            this.menu_billingtypes.AddItem(DefaultNoSelectionItemText);


            foreach (var accountType in InsuranceDataTypes.AccountTypes)
            {
                this.menu_billingtypes.AddItem(accountType.Description);
            }

            // No preselection happens when currentAccountType is Undefined or has no entry in
            // AccountTypes, even if an entry with type Undefined exists.
            var selectedAccountTypeItem = InsuranceDataTypes.AccountTypes.FirstOrDefault(s => s.AccountType == currentAccountType);
            if (!(selectedAccountTypeItem is null) && selectedAccountTypeItem.AccountType != OrderPrepareAccountType.Undefined)
            {
                // Selects by title, so this relies on descriptions being distinct; with duplicate
                // titles the first matching item is chosen.
                this.menu_billingtypes.SelectItem(selectedAccountTypeItem.Description);
            }

            // The initial OK state mirrors the selection: it is disabled while the placeholder is
            // shown and enabled when a type was preselected.
            this.btn_ok.Enabled = !this.menu_billingtypes.TitleOfSelectedItem.Equals(DefaultNoSelectionItemText);
            this.menu_billingtypes.Activated += this.MenuBillingTypesChanged;
        }

        /// <summary>
        /// Re-evaluates OK on each menu choice by looking up the chosen title among the
        /// descriptions; the placeholder finds nothing, which disables the button.
        /// </summary>
        private void MenuBillingTypesChanged(object sender, EventArgs e)
        {
            var accountTypeItem = InsuranceDataTypes.AccountTypes.FirstOrDefault(s => s.Description.Equals(this.menu_billingtypes.TitleOfSelectedItem));
            this.btn_ok.Enabled = !(accountTypeItem is null);
        }

        public override void WindowDidLoad()
        {
            // OnLoadDone is raised before the base WindowDidLoad runs.
            this.OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
        }

        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            // Closes whichever window is key, which is this dialog while it has focus; OkClicked
            // stays false.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        [Action("btn_okClicked:")]
        private void btn_okClicked(NSObject sender)
        {
            // Uses the same title lookup as MenuBillingTypesChanged. If nothing matches,
            // SelectedAccounttype keeps its value but OkClicked is still set to true.
            var accountTypeItem = InsuranceDataTypes.AccountTypes.FirstOrDefault(s => s.Description.Equals(this.menu_billingtypes.TitleOfSelectedItem));

            if (!(accountTypeItem is null))
            {
                this.SelectedAccounttype = accountTypeItem.AccountType;
            }
            this.OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        /// <summary>
        /// Disposes each designer outlet and sets it to null, so a repeated call skips outlets that
        /// are already released.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (this.lbl_message != null)
            {
                this.lbl_message.Dispose();
                this.lbl_message = null;
            }

            if (this.lbl_billingtypes != null)
            {
                this.lbl_billingtypes.Dispose();
                this.lbl_billingtypes = null;
            }

            if (this.menu_billingtypes != null)
            {
                this.menu_billingtypes.Dispose();
                this.menu_billingtypes = null;
            }

            if (this.btn_cancel != null)
            {
                this.btn_cancel.Dispose();
                this.btn_cancel = null;
            }

            if (this.btn_ok != null)
            {
                this.btn_ok.Dispose();
                this.btn_ok = null;
            }
        }
    }
}
