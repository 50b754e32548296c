/*
 * Shows a popup listing doctors and reports which one the user picked. The caller sets DoctorInfos
 * before the window loads, because WindowDidLoad fills the popup from that list. After OnClose
 * fires, the caller reads OkClicked and SelectedDoctorInfo. Both buttons close the key window, but
 * only OK sets OkClicked first, so cancelling or closing the window another way leaves it false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using Foundation;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Process
{
	[Register("ChooseDoctorWindowController")]
	public class ChooseDoctorWindowController : NSWindowController
	{
		private const string DefaultNoSelectionItem = "kein";
		public ChooseDoctorWindowController(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public ChooseDoctorWindowController(NSCoder coder) : base(coder)
		{
		}

		public ChooseDoctorWindowController() : base("ChooseDoctorWindow")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			// Lets the window close unconditionally and forwards the close to OnClose, which is
			// how callers learn that the choice is final.
			Window.WindowShouldClose = new NSObjectPredicate(_ => true);
			Window.WillClose += (sender, e) => OnClose?.Invoke(sender, e);
		}

		public override void WindowDidLoad()
		{
			base.WindowDidLoad();
			menu_cardTerminals.RemoveAllItems();
			// The placeholder is added first, so it always sits at index 0, ahead of every doctor
			// entry.
			menu_cardTerminals.AddItem(DefaultNoSelectionItem);
			foreach (var doctorTitle in DoctorInfos.Select(c => c.ToString()))
				menu_cardTerminals.Menu.AddItem(new NSMenuItem(doctorTitle));
			AddEvents();
		}

		public List<DoctorInfo> DoctorInfos { get; internal set; }

		/// <summary>
		/// Index 0 is the placeholder, so popup index 2 maps to DoctorInfos[1]; choosing the
		/// placeholder yields null.
		/// </summary>
		public DoctorInfo SelectedDoctorInfo => menu_cardTerminals.TitleOfSelectedItem.Equals(DefaultNoSelectionItem) ? null : DoctorInfos[(int)menu_cardTerminals.IndexOfSelectedItem - 1];

		public bool OkClicked { get; private set; }

		public event EventHandler OnClose;

		private void btn_okClicked()
		{
			OkClicked = true;
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		private void btn_cancelClicked()
		{
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		private void AddEvents()
		{
			btn_ok.Activated += (_, __) => btn_okClicked();
			btn_cancel.Activated += (_, __) => btn_cancelClicked();
		}
		#region Computer Generated UI Reference Code

		[Outlet]
		private NSButton btn_cancel { get; set; }

		[Outlet]
		private NSButton btn_ok { get; set; }

		[Outlet]
		private NSPopUpButton menu_cardTerminals { get; set; }

		// Released when the owning view controller is released.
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

		#endregion
	}
}
