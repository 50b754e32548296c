/*
 * Controller for a dialog that lets the user pick one card terminal or none. The caller assigns
 * Terminals before the window loads; WindowDidLoad fills the pop-up with a leading "kein" entry
 * followed by one entry per terminal, then wires the two buttons. OK sets OkClicked and closes the
 * key window, and Cancel only closes it; either way the close is passed on through OnClose, after
 * which the caller can read OkClicked and SelectedTerminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation;

using SI = fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration;
using TI = fenlaNex.Connect.TI.Services.Soap.EventService;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Configuration
{
    [Register("ChooseTerminalEArztWindowController")]
    public class ChooseTerminalEArztWindowController : AppKit.NSWindowController
    {
        /// <summary>
        /// Sentinel title placed at index 0 of the pop-up; selecting it means no terminal.
        /// </summary>
        private const string DefaultNoSelectionItem = "kein";
        private List<SI.TerminalSelectionSoap> terminalSelectionItems;

        [Outlet]
        private AppKit.NSButton btn_cancel { get; set; }

        [Outlet]
        private AppKit.NSButton btn_ok { get; set; }

        [Outlet]
        private AppKit.NSPopUpButton menu_cardTerminals { get; set; }

        public ChooseTerminalEArztWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public ChooseTerminalEArztWindowController(NSCoder coder) : base(coder)
        {
        }

        public ChooseTerminalEArztWindowController() : base("ChooseTerminalEArztWindow")
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Closing is always allowed, and every close, whether by OK, Cancel or the title bar,
            // is forwarded to OnClose subscribers.
            Window.WindowShouldClose = (sender) => true;
            Window.WillClose += (sender, e) => { OnClose?.Invoke(sender,e); };
        }

        public override void WindowDidLoad()
        {
            base.WindowDidLoad();
            // Terminals must be set before this runs; each terminal is wrapped so that its
            // ToString supplies the pop-up title.
            terminalSelectionItems = Terminals.Select(terminal => new SI.TerminalSelectionSoap(terminal)).ToList();
            
            menu_cardTerminals.RemoveAllItems();
            menu_cardTerminals.AddItem(ChooseTerminalEArztWindowController.DefaultNoSelectionItem);
            menu_cardTerminals.AddItems(terminalSelectionItems.Select(c => c.ToString()).ToArray());
            AddEvents();
        }


        public List<TI.CardTerminal> Terminals { get; internal set; }
        public TI.CardTerminal SelectedTerminal
        {
            get
            {
                // The sentinel shifts every terminal down by one, so pop-up index 2 maps to
                // Terminals[1]; the sentinel title yields null.
                return (menu_cardTerminals.TitleOfSelectedItem.Equals(DefaultNoSelectionItem))?
                    null: Terminals[(int)menu_cardTerminals.IndexOfSelectedItem - 1];
            }
        }
        public bool OkClicked { get; private set; }

        public event EventHandler OnClose;

        private void btn_okClicked()
        {
            // Set before closing so OnClose handlers already see true; closing the window any
            // other way leaves it false.
            OkClicked = true;
            AppKit.NSApplication.SharedApplication.KeyWindow.Close();
        }

        private void btn_cancelClicked()
        {            
            AppKit.NSApplication.SharedApplication.KeyWindow.Close();
        }

        private void AddEvents()
        {
            btn_ok.Activated += (_, __) => { btn_okClicked(); };
            btn_cancel.Activated += (_,__) => { btn_cancelClicked(); };
        }

        private void ReleaseDesignerOutlets()
        {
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
            if (menu_cardTerminals != null)
            {
                menu_cardTerminals.Dispose();
                menu_cardTerminals = null;
            }
        }
    }

}
