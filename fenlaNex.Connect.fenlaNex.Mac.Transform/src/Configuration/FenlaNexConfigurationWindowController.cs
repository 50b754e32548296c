/*
 * Builds a macOS settings window for the server address, login, workstation name, entry point,
 * screening fields, printers, label output and connection timeout, and exposes each setting as a
 * property that reads or writes its control directly. WindowDidLoad fills the pop-up menus, raises
 * OnLoadDone and then wires the control handlers, so menu-based setters only work once that load
 * has run. Closing the window by any route raises OnClose, and OkClicked tells whether the OK
 * validation passed first. Per-document printers come from an awaited OnGetAvailableDocumentTypes
 * handler and a modal ManagePrintersWindowController, whose results are merged into the two public
 * dictionaries.
 */
using AppKit;
using Foundation;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using fenlaNex.Connect.fenlaNex.BL.Transform;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;
using fenlaNex.Connect.fenlaNex.BL.Services;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
	/// <summary>
	/// Registers the class with the Objective-C runtime under this name so the nib can instantiate
	/// it.
	/// </summary>
	[Foundation.Register("FenlaNexConfigurationWindowController")]
	public class FenlaNexConfigurationWindowController : NSWindowController
	{
		/// <summary>
		/// Returns a Task so the button handler can await the subscriber; the subscriber fills
		/// e.DocumentTypes, and leaving it null is treated as a failed server call.
		/// </summary>
		public delegate System.Threading.Tasks.Task GetAvailableDocumentTypesEvent(object sender, DocumentTypeEventArgs e);
		/// <summary>
		/// Maps a document type id to a printer name; this class only adds or overwrites entries,
		/// and only when the printer dialog is confirmed with OK.
		/// </summary>
		public Dictionary<string, string> DocumentTypePrinters { get; private set; } = new Dictionary<string, string>();

		/// <summary>
		/// Maps a document type id to its paper format; ids missing here are shown as A4 in the
		/// printer dialog.
		/// </summary>
		public Dictionary<string, PaperFormat> DocumentTypePaperFormats { get; private set; } = new Dictionary<string, PaperFormat>();

		public FenlaNexConfigurationWindowController(IntPtr handle) : base(handle)
		{
		}

		[Foundation.Export("initWithCoder:")]
		public FenlaNexConfigurationWindowController(Foundation.NSCoder coder) : base(coder)
		{
		}

		/// <summary>
		/// Loads the window from the nib named "FenlaNexConfigurationWindow".
		/// </summary>
		public FenlaNexConfigurationWindowController() : base("FenlaNexConfigurationWindow")
		{
		}

		/// <summary>
		/// The getter trims surrounding whitespace and turns a null field value into an empty
		/// string, so the OK validation sees the trimmed text.
		/// </summary>
		public string ServerAddress
		{
			get
			{
				return tf_address.StringValue?.Trim() ?? "";
			}
			set
			{
				tf_address.StringValue = value == null ? string.Empty : value;
			}
		}

		public string Username
		{
			get
			{
				return tf_username.StringValue;
			}
			set
			{
				tf_username.StringValue = value;
			}
		}

		public string Password
		{
			get
			{
				return tf_password.StringValue;
			}
			set
			{
				tf_password.StringValue = value;
			}
		}

		public string Workstation
		{
			get
			{
				return tf_nameofworkplace.StringValue;
			}
			set
			{
				tf_nameofworkplace.StringValue = value;
			}
		}

		/// <summary>
		/// Setting this only changes the checkbox; the timeout controls are enabled or disabled
		/// only by cb_fenlanexDataClicked when the user clicks it.
		/// </summary>
		public bool ReceiveData
		{
			get
			{
				return cb_fenlanexData.State == NSCellStateValue.On;
			}
			set
			{
				cb_fenlanexData.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
			}
		}

		/// <summary>
		/// Placeholder title placed first in both printer menus; the printer getters turn it into
		/// an empty string, meaning no printer.
		/// </summary>
		private const string DefaultNoSelectionPrinter = "(kein)";
		/// <summary>
		/// The getter reads the stepper, not the text field. The setter writes both controls, but a
		/// value outside the stepper's MinValue..MaxValue is replaced by
		/// DefaultSignalRConnectionTimeout (10) in both.
		/// </summary>
		public int SignalRConnectionTimeout
		{
			get
			{
				return stepper_signalRConnectionTimeout.IntValue;
			}
			set
			{
				if (value >= stepper_signalRConnectionTimeout.MinValue && value <= stepper_signalRConnectionTimeout.MaxValue)
				{
					txt_signalRConnectionTimeout.StringValue = value.ToString();
					stepper_signalRConnectionTimeout.IntValue = value;
				}
				else
				{
					txt_signalRConnectionTimeout.StringValue = DefaultSignalRConnectionTimeout.ToString();
					stepper_signalRConnectionTimeout.IntValue = DefaultSignalRConnectionTimeout;
				}
			}
		}

		/// <summary>
		/// Returns an empty string when nothing or the placeholder is selected.
		/// </summary>
		public string DefaultPrinter
		{
			get
			{
				var selectedPrinter = menu_defaultPrinter.TitleOfSelectedItem;
				if (string.IsNullOrEmpty(selectedPrinter) || selectedPrinter.Equals(DefaultNoSelectionPrinter))
				{
					return string.Empty;
				}
				else
				{
					return selectedPrinter;
				}
			}
			set
			{
				// An empty value keeps the current selection; a non-empty name is selected by
				// title.
				if (!string.IsNullOrEmpty(value))
				{
					menu_defaultPrinter.SelectItem(value);
				}

				// If no item is selected afterwards, for example because a saved printer name is
				// not in the menu, the placeholder is selected so the menu never stays without a
				// selection.
				if (menu_defaultPrinter.IndexOfSelectedItem < 0)
				{
					menu_defaultPrinter.SelectItem(DefaultNoSelectionPrinter);
				}
			}
		}

		public PaperFormat DefaultPrinterFormat
		{
			get
			{
				// First throws if the selected title matches no paper format item, for example
				// when nothing is selected.
				var paperFormat = SelectionListItems.PaperFormatItems.First(fi => fi.DisplayValue.Equals(menu_defaultPrinterPaperFormat.TitleOfSelectedItem));
				return paperFormat.Value;
			}
			set
			{
				// Unknown formats fall back to the first entry of PaperFormatItems.
				var paperFormatSelection = SelectionListItems.PaperFormatItems.FirstOrDefault(fi => fi.Value == value);
				if (paperFormatSelection == null)
				{
					menu_defaultPrinterPaperFormat.SelectItem(SelectionListItems.PaperFormatItems.First().DisplayValue);
				}
				else
				{
					menu_defaultPrinterPaperFormat.SelectItem(paperFormatSelection.DisplayValue);
				}
			}
		}

		/// <summary>
		/// Works like DefaultPrinter but on the label printer menu, with the same placeholder
		/// fallback.
		/// </summary>
		public string DefaultPrinterForLabels
		{
			get
			{
				var selectedPrinter = menu_defaultPrinterLabels.TitleOfSelectedItem;
				if (string.IsNullOrEmpty(selectedPrinter) || selectedPrinter.Equals(DefaultNoSelectionPrinter))
				{
					return string.Empty;
				}
				else
				{
					return selectedPrinter;
				}
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					menu_defaultPrinterLabels.SelectItem(value);
				}

				if (menu_defaultPrinterLabels.IndexOfSelectedItem < 0)
				{
					menu_defaultPrinterLabels.SelectItem(DefaultNoSelectionPrinter);
				}
			}
		}

		/// <summary>
		/// These titles both fill menu_entryPoint and are matched by the EntryPoint getter and
		/// UpdateScreeningControls, so a change here affects all three.
		/// </summary>
		const string EntryPointText_Patient = "Patientendaten";
		const string EntryPointText_Requests = "Anforderungen";
		const string EntryPointText_OrderData = "Auftragsdaten";
		const string EntryPointText_Screening = "Screening";

		/// <summary>
		/// Fallback used by the SignalRConnectionTimeout setter for out-of-range values.
		/// </summary>
		private const int DefaultSignalRConnectionTimeout = 10;
		/// <summary>
		/// The getter maps the selected menu title back to the enum and throws for any other title,
		/// including no selection.
		/// </summary>
		public OrderEntryInitStep EntryPoint
		{
			get
			{
				switch (menu_entryPoint.TitleOfSelectedItem)
				{
					case EntryPointText_Patient:
						{
							return OrderEntryInitStep.Patient;
						}
					case EntryPointText_OrderData:
						{
							return OrderEntryInitStep.OrderData;
						}
					case EntryPointText_Requests:
						{
							return OrderEntryInitStep.Requests;
						}
					case EntryPointText_Screening:
						{
							return OrderEntryInitStep.Screening;
						}
					default:
						{
							throw new InvalidOperationException("Entry point selection not handled in EntryPoint.get()");
						}
				}
			}
			set
			{
				switch (value)
				{
					case OrderEntryInitStep.Patient:
						{
							menu_entryPoint.SelectItem(EntryPointText_Patient);
							break;
						}
					case OrderEntryInitStep.OrderData:
						{
							menu_entryPoint.SelectItem(EntryPointText_OrderData);
							break;
						}
					case OrderEntryInitStep.Requests:
						{
							menu_entryPoint.SelectItem(EntryPointText_Requests);
							break;
						}
					// PatientIndex has no menu entry of its own and shows as Patient, so after a
					// round trip through the window it is read back as Patient.
					case OrderEntryInitStep.PatientIndex:
						{
							menu_entryPoint.SelectItem(EntryPointText_Patient);
							break;
						}
					case OrderEntryInitStep.Screening:
						{
							menu_entryPoint.SelectItem(EntryPointText_Screening);
							break;
						}
					default:
						{
							throw new ArgumentException("Entry point value not handled in EntryPoint.set()");
						}
				}

				// Selecting an item in code does not raise the menu's Activated event, so the
				// screening fields' enabled state is refreshed here.
				UpdateScreeningControls();
			}
		}

		public string SenderIdentForScreening
		{
			get
			{
				return tf_senderIdentForScreening.StringValue;
			}
			set
			{
				tf_senderIdentForScreening.StringValue = value;
			}
		}

		public string TemplateKeyForScreening
		{
			get
			{
				return tf_templateKeyForScreening.StringValue;
			}
			set
			{
				tf_templateKeyForScreening.StringValue = value;
			}
		}

		public bool OpenScreeningOrderAfterTransmit
		{
			get
			{
				return chb_openOrderViewForScreening.State == NSCellStateValue.On;
			}
			set
			{
				chb_openOrderViewForScreening.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
			}
		}

		/// <summary>
		/// Read-only; it is changed through LabelDpi. An item value of 0 means PDF and any other
		/// value means RAW, and First throws if the selected title matches no item.
		/// </summary>
		public LoginRequestLabelFormat LabelOutputFormat
		{
			get
			{
				var dpiString = menu_labelOutputFormat.TitleOfSelectedItem;
				var output = SelectionListItems.LabelOutputFormatItems.First(fi => fi.DisplayValue.Equals(dpiString));
				return output.Value == 0 ? LoginRequestLabelFormat.PDF : LoginRequestLabelFormat.RAW;
			}
		}

		/// <summary>
		/// The item value doubles as the DPI. The getter returns 0 when the selected title matches
		/// no item, which LabelOutputFormat would treat as PDF.
		/// </summary>
		public int LabelDpi
		{
			get
			{
				var dpiString = menu_labelOutputFormat.TitleOfSelectedItem;
				var output = SelectionListItems.LabelOutputFormatItems.FirstOrDefault(fi => fi.DisplayValue.Equals(dpiString));
				return output?.Value ?? 0;
			}
			set
			{
				// Values with no matching item fall back to the first entry of
				// LabelOutputFormatItems.
				var output = SelectionListItems.LabelOutputFormatItems.FirstOrDefault(fi => fi.Value == value);
				if (output != null)
				{
					menu_labelOutputFormat.SelectItem(output.DisplayValue);
				}
				else
				{
					menu_labelOutputFormat.SelectItem(SelectionListItems.LabelOutputFormatItems.First().DisplayValue);
				}
			}
		}

		/// <summary>
		/// Set to true only by btn_okClicked after validation passes; it stays false when the
		/// window is closed with Cancel or the close button.
		/// </summary>
		public bool OkClicked = false;
		public event EventHandler OnTestServerSettings;
		public event GetAvailableDocumentTypesEvent OnGetAvailableDocumentTypes;

		public event EventHandler OnLoadDone;
		public event EventHandler OnClose;

		/// <summary>
		/// WindowShouldClose always allows closing, and WillClose is forwarded as OnClose, so
		/// OnClose fires for OK, Cancel and the title bar close button alike.
		/// </summary>
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			Window.WindowShouldClose = (sender) =>
			{
				Debug.WriteLine("WindowShouldClose");
				return true;
			};

			Window.WillClose += (object sender, EventArgs e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}

		/// <summary>
		/// The menus are filled before OnLoadDone so that handlers setting printer, format or
		/// entry-point properties find their items. The control handlers are wired last.
		/// </summary>
		public override void WindowDidLoad()
		{
			InitializeMenuItems();

			OnLoadDone?.Invoke(this, EventArgs.Empty);

			base.WindowDidLoad();
			AddEvents();
		}

		void btn_okClicked(NSObject sender)
		{
			if (string.IsNullOrWhiteSpace(ServerAddress) || !Uri.TryCreate(ServerAddress, UriKind.Absolute, out _) ||
				(!ServerAddress.ToUpper().StartsWith("HTTP://") && !ServerAddress.ToUpper().StartsWith("HTTPS://")))
			{
				MessageDialogHandler.ShowValidationErrorDialog("Sie haben keine oder eine ungültige Server-Adresse eingegeben. Stellen Sie sicher, dass die Adresse mit http:// oder https:// beginnt.");
			}
			else if (string.IsNullOrWhiteSpace(Workstation))
			{
				MessageDialogHandler.ShowValidationErrorDialog("Sie haben keine Bezeichnung für den Arbeitsplatz eingetragen. Bitte ergänzen Sie diese Angabe.");
			}
			else
			{
				OkClicked = true;
				// Closes the key window, which is taken to be this window; WillClose then raises
				// OnClose.
				NSApplication.SharedApplication.KeyWindow.Close();
			}
		}

		void btn_cancelClicked(NSObject sender)
		{
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		void btn_testServerSettingsClicked(NSObject sender)
		{
			OnTestServerSettings?.Invoke(sender, EventArgs.Empty);
		}

		void menu_entryPointChanged(NSObject sender)
		{
			UpdateScreeningControls();
		}

		/// <summary>
		/// Enables the sender ident, template key and open-order checkbox only while Screening is
		/// the selected entry point.
		/// </summary>
		void UpdateScreeningControls()
		{
			bool screeningSelected = menu_entryPoint.TitleOfSelectedItem.Equals(EntryPointText_Screening);
			this.tf_senderIdentForScreening.Enabled = screeningSelected;
			this.tf_templateKeyForScreening.Enabled = screeningSelected;
			this.chb_openOrderViewForScreening.Enabled = screeningSelected;
		}

		/// <summary>
		/// Awaits the subscriber for the document types. A null list shows a connection or login
		/// error, an empty list shows an info message, and otherwise each type is shown with its
		/// stored printer, or "" and A4 when none is stored.
		/// </summary>
		async System.Threading.Tasks.Task btn_setDocumentPrinterClicked(NSObject sender)
		{
			DocumentTypeEventArgs eventArgs = new DocumentTypeEventArgs();
			await OnGetAvailableDocumentTypes?.Invoke(sender, eventArgs);
			var documentTypes = eventArgs.DocumentTypes;

			if (documentTypes == null)
			{
				MessageDialogHandler.ShowErrorDialog("Der Server konnte nicht erreicht werden oder Ihre Anmeldedaten sind nicht korrekt.");
				return;
			}
			if (documentTypes.Count == 0)
			{
				MessageDialogHandler.ShowInfoDialog("Es sind keine konfigurierbaren Dokumente für Sie vorhanden..");
				return;
			}

			if (documentTypes.Count > 0)
			{
				var documents = new List<DocumentInformation>();
				foreach (DocumentType doc in documentTypes)
				{
					documents.Add(new DocumentInformation()
					{
						Id = doc.Id,
						Group = doc.Group,
						Name = doc.Name,
						PrinterId = this.DocumentTypePrinters.ContainsKey(doc.Id) ? this.DocumentTypePrinters[doc.Id] : "",
						PaperFormat = this.DocumentTypePaperFormats.ContainsKey(doc.Id) ? this.DocumentTypePaperFormats[doc.Id] : PaperFormat.A4
					});
				}

				// The dialog runs modally; the using block disposes its controller only after
				// RunModalForWindow returns.
				using (var window = new ManagePrintersWindowController() { Documents = documents })
				{
					window.OnClose += (object senderObject, EventArgs e) =>
					{
						// Only a confirmed dialog copies each document's printer and paper format
						// back, adding new ids and overwriting existing ones.
						if (window.OkClicked)
						{
							foreach (DocumentInformation doc in window.Documents)
							{
								if (!this.DocumentTypePrinters.ContainsKey(doc.Id))
								{
									this.DocumentTypePrinters.Add(doc.Id, doc.PrinterId);
								}
								else
								{
									this.DocumentTypePrinters[doc.Id] = doc.PrinterId;
								}
								if (!this.DocumentTypePaperFormats.ContainsKey(doc.Id))
								{
									this.DocumentTypePaperFormats.Add(doc.Id, doc.PaperFormat);
								}
								else
								{
									this.DocumentTypePaperFormats[doc.Id] = doc.PaperFormat;
								}
							}
						}

						// StopModal runs on every close, confirmed or not, because otherwise
						// RunModalForWindow below would not return.
						NSApplication.SharedApplication.StopModal();
					};

					NSApplication.SharedApplication.RunModalForWindow(window.Window);
				}
			}
		}

		/// <summary>
		/// The timeout text field and stepper are only editable while receiving data is checked.
		/// </summary>
		void cb_fenlanexDataClicked(NSObject sender)
		{
			this.txt_signalRConnectionTimeout.Enabled = this.cb_fenlanexData.State == NSCellStateValue.On;
			this.stepper_signalRConnectionTimeout.Enabled = this.cb_fenlanexData.State == NSCellStateValue.On;
		}

		/// <summary>
		/// Runs on each text change. Non-numeric input, or a number outside the stepper range, is
		/// replaced with the stepper's current value. For example, clearing the field or typing
		/// "abc" restores the previous value at once.
		/// </summary>
		void txt_signalRConnectionTimeoutDidChange(NSObject sender)
		{
			string value = this.txt_signalRConnectionTimeout.StringValue;

			if (int.TryParse(value, out int result))
			{
				if (result < this.stepper_signalRConnectionTimeout.MinValue || result > this.stepper_signalRConnectionTimeout.MaxValue)
				{
					this.txt_signalRConnectionTimeout.StringValue = this.stepper_signalRConnectionTimeout.IntValue.ToString();
				}
				else
				{
					this.stepper_signalRConnectionTimeout.IntValue = result;
				}
			}
			else
			{
				this.txt_signalRConnectionTimeout.StringValue = this.stepper_signalRConnectionTimeout.IntValue.ToString();
			}
		}

		/// <summary>
		/// Keeps the text field in sync when the stepper arrows change the value.
		/// </summary>
		void stepper_signalRConnectionTimeoutClicked(NSObject sender)
		{
			this.txt_signalRConnectionTimeout.StringValue = this.stepper_signalRConnectionTimeout.IntValue.ToString();
		}

		/// <summary>
		/// Prints a form test page on the default printer with its selected paper format, never as
		/// raw data.
		/// </summary>
		void btn_pageprint_formular_clicked(NSObject sender)
		{
			PrintTestPage(DefaultPrinter, DefaultPrinterFormat, false);
		}

		/// <summary>
		/// Sends a raw print when the label format is not PDF; A4 is passed for labels regardless
		/// of the form paper format.
		/// </summary>
		void btn_pageprint_label_clicked(NSObject sender)
		{
			var rawPrint = LabelOutputFormat == LoginRequestLabelFormat.RAW;

			PrintTestPage(DefaultPrinterForLabels, PaperFormat.A4, rawPrint);
		}

		/// <summary>
		/// The printer must be among the installed printers at click time, which are re-read here
		/// rather than taken from the menu. The user then picks a file in an open panel.
		/// </summary>
		private void PrintTestPage(string printerName, PaperFormat paperFormat, bool rawPrint)
		{
			var printers = NSPrinter.PrinterNames;
			if (string.IsNullOrEmpty(printerName) || !printers.Contains(printerName))
			{
				MessageDialogHandler.ShowWarnDialog("Sie müssen zunächst einen vorhandenen Drucker auswählen, um eine Testseite drucken zu können.");
				return;
			}

			var dlg = NSOpenPanel.OpenPanel;
			dlg.CanChooseFiles = true;
			dlg.CanChooseDirectories = false;

			int result = (int)dlg.RunModal();

			// A response of 1 means the panel was confirmed; the first selected file is printed.
			if (result == 1 && dlg.Urls.Any())
			{
				var url = dlg.Urls.First();
				PrintDocument(url, printerName, paperFormat, rawPrint);
			}
		}

		/// <summary>
		/// Checks the file still exists, then reports success or failure based on the bool returned
		/// by PrinterHandler.PrintWithTerminalTask.
		/// </summary>
		private void PrintDocument(Foundation.NSUrl url, string printerName, PaperFormat paperFormat, bool rawPrint)
		{
			if (File.Exists(url.Path))
			{
				var printerHandler = new PrinterHandler(url.Path, printerName, paperFormat, rawPrint);
				if (printerHandler.PrintWithTerminalTask())
				{
					MessageDialogHandler.ShowInfoDialog("Der Druck der Testseite war erfolgreich.");
				}
				else
				{
					MessageDialogHandler.ShowErrorDialog("Der Druck der Testseite war nicht erfolgreich.");
				}
			}
			else
			{
				MessageDialogHandler.ShowWarnDialog("Die ausgewählte Datei existiert nicht!");
			}
		}

		/// <summary>
		/// Clears and refills every pop-up menu. The placeholder is added first in both printer
		/// menus, so it sits at index 0. The printer list is the one installed when the window
		/// loads.
		/// </summary>
		private void InitializeMenuItems()
		{
			var entryPoints = new string[] { EntryPointText_Patient, EntryPointText_OrderData, EntryPointText_Requests, EntryPointText_Screening };
			menu_entryPoint.RemoveAllItems();
			menu_entryPoint.AddItems(entryPoints);

			var printerNames = NSPrinter.PrinterNames;
			menu_defaultPrinter.RemoveAllItems();
			menu_defaultPrinter.AddItem(DefaultNoSelectionPrinter);
			menu_defaultPrinterLabels.RemoveAllItems();
			menu_defaultPrinterLabels.AddItem(DefaultNoSelectionPrinter);
			foreach (var item in printerNames)
			{
				menu_defaultPrinter.AddItem(item);
				menu_defaultPrinterLabels.AddItem(item);
			}

			menu_defaultPrinterPaperFormat.RemoveAllItems();
			foreach (var item in SelectionListItems.PaperFormatItems)
			{
				menu_defaultPrinterPaperFormat.AddItem(item.DisplayValue);
			}

			menu_labelOutputFormat.RemoveAllItems();
			foreach (var item in SelectionListItems.LabelOutputFormatItems)
			{
				menu_labelOutputFormat.AddItem(item.DisplayValue);
			}
		}

		/// <summary>
		/// Connects each control's Activated or Changed event to its handler. It is called once
		/// from WindowDidLoad; a second call would register every handler twice.
		/// </summary>
		private void AddEvents()
		{
			this.btn_ok.Activated += (object sender, EventArgs e) => { this.btn_okClicked(sender as NSObject); };
			this.btn_cancel.Activated += (object sender, EventArgs e) => { this.btn_cancelClicked(sender as NSObject); };
			this.btn_testServerSettings.Activated += (object sender, EventArgs e) => { this.btn_testServerSettingsClicked(sender as NSObject); };
			this.menu_entryPoint.Activated += (object sender, EventArgs e) => { this.menu_entryPointChanged(sender as NSObject); };
			this.btn_pageprint_formular.Activated += (object sender, EventArgs e) => { this.btn_pageprint_formular_clicked(sender as NSObject); };
			this.btn_pageprint_label.Activated += (object sender, EventArgs e) => { this.btn_pageprint_label_clicked(sender as NSObject); };
			// Async lambda so the document printer handler can await the subscriber.
			this.btn_setDocumentPrinter.Activated += async (object sender, EventArgs e) => { await this.btn_setDocumentPrinterClicked(sender as NSObject); };
			this.cb_fenlanexData.Activated += (object sender, EventArgs e) => { this.cb_fenlanexDataClicked(sender as NSObject); };
			this.txt_signalRConnectionTimeout.Changed += (object sender, EventArgs e) => { this.txt_signalRConnectionTimeoutDidChange(sender as NSObject); };
			this.stepper_signalRConnectionTimeout.Activated += (object sender, EventArgs e) => { this.stepper_signalRConnectionTimeoutClicked(sender as NSObject); };
		}

		/// <summary>
		/// Outlets are set from the nib when the window loads, so the setting properties above only
		/// work after that load.
		/// </summary>
		[Foundation.Outlet]
		NSButton btn_cancel { get; set; }

		[Foundation.Outlet]
		NSButton btn_ok { get; set; }

		[Foundation.Outlet]
		NSButton btn_pageprint_formular { get; set; }

		[Foundation.Outlet]
		NSButton btn_pageprint_label { get; set; }

		[Foundation.Outlet]
		NSButton btn_setDocumentPrinter { get; set; }

		[Foundation.Outlet]
		NSButton btn_testServerSettings { get; set; }

		[Foundation.Outlet]
		NSButton cb_fenlanexData { get; set; }

		[Foundation.Outlet]
		NSButton chb_openOrderViewForScreening { get; set; }

		[Foundation.Outlet]
		NSPopUpButton menu_defaultPrinter { get; set; }

		[Foundation.Outlet]
		NSPopUpButton menu_defaultPrinterLabels { get; set; }

		[Foundation.Outlet]
		NSPopUpButton menu_defaultPrinterPaperFormat { get; set; }

		[Foundation.Outlet]
		NSPopUpButton menu_entryPoint { get; set; }

		[Foundation.Outlet]
		NSPopUpButton menu_labelOutputFormat { get; set; }

		[Foundation.Outlet]
		NSStepper stepper_signalRConnectionTimeout { get; set; }

		[Foundation.Outlet]
		NSTextField tf_address { get; set; }

		[Foundation.Outlet]
		NSTextField tf_nameofworkplace { get; set; }

		/// <summary>
		/// Secure field, so the password is masked while it is typed.
		/// </summary>
		[Foundation.Outlet]
		NSSecureTextField tf_password { get; set; }

		[Foundation.Outlet]
		NSTextField tf_senderIdentForScreening { get; set; }

		[Foundation.Outlet]
		NSTextField tf_templateKeyForScreening { get; set; }

		[Foundation.Outlet]
		NSTextField tf_username { get; set; }

		[Foundation.Outlet]
		NSTextField txt_signalRConnectionTimeout { get; set; }
	}
}
