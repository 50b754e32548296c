/*
 * Shows the GDT import settings dialog on macOS and converts between its AppKit controls and typed
 * configuration values. Callers read and write the settings through properties. These map enum
 * values to pop-up titles, taken from local constants or from the display values in
 * ImportSelectionListItems, and map bools to checkbox states. When the window loads, the
 * controller fills the pop-up menus and raises OnLoadDone so a caller can push current values in.
 * It then enables or disables the dependent controls and wires the buttons. OK validates the
 * diagnosis field identifiers, sets OkClicked and closes the window, and the close raises OnClose
 * so the caller can check OkClicked and read the values back.
 */
namespace fenlaNex.Connect.GDT.Mac.Import.Configuration
{
	using System;
	using System.Linq;
	using System.Text;
	using AppKit;
	using Foundation;
	using fenlaNex.Connect.GDT.BL.Import;
	using fenlaNex.Connect.GDT.BL.Import.Configuration;
	using fenlaNex.Connect.GDT.BL.Processing;
	using fenlaNex.Connect.GDT.BL.Properties;
	using fenlaNex.Connect.Shared;
	using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
	using fenlaNex.Connect.Xdt.Infrastructure.Import;

	/// <summary>
	/// Registers the class with the Objective-C runtime under this name.
	/// </summary>
	[Register("ImportConfigurationWindowController")]
	public class ImportConfigurationWindowController : NSWindowController
	{
		/// <summary>
		/// First entry of the encoding pop-up. Selecting it makes InputEncoding return null. Its
		/// title must differ from every upper-cased BodyName added after it, or the two entries
		/// could not be told apart.
		/// </summary>
		public static string DefaultNoSelectionEncoding = "(Erkennen nach GDT-Angabe)";
		/// <summary>
		/// Encodings last passed to AvailableEncodings. InputEncoding searches this array to turn a
		/// menu title back into an Encoding object.
		/// </summary>
		private Encoding[] availableEncodings;
		/// <summary>
		/// These titles are both the visible menu entries and the keys the getters compare
		/// TitleOfSelectedItem against. Renaming one changes both the display and the mapping.
		/// </summary>
		private const string ImportTypeSelection_File = "Datei";
		private const string ImportTypeSelection_Directory = "Verzeichnis";
		private const string ErrorHandlingTypeSelection_Delete = "Import-Datei löschen";
		private const string ErrorHandlingTypeSelection_Move = "Import-Datei verschieben";

		/// <summary>
		/// Used by the Xamarin.Mac runtime when it wraps an existing native instance.
		/// </summary>
		public ImportConfigurationWindowController(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Used when the controller is created from an archive.
		/// </summary>
		[Export("initWithCoder:")]
		public ImportConfigurationWindowController(NSCoder coder) : base(coder)
		{
		}

		/// <summary>
		/// Creates the controller with the window nib named ImportConfigurationWindow.
		/// </summary>
		public ImportConfigurationWindowController() : base("ImportConfigurationWindow")
		{
		}

		/// <summary>
		/// The setter writes straight into the pop-up, so it only works once the menu has been
		/// filled by InitializeImportType. Setting a value with no case below throws
		/// ArgumentException.
		/// </summary>
		public ImportType ImportType
		{
			get => this.GetImportType();
			set
			{
				switch (value)
				{
					case ImportType.File:
						this.menu_general_importType.SelectItem(ImportTypeSelection_File);
						break;
					case ImportType.Directory:
						this.menu_general_importType.SelectItem(ImportTypeSelection_Directory);
						break;
					default:
						throw new ArgumentException("Invalid import type (" + value + ")");
				}
			}
		}

		/// <summary>
		/// Maps the selected pop-up title back to the enum. A title that matches neither constant,
		/// including no selection at all, throws InvalidCastException.
		/// </summary>
		private ImportType GetImportType()
		{
			var selection = this.menu_general_importType.TitleOfSelectedItem;
			if (selection.Equals(ImportTypeSelection_File))
			{
				return ImportType.File;
			}
			else if (selection.Equals(ImportTypeSelection_Directory))
			{
				return ImportType.Directory;
			}
			else
			{
				throw new InvalidCastException("Invalid import type (" + selection + ")");
			}
		}

		/// <summary>
		/// In File mode this field holds a single file path, and in Directory mode it holds a
		/// folder path (see SwitchImportComponents).
		/// </summary>
		public string ImportPath
		{
			get => this.tf_general_importDirectory.StringValue;
			set => this.tf_general_importDirectory.StringValue = value;
		}

		/// <summary>
		/// Only editable in Directory mode. The text is passed through unparsed.
		/// </summary>
		public string ImportFileExtensions
		{
			get => this.tf_general_importFiles.StringValue;
			set => this.tf_general_importFiles.StringValue = value;
		}

		/// <summary>
		/// Works like ImportType: undefined enum values throw on set, and unknown titles throw
		/// InvalidCastException on get.
		/// </summary>
		public ErrorHandlingType ErrorHandling
		{
			get => this.GetErrorHandling();
			set
			{
				switch (value)
				{
					case ErrorHandlingType.Delete:
						this.menu_general_errorType.SelectItem(ErrorHandlingTypeSelection_Delete);
						break;
					case ErrorHandlingType.Move:
						this.menu_general_errorType.SelectItem(ErrorHandlingTypeSelection_Move);
						break;
					default:
						throw new ArgumentException("Invalid error handling type (" + value + ")");
				}
			}
		}

		private ErrorHandlingType GetErrorHandling()
		{
			var selection = this.menu_general_errorType.TitleOfSelectedItem;
			if (selection.Equals(ErrorHandlingTypeSelection_Delete))
			{
				return ErrorHandlingType.Delete;
			}
			else if (selection.Equals(ErrorHandlingTypeSelection_Move))
			{
				return ErrorHandlingType.Move;
			}
			else
			{
				throw new InvalidCastException("Invalid error handling type (" + selection + ")");
			}
		}

		/// <summary>
		/// Only editable while ErrorHandling is Move.
		/// </summary>
		public string ErrorPath
		{
			get => this.tf_general_errorPath.StringValue;
			set => this.tf_general_errorPath.StringValue = value;
		}

		/// <summary>
		/// Write-only. Rebuilds the encoding pop-up with the auto-detect entry first, followed by
		/// each encoding's BodyName in upper case; for example, Latin-1 with BodyName "iso-8859-1"
		/// is listed as "ISO-8859-1". Must be set before InputEncoding is read or set to a non-null
		/// value.
		/// </summary>
		public Encoding[] AvailableEncodings
		{
			set
			{
				this.availableEncodings = value;
				this.menu_general_encoding.RemoveAllItems();

				this.menu_general_encoding.AddItem(DefaultNoSelectionEncoding);
				foreach (var encoding in value)
				{
					this.menu_general_encoding.AddItem((encoding).BodyName.ToUpper());
				}
			}
		}

		public Encoding InputEncoding
		{
			get
			{
				// The title is compared against the same upper-cased BodyName that
				// AvailableEncodings wrote, so both places must keep the same casing rule.
				var selection = this.menu_general_encoding.TitleOfSelectedItem;
				if (!selection.Equals(DefaultNoSelectionEncoding))
				{
					// First throws InvalidOperationException if no stored encoding produces the
					// selected title.
					var encoding = this.availableEncodings.First(e => (e).BodyName.ToUpper().Equals(selection));
					return encoding;
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Auto-detect is selected first, so a null value leaves the menu on
				// auto-detection.
				this.menu_general_encoding.SelectItem(DefaultNoSelectionEncoding);
				if (value != null)
				{
					this.menu_general_encoding.SelectItem(value.BodyName.ToUpper());
				}
			}
		}

		/// <summary>
		/// The getter throws through RetrieveDateTimeFormat if the selected title is not a known
		/// display value. The setter silently keeps the current selection when the value has no
		/// entry in DateTimeFormatItems.
		/// </summary>
		public GdtDateTimeFormatOfField FieldFormat4110
		{
			get
			{
				var selection = this.menu_extended_4110.TitleOfSelectedItem;
				return RetrieveDateTimeFormat(selection);
			}
			set
			{
				var item = ImportSelectionListItems.DateTimeFormatItems.FirstOrDefault(ff => ff.Value == value);
				if (item != null)
				{
					this.menu_extended_4110.SelectItem(item.DisplayValue);
				}
			}
		}

		/// <summary>
		/// Same mapping as FieldFormat4110, applied to the 3103 pop-up. Both menus are filled from
		/// the same DateTimeFormatItems list.
		/// </summary>
		public GdtDateTimeFormatOfField FieldFormat3103
		{
			get
			{
				var selection = this.menu_extended_3103.TitleOfSelectedItem;
				return RetrieveDateTimeFormat(selection);
			}
			set
			{
				var item = ImportSelectionListItems.DateTimeFormatItems.FirstOrDefault(ff => ff.Value == value);
				if (item != null)
				{
					this.menu_extended_3103.SelectItem(item.DisplayValue);
				}
			}
		}

		/// <summary>
		/// Unlike the date formats, an unmatched or missing selection does not throw. The getter
		/// falls back to GdtImportDmpIdentifier.None.
		/// </summary>
		public GdtImportDmpIdentifier ImportDmpIdentifier
		{
			get
			{
				var selection = this.menu_extended_dmpIdentifier.TitleOfSelectedItem;
				var item = ImportSelectionListItems.DmpIdentifierItems.FirstOrDefault(ff => ff.DisplayValue == selection);
				return item?.Value ?? GdtImportDmpIdentifier.None;
			}
			set
			{
				var item = ImportSelectionListItems.DmpIdentifierItems.FirstOrDefault(ff => ff.Value == value);
				if (item != null)
				{
					this.menu_extended_dmpIdentifier.SelectItem(item.DisplayValue);
				}
			}
		}

		public bool AutoDetectHeilfuersorgeAsPanelPatient
		{
			// The cb_ outlets are NSButtons used as checkboxes. Only the On state counts as true,
			// so Mixed reads as false.
			get => this.cb_extended_curativeCare.State == NSCellStateValue.On;
			set => this.cb_extended_curativeCare.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
		}

		public bool UseFirstInducer
		{
			get => this.cb_extended_useFirstInducer.State == NSCellStateValue.On;
			set => this.cb_extended_useFirstInducer.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
		}

		/// <summary>
		/// The property reads the cb_general_removeFiles checkbox inverted: checked means false.
		/// </summary>
		public bool KeepFileAfterRead
		{
			get => this.cb_general_removeFiles.State != NSCellStateValue.On;
			set
			{
				this.cb_general_removeFiles.State = value ? NSCellStateValue.Off : NSCellStateValue.On;
			}
		}

		/// <summary>
		/// Besides being stored, this checkbox switches the dependent diagnosis controls through
		/// cb_diagnoses_customizeChanged, and it gates the validation in btn_okClicked.
		/// </summary>
		public bool CustomizeDiagnoses
		{
			get => this.cb_diagnoses_customize.State == NSCellStateValue.On;
			set
			{
				this.cb_diagnoses_customize.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
			}
		}

		/// <summary>
		/// First is used in both directions, so an unknown title on get or an unlisted value on set
		/// throws InvalidOperationException instead of falling back.
		/// </summary>
		public DiagnosesAction DiagnosesAction
		{
			get
			{
				var selection = this.menu_diagnoses_action.TitleOfSelectedItem;
				var item = ImportSelectionListItems.DiagnosesActionItems.First(ff => ff.DisplayValue.Equals(selection));
				return item.Value;
			}
			set
			{
				var item = ImportSelectionListItems.DiagnosesActionItems.First(ff => ff.Value == value);
				this.menu_diagnoses_action.SelectItem(item.DisplayValue);
			}
		}

		/// <summary>
		/// Four-character field identifier checked by btn_okClicked when CustomizeDiagnoses is on.
		/// </summary>
		public string FkDiagnosesLongName
		{
			get => this.txtFkLongname.StringValue;
			set { this.txtFkLongname.StringValue = value; }
		}

		public string FkDiagnosesIcd10Code
		{
			get => this.txtFkIcd10Code.StringValue;
			set { this.txtFkIcd10Code.StringValue = value; }
		}

		public bool SplitCommaSeparatedDiagnoses
		{
			get => this.cb_diagnoses_commaseperated.State == NSCellStateValue.On;
			set
			{
				this.cb_diagnoses_commaseperated.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
			}
		}

		public bool ShowDiagnosesWindowInForeground
		{
			get => this.cb_showDiagnosesWindowInForeground.State == NSCellStateValue.On;
			set
			{
				this.cb_showDiagnosesWindowInForeground.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
			}
		}

		/// <summary>
		/// Stays false unless btn_okClicked passes validation. Cancel and the window's own close
		/// button leave it false.
		/// </summary>
		public bool OkClicked { get; private set; }

		/// <summary>
		/// Raised during WindowDidLoad after the menus are filled but before the enabled states are
		/// computed. This is the point at which a caller can load its configuration into the
		/// properties.
		/// </summary>
		public event EventHandler OnLoadDone;
		/// <summary>
		/// Forwarded from the window's WillClose, so it fires for OK, Cancel and the title-bar
		/// close alike.
		/// </summary>
		public event EventHandler OnClose;

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			// The window may always be closed. There is no veto here, so validation happens only
			// in btn_okClicked.
			this.Window.WindowShouldClose = _ => true;
			this.Window.WillClose += (sender, e) =>
			{
				this.OnClose?.Invoke(sender, e);
			};
		}

		/// <summary>
		/// Order matters. Menus must be filled before OnLoadDone handlers select items in them. The
		/// Switch methods read ImportType and ErrorHandling, so they run after the handlers have
		/// set those values. AddEvents runs last, so nothing reacts while the initial values are
		/// being pushed in.
		/// </summary>
		public override void WindowDidLoad()
		{
			this.InitializeComponents();
			this.OnLoadDone?.Invoke(this, EventArgs.Empty);

			base.WindowDidLoad();

			this.SwitchImportComponents();
			this.SwitchErrorHandlingComponents();
			this.AddEvents();

			// Called by hand so the enabled state of the diagnosis controls matches the checkbox
			// value set during OnLoadDone.
			this.cb_diagnoses_customizeChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Accepts null, empty, or any string of exactly four characters; for example, "" and
		/// "3000" pass, while "300" fails.
		/// </summary>
		private static bool IsValidFieldIdentifier(string value)
		{
			return string.IsNullOrEmpty(value) || value.Length == 4;
		}

		/// <summary>
		/// Maps a date-time format display title to its value. First throws
		/// InvalidOperationException when the title is not in DateTimeFormatItems.
		/// </summary>
		private GdtDateTimeFormatOfField RetrieveDateTimeFormat(string selection)
		{
			var format = ImportSelectionListItems.DateTimeFormatItems.First(ff => ff.DisplayValue.Equals(selection));
			return format.Value;
		}

		/// <summary>
		/// Each pop-up is cleared before filling so that it contains only the entries the property
		/// mappings expect.
		/// </summary>
		private void InitializeComponents()
		{
			this.InitializeFieldFormats();
			this.InitializeImportType();
			this.InitializeErrorHandlingType();
			this.InitializeDiagnosesActions();
		}

		private void InitializeFieldFormats()
		{
			// The 3103 and 4110 menus get identical entries in the order of DateTimeFormatItems.
			this.menu_extended_3103.RemoveAllItems();
			foreach (var format in ImportSelectionListItems.DateTimeFormatItems)
			{
				this.menu_extended_3103.AddItem(format.DisplayValue);
			}

			this.menu_extended_4110.RemoveAllItems();
			foreach (var format in ImportSelectionListItems.DateTimeFormatItems)
			{
				this.menu_extended_4110.AddItem(format.DisplayValue);
			}

			this.menu_extended_dmpIdentifier.RemoveAllItems();
			foreach (var item in ImportSelectionListItems.DmpIdentifierItems)
			{
				this.menu_extended_dmpIdentifier.AddItem(item.DisplayValue);
			}
		}

		private void InitializeImportType()
		{
			this.menu_general_importType.RemoveAllItems();
			this.menu_general_importType.AddItem(ImportTypeSelection_File);
			this.menu_general_importType.AddItem(ImportTypeSelection_Directory);

			// Each change of import type immediately relabels the path field and toggles the
			// file-extension controls.
			this.menu_general_importType.Activated += (senderObject, eventArgs) =>
			{
				this.SwitchImportComponents();
			};
		}

		private void InitializeErrorHandlingType()
		{
			this.menu_general_errorType.RemoveAllItems();
			this.menu_general_errorType.AddItem(ErrorHandlingTypeSelection_Delete);
			this.menu_general_errorType.AddItem(ErrorHandlingTypeSelection_Move);

			// Each change of error handling immediately enables or disables the error-path
			// controls.
			this.menu_general_errorType.Activated += (senderObject, eventArgs) =>
			{
				this.SwitchErrorHandlingComponents();
			};
		}

		private void InitializeDiagnosesActions()
		{
			this.menu_diagnoses_action.RemoveAllItems();

			foreach (var action in ImportSelectionListItems.DiagnosesActionItems)
			{
				this.menu_diagnoses_action.AddItem(action.DisplayValue);
			}
		}

		/// <summary>
		/// File mode labels the path as "Import-Datei" and disables the file-extension field and
		/// its help button. Directory mode labels it "Import-Verzeichnis" and enables both.
		/// </summary>
		private void SwitchImportComponents()
		{
			var type = this.ImportType;

			this.lbl_general_importDirectory.StringValue = type == ImportType.File ? "Import-Datei" : "Import-Verzeichnis";
			this.tf_general_importFiles.Enabled = type == ImportType.Directory;
			this.btn_general_helpImportFiles.Enabled = type == ImportType.Directory;
		}

		/// <summary>
		/// The error path field, its browse button and its help button are editable only for Move,
		/// since Delete needs no target folder.
		/// </summary>
		private void SwitchErrorHandlingComponents()
		{
			var type = this.ErrorHandling;

			this.tf_general_errorPath.Enabled = type == ErrorHandlingType.Move;
			this.btn_general_browseErrorPath.Enabled = type == ErrorHandlingType.Move;
			this.btn_general_helpErrorPath.Enabled = type == ErrorHandlingType.Move;
		}

		/// <summary>
		/// Sender is cast to NSObject to match the signatures of the Action-attributed handlers.
		/// </summary>
		private void AddEvents()
		{
			this.btn_ok.Activated += (sender, e) => btn_okClicked((NSObject)sender);
			this.btn_cancel.Activated += (sender, e) => btn_cancelClicked((NSObject)sender);
			this.btn_general_browseErrorPath.Activated += (sender, e) => btn_general_browseErrorPathClicked((NSObject)sender);
			this.btn_general_browseImportDirectory.Activated += (sender, e) => btn_general_browseImportDirectoryClicked((NSObject)sender);
			this.btn_general_helpErrorPath.Activated += (sender, e) => btn_general_helpErrorPathClicked((NSObject)sender);
			this.btn_general_helpImportDirectory.Activated += (sender, e) => btn_general_helpImportDirectoryClicked((NSObject)sender);
			this.btn_general_helpImportFiles.Activated += (sender, e) => btn_general_helpImportFilesClicked((NSObject)sender);

			this.btn_extended_helpCurativeCare.Activated += (sender, e) => btn_extended_helpCurativeCareClicked((NSObject)sender);

			this.cb_diagnoses_customize.Activated += this.cb_diagnoses_customizeChanged;

			// Both diagnosis field-identifier text fields get a DigitsOnlyFormatter constructed
			// with 4.
			this.txtFkLongname.Formatter = new DigitsOnlyFormatter(4);
			this.txtFkIcd10Code.Formatter = new DigitsOnlyFormatter(4);
		}

		/// <summary>
		/// The sender and args are ignored, so WindowDidLoad can call this directly with null. The
		/// label's text color is switched alongside its Enabled flag.
		/// </summary>
		private void cb_diagnoses_customizeChanged(object sender, EventArgs args)
		{
			var additionalConfigEnabled = this.cb_diagnoses_customize.State == NSCellStateValue.On;

			this.lbl_actionSelection.Enabled = additionalConfigEnabled;
			this.lbl_actionSelection.TextColor = additionalConfigEnabled ? NSColor.ControlText : NSColor.DisabledControlText;
			this.menu_diagnoses_action.Enabled = additionalConfigEnabled;
			this.lblFkLongName.Enabled = additionalConfigEnabled;
			this.txtFkLongname.Enabled = additionalConfigEnabled;
			this.lblFkIcd10Code.Enabled = additionalConfigEnabled;
			this.txtFkIcd10Code.Enabled = additionalConfigEnabled;
			this.cb_diagnoses_commaseperated.Enabled = additionalConfigEnabled;
			this.cb_showDiagnosesWindowInForeground.Enabled = additionalConfigEnabled;
		}

		/// <summary>
		/// Opens a modal file dialog and writes the chosen path into the given field. The dialog
		/// starts in the field's current folder when that folder exists. Cancelling leaves the
		/// field unchanged.
		/// </summary>
		private void AskUserForDirectoryPath(NSTextField nsTextField, bool canChooseFiles, bool canChooseDirectories)
		{
			if (nsTextField == null)
			{
				return;
			}

			var openPanel = NSOpenPanel.OpenPanel;
			openPanel.CanChooseDirectories = canChooseDirectories;
			openPanel.CanChooseFiles = canChooseFiles;

			if (System.IO.Directory.Exists(nsTextField.StringValue))
			{
				openPanel.Directory = nsTextField.StringValue;
			}

			var result = openPanel.RunModal();
			// 1 is the OK response of the modal panel. Only the first selected URL is used.
			if (result == 1)
			{
				var urls = openPanel.Urls;
				var firstUrl = urls.FirstOrDefault();

				nsTextField.StringValue = this.RetrievePathFromNsUrl(firstUrl);
			}
		}

		private string RetrievePathFromNsUrl(NSUrl url)
		{
			var normalizedUrl = url?.ToString() ?? string.Empty;

			var uri = new Uri(normalizedUrl);
			return uri.LocalPath;
		}

		[Action("btn_cancelClicked:")]
		private void btn_cancelClicked(NSObject sender)
		{
			// Closes the key window without setting OkClicked. The close still raises OnClose
			// through WillClose.
			NSApplication.SharedApplication.KeyWindow?.Close();
		}

		[Action("btn_extended_helpCurativeCareClicked:")]
		private void btn_extended_helpCurativeCareClicked(NSObject sender)
		{
			MessageDialogHandler.ShowInfoDialog(Resources.CurativeCareNotice);
		}

		[Action("btn_general_browseErrorPathClicked:")]
		private void btn_general_browseErrorPathClicked(NSObject sender)
		{
			// The error target must be a folder, so files cannot be chosen.
			this.AskUserForDirectoryPath(this.tf_general_errorPath, false, true);
		}

		[Action("btn_general_browseImportDirectoryClicked:")]
		private void btn_general_browseImportDirectoryClicked(NSObject sender)
		{
			// The dialog follows the current import type: only files can be picked in File mode
			// and only folders in Directory mode.
			this.AskUserForDirectoryPath(this.tf_general_importDirectory, this.ImportType == ImportType.File, this.ImportType == ImportType.Directory);
		}

		/// <summary>
		/// This help button and the import-directory help button show the same environment-variable
		/// usage text.
		/// </summary>
		[Action("btn_general_helpErrorPathClicked:")]
		private void btn_general_helpErrorPathClicked(NSObject sender)
		{
			var directoryPathEnvVarUsageInfo = EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage();
			MessageDialogHandler.ShowInfoDialog(directoryPathEnvVarUsageInfo);
		}

		[Action("btn_general_helpImportDirectoryClicked:")]
		private void btn_general_helpImportDirectoryClicked(NSObject sender)
		{
			var directoryPathEnvVarUsageInfo = EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage();
			MessageDialogHandler.ShowInfoDialog(directoryPathEnvVarUsageInfo);
		}

		[Action("btn_general_helpImportFilesClicked:")]
		private void btn_general_helpImportFilesClicked(NSObject sender)
		{
			MessageDialogHandler.ShowInfoDialog(Resources.ImportFileNotice);
		}

		[Action("btn_okClicked:")]
		private void btn_okClicked(NSObject sender)
		{
			// Rules apply only when CustomizeDiagnoses is on. First, each identifier must be empty
			// or four characters long; "3000" and "" pass, "30" fails.
			if (this.CustomizeDiagnoses && (!IsValidFieldIdentifier(this.FkDiagnosesLongName) || !IsValidFieldIdentifier(this.FkDiagnosesIcd10Code)))
			{
				MessageDialogHandler.ShowErrorDialog("Die Feldkennungen für den Langnamen und den ICD-10-Code müssen jeweils entweder leer sein oder genau 4 Ziffern enthalten.");
			}
			else if (this.CustomizeDiagnoses && !string.IsNullOrEmpty(this.txtFkLongname.StringValue) && this.txtFkLongname.StringValue == this.txtFkIcd10Code.StringValue)
			{
				MessageDialogHandler.ShowErrorDialog("Die Feldkennung für den Langnamen und die Feldkennung für den ICD-10-Code dürfen nicht identisch sein.");
			}
			else
			{
				// OkClicked is set before the close, so OnClose handlers triggered by WillClose
				// already see true.
				this.OkClicked = true;
				NSApplication.SharedApplication.KeyWindow?.Close();
			}
		}

		/// <summary>
		/// Disposes every outlet and sets it to null. Any property that reads an outlet afterwards
		/// would fail, so this must run only after the window is no longer in use.
		/// </summary>
		private void ReleaseDesignerOutlets()
		{
			if (this.btn_cancel != null)
			{
				this.btn_cancel.Dispose();
				this.btn_cancel = null;
			}

			if (this.btn_extended_helpCurativeCare != null)
			{
				this.btn_extended_helpCurativeCare.Dispose();
				this.btn_extended_helpCurativeCare = null;
			}

			if (this.btn_general_browseErrorPath != null)
			{
				this.btn_general_browseErrorPath.Dispose();
				this.btn_general_browseErrorPath = null;
			}

			if (this.btn_general_browseImportDirectory != null)
			{
				this.btn_general_browseImportDirectory.Dispose();
				this.btn_general_browseImportDirectory = null;
			}

			if (this.btn_general_helpErrorPath != null)
			{
				this.btn_general_helpErrorPath.Dispose();
				this.btn_general_helpErrorPath = null;
			}

			if (this.btn_general_helpImportDirectory != null)
			{
				this.btn_general_helpImportDirectory.Dispose();
				this.btn_general_helpImportDirectory = null;
			}

			if (this.btn_general_helpImportFiles != null)
			{
				this.btn_general_helpImportFiles.Dispose();
				this.btn_general_helpImportFiles = null;
			}

			if (this.btn_ok != null)
			{
				this.btn_ok.Dispose();
				this.btn_ok = null;
			}

			if (this.cb_diagnoses_commaseperated != null)
			{
				this.cb_diagnoses_commaseperated.Dispose();
				this.cb_diagnoses_commaseperated = null;
			}

			if (this.lblFkIcd10Code != null)
			{
				this.lblFkIcd10Code.Dispose();
				this.lblFkIcd10Code = null;
			}

			if (this.cb_diagnoses_customize != null)
			{
				this.cb_diagnoses_customize.Dispose();
				this.cb_diagnoses_customize = null;
			}

			if (this.lblFkLongName != null)
			{
				this.lblFkLongName.Dispose();
				this.lblFkLongName = null;
			}

			if (this.cb_extended_curativeCare != null)
			{
				this.cb_extended_curativeCare.Dispose();
				this.cb_extended_curativeCare = null;
			}

			if (this.cb_extended_useFirstInducer != null)
			{
				this.cb_extended_useFirstInducer.Dispose();
				this.cb_extended_useFirstInducer = null;
			}

			if (this.cb_general_removeFiles != null)
			{
				this.cb_general_removeFiles.Dispose();
				this.cb_general_removeFiles = null;
			}

			if (this.cb_showDiagnosesWindowInForeground != null)
			{
				this.cb_showDiagnosesWindowInForeground.Dispose();
				this.cb_showDiagnosesWindowInForeground = null;
			}

			if (this.lbl_actionSelection != null)
			{
				this.lbl_actionSelection.Dispose();
				this.lbl_actionSelection = null;
			}

			if (this.lbl_extended_3103 != null)
			{
				this.lbl_extended_3103.Dispose();
				this.lbl_extended_3103 = null;
			}

			if (this.lbl_extended_4110 != null)
			{
				this.lbl_extended_4110.Dispose();
				this.lbl_extended_4110 = null;
			}

			if (this.lbl_extended_dmpIdentifier != null)
			{
				this.lbl_extended_dmpIdentifier.Dispose();
				this.lbl_extended_dmpIdentifier = null;
			}

			if (this.lbl_general_encoding != null)
			{
				this.lbl_general_encoding.Dispose();
				this.lbl_general_encoding = null;
			}

			if (this.lbl_general_errorPath != null)
			{
				this.lbl_general_errorPath.Dispose();
				this.lbl_general_errorPath = null;
			}

			if (this.lbl_general_errorType != null)
			{
				this.lbl_general_errorType.Dispose();
				this.lbl_general_errorType = null;
			}

			if (this.lbl_general_importDirectory != null)
			{
				this.lbl_general_importDirectory.Dispose();
				this.lbl_general_importDirectory = null;
			}

			if (this.lbl_general_importFiles != null)
			{
				this.lbl_general_importFiles.Dispose();
				this.lbl_general_importFiles = null;
			}

			if (this.lbl_general_importType != null)
			{
				this.lbl_general_importType.Dispose();
				this.lbl_general_importType = null;
			}

			if (this.menu_diagnoses_action != null)
			{
				this.menu_diagnoses_action.Dispose();
				this.menu_diagnoses_action = null;
			}

			if (this.menu_extended_3103 != null)
			{
				this.menu_extended_3103.Dispose();
				this.menu_extended_3103 = null;
			}

			if (this.menu_extended_4110 != null)
			{
				this.menu_extended_4110.Dispose();
				this.menu_extended_4110 = null;
			}

			if (this.menu_extended_dmpIdentifier != null)
			{
				this.menu_extended_dmpIdentifier.Dispose();
				this.menu_extended_dmpIdentifier = null;
			}

			if (this.menu_general_encoding != null)
			{
				this.menu_general_encoding.Dispose();
				this.menu_general_encoding = null;
			}

			if (this.menu_general_errorType != null)
			{
				this.menu_general_errorType.Dispose();
				this.menu_general_errorType = null;
			}

			if (this.menu_general_importType != null)
			{
				this.menu_general_importType.Dispose();
				this.menu_general_importType = null;
			}

			if (this.tf_general_errorPath != null)
			{
				this.tf_general_errorPath.Dispose();
				this.tf_general_errorPath = null;
			}

			if (this.tf_general_importDirectory != null)
			{
				this.tf_general_importDirectory.Dispose();
				this.tf_general_importDirectory = null;
			}

			if (this.tf_general_importFiles != null)
			{
				this.tf_general_importFiles.Dispose();
				this.tf_general_importFiles = null;
			}

			if (this.txtFkIcd10Code != null)
			{
				this.txtFkIcd10Code.Dispose();
				this.txtFkIcd10Code = null;
			}

			if (this.txtFkLongname != null)
			{
				this.txtFkLongname.Dispose();
				this.txtFkLongname = null;
			}
		}

		/// <summary>
		/// Outlets are connected by name from the nib. Every property and handler above reads or
		/// writes these members directly.
		/// </summary>
		[Outlet]
		AppKit.NSButton btn_cancel { get; set; }

		[Outlet]
		AppKit.NSButton btn_extended_helpCurativeCare { get; set; }

		[Outlet]
		AppKit.NSButton btn_general_browseErrorPath { get; set; }

		[Outlet]
		AppKit.NSButton btn_general_browseImportDirectory { get; set; }

		[Outlet]
		AppKit.NSButton btn_general_helpErrorPath { get; set; }

		[Outlet]
		AppKit.NSButton btn_general_helpImportDirectory { get; set; }

		[Outlet]
		AppKit.NSButton btn_general_helpImportFiles { get; set; }

		[Outlet]
		AppKit.NSButton btn_ok { get; set; }

		[Outlet]
		AppKit.NSButton cb_diagnoses_commaseperated { get; set; }

		[Outlet]
		AppKit.NSTextField lblFkIcd10Code { get; set; }

		[Outlet]
		AppKit.NSButton cb_diagnoses_customize { get; set; }

		[Outlet]
		AppKit.NSTextField lblFkLongName { get; set; }

		[Outlet]
		AppKit.NSButton cb_extended_curativeCare { get; set; }

		[Outlet]
		AppKit.NSButton cb_extended_useFirstInducer { get; set; }

		[Outlet]
		AppKit.NSButton cb_general_removeFiles { get; set; }

		[Outlet]
		AppKit.NSButton cb_showDiagnosesWindowInForeground { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_actionSelection { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_extended_3103 { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_extended_4110 { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_extended_dmpIdentifier { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_encoding { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_errorPath { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_errorType { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_importDirectory { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_importFiles { get; set; }

		[Outlet]
		AppKit.NSTextField lbl_general_importType { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_diagnoses_action { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_extended_3103 { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_extended_4110 { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_extended_dmpIdentifier { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_general_encoding { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_general_errorType { get; set; }

		[Outlet]
		AppKit.NSPopUpButton menu_general_importType { get; set; }

		[Outlet]
		AppKit.NSTextField tf_general_errorPath { get; set; }

		[Outlet]
		AppKit.NSTextField tf_general_importDirectory { get; set; }

		[Outlet]
		AppKit.NSTextField tf_general_importFiles { get; set; }

		[Outlet]
		AppKit.NSTextField txtFkIcd10Code { get; set; }

		[Outlet]
		AppKit.NSTextField txtFkLongname { get; set; }
	}
}
