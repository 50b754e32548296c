/*
 * Shows a dialog that lists the card terminals handed in through Terminals, with a leading "kein"
 * entry meaning no choice, and an optional checkbox for saving the pick as standard. The caller
 * must set Terminals and ShowStandardOption before the window loads, because WindowDidLoad builds
 * the popup and checkbox from them only once. OK sets OkClicked and closes the key window, while
 * cancel only closes it. Either way WillClose raises OnClose, and the caller can then read
 * SelectedTerminal and SaveAsStandard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using Foundation;
using fenlaNex.Connect.TI.Services.Soap.EventService;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register("ChooseTerminalWindowController")]
	public class ChooseTerminalWindowController : NSWindowController
	{
		/// <summary>
		/// Title of the no-selection entry; SelectedTerminal compares the selected title against
		/// it, so it must stay at popup index 0, ahead of the terminal entries.
		/// </summary>
		const string DefaultNoSelectionItem = "kein";
		List<CardService.TerminalSelectionSoap> terminalSelectionItems;
		private bool showAsStandardOption = false;

		public ChooseTerminalWindowController(IntPtr handle) : base(handle) { }

		[Export("initWithCoder:")]
		public ChooseTerminalWindowController(NSCoder coder) : base(coder) { }

		public ChooseTerminalWindowController() : base("ChooseTerminalWindow") { }

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			this.Window.WindowShouldClose = _ => true;
			Window.WillClose += (object sender, EventArgs e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}

		public override void WindowDidLoad()
		{
			base.WindowDidLoad();

			// Terminals must already be set; a null list throws here. The wrapped items supply the
			// popup titles through ToString.
			terminalSelectionItems = Terminals.Select(terminal => new CardService.TerminalSelectionSoap(terminal)).ToList();

			menu_cardTerminals.RemoveAllItems();
			menu_cardTerminals.AddItem(DefaultNoSelectionItem);
			menu_cardTerminals.AddItems(terminalSelectionItems.Select(c => c.ToString()).ToArray());

			// The flag is read only here, so setting ShowStandardOption after the window has
			// loaded does not change the checkbox.
			chb_asStandardTerminal.Hidden = !showAsStandardOption;
			AddEvents();
		}

		public List<CardTerminal> Terminals { get; set; }

		public bool ShowStandardOption
		{
			get => showAsStandardOption;
			set => showAsStandardOption = value;
		}

		public bool SaveAsStandard
		{
			get => chb_asStandardTerminal.State == NSCellStateValue.On;
			private set => chb_asStandardTerminal.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
		}

		public CardTerminal SelectedTerminal
		{
			get
			{
				// Index 0 is "kein", so popup index i maps to Terminals[i - 1]; for example,
				// selecting the third entry (index 2) returns Terminals[1].
				return menu_cardTerminals.TitleOfSelectedItem.Equals(DefaultNoSelectionItem) ? null : Terminals[(int)menu_cardTerminals.IndexOfSelectedItem - 1];

			}
		}

		public bool OkClicked { get; private set; }

		public event EventHandler OnClose;

		void btn_okClicked()
		{
			// OkClicked is set before the close, so OnClose handlers, which run from WillClose,
			// already see it.
			OkClicked = true;
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		void btn_cancelClicked()
		{
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		private void AddEvents()
		{
			btn_ok.Activated += (_, __) => btn_okClicked();
			btn_cancel.Activated += (_, __) => btn_cancelClicked();
		}

		[Outlet]
		private NSButton btn_cancel { get; set; }

		[Outlet]
		private NSButton btn_ok { get; set; }

		[Outlet]
		private NSButton chb_asStandardTerminal { get; set; }

		[Outlet]
		private NSPopUpButton menu_cardTerminals { get; set; }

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
			if (chb_asStandardTerminal != null)
			{
				chb_asStandardTerminal.Dispose();
				chb_asStandardTerminal = null;
			}
		}
	}
}
