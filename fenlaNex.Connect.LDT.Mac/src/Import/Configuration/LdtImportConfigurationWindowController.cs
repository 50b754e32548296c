/*
 * Binds the controls of an LDT import configuration window to typed properties, so an owner can
 * fill them in and read them back without touching AppKit widgets. WindowDidLoad fills the pop-up
 * menus, raises OnLoadDone so the owner can set values, then enables or disables dependent
 * controls to match those values and wires the button handlers. Pop-up selections are mapped to
 * enums and encodings by comparing menu item titles, so the strings used to fill a menu and to
 * read it back must stay identical. OK validates the diagnosis field identifiers, sets OkClicked
 * and closes the key window; Cancel closes without setting it, and either close raises OnClose.
 */
using AppKit;
using Foundation;
using System;
using fenlaNex.Connect.LDT.BL.Import.Configuration;
using fenlaNex.Connect.Xdt.Infrastructure.Import;
using System.Linq;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;

namespace fenlaNex.Connect.LDT.Mac.Import.Configuration
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under this name, which lets the nib
    /// instantiate it as the window controller.
    /// </summary>
    [Register("LdtImportConfigurationWindowController")]
    public class LdtImportConfigurationWindowController : NSWindowController
    {
        /// <summary>
        /// Title of the first encoding menu entry; InputEncoding returns null when this title is
        /// selected and selects it when given null.
        /// </summary>
        public static string DefaultNoSelectionEncoding = "(Erkennen nach LDT-Angabe)";
        /// <summary>
        /// Encodings last handed to AvailableEncodings; the InputEncoding getter searches this
        /// array to turn a selected menu title back into an Encoding, so it is null until
        /// AvailableEncodings has been set.
        /// </summary>
        private System.Text.Encoding[] availableEncodings;

        /// <summary>
        /// Import type menu titles; InitializeImportType adds these exact strings and ImportType
        /// compares against them, so changing one changes both sides.
        /// </summary>
        private const string ImportTypeSelection_File = "Datei";
        private const string ImportTypeSelection_Directory = "Verzeichnis";
        /// <summary>
        /// Error handling menu titles; used both to fill menu_general_errorType and to map its
        /// selection back to ErrorHandlingType.
        /// </summary>
        private const string ErrorHandlingTypeSelection_Delete = "Import-Datei löschen";
        private const string ErrorHandlingTypeSelection_Move = "Import-Datei verschieben";

        /// <summary>
        /// Reads the import type from the selected menu title and selects by title when set; this
        /// only works after InitializeImportType has added both items.
        /// </summary>
        public ImportType ImportType
        {
            get
            {
                var selection = menu_general_importType.TitleOfSelectedItem;
                if(selection.Equals(ImportTypeSelection_File))
                {
                    return ImportType.File;
                }
                else if(selection.Equals(ImportTypeSelection_Directory))
                {
                    return ImportType.Directory;
                }
                // Reached when the selected title matches neither known entry.
                throw new InvalidOperationException($"Invalid import type ({selection})");
            }
            set
            {
                // Enum values other than File and Directory are rejected with ArgumentException
                // instead of leaving the previous selection in place.
                switch(value)
                {
                    case ImportType.File:
                        menu_general_importType.SelectItem(ImportTypeSelection_File);
                        break;
                    case ImportType.Directory:
                        menu_general_importType.SelectItem(ImportTypeSelection_Directory);
                        break;
                    default:
                        throw new ArgumentException($"Invalid import type ({value})");
                }
            }
        }

        /// <summary>
        /// Holds a file path when ImportType is File and a directory path when it is Directory;
        /// SwitchImportComponents relabels the field to match.
        /// </summary>
        public string ImportPath
        {
            get => tf_general_importDirectory.StringValue;
            set => tf_general_importDirectory.StringValue = value;
        }

        /// <summary>
        /// Only editable when ImportType is Directory, because SwitchImportComponents disables the
        /// field otherwise; the value is kept either way.
        /// </summary>
        public string ImportFileExtensions
        {
            get => tf_general_importFiles.StringValue;
            set => tf_general_importFiles.StringValue = value;
        }

        /// <summary>
        /// Maps the error handling menu to ErrorHandlingType by title, in the same way ImportType
        /// does.
        /// </summary>
        public ErrorHandlingType ErrorHandling
        {
            get
            {
                var selection = menu_general_errorType.TitleOfSelectedItem;
                if(selection.Equals(ErrorHandlingTypeSelection_Delete))
                {
                    return ErrorHandlingType.Delete;
                }
                else if(selection.Equals(ErrorHandlingTypeSelection_Move))
                {
                    return ErrorHandlingType.Move;
                }
                // Reached when the selected title matches neither the delete nor the move entry.
                throw new InvalidOperationException($"Invalid error handling type ({selection})");
            }
            set
            {
                switch(value)
                {
                    case ErrorHandlingType.Delete:
                        menu_general_errorType.SelectItem(ErrorHandlingTypeSelection_Delete);
                        break;
                    case ErrorHandlingType.Move:
                        menu_general_errorType.SelectItem(ErrorHandlingTypeSelection_Move);
                        break;
                    default:
                        throw new ArgumentException($"Invalid error handling type ({value})");
                }
            }
        }

        /// <summary>
        /// Only editable, and only browsable, when ErrorHandling is Move; see
        /// SwitchErrorHandlingComponents.
        /// </summary>
        public string ErrorPath
        {
            get => tf_general_errorPath.StringValue;
            set => tf_general_errorPath.StringValue = value;
        }

        /// <summary>
        /// Write-only: rebuilds the encoding menu with the default entry first, then one entry per
        /// encoding titled with its upper-cased BodyName, e.g. an encoding whose BodyName is
        /// "utf-8" appears as "UTF-8". Set it before InputEncoding, because selection works by
        /// these titles.
        /// </summary>
        public System.Text.Encoding[] AvailableEncodings
        {
            set
            {
                availableEncodings = value;
                menu_general_encoding.RemoveAllItems();
                menu_general_encoding.AddItem(LdtImportConfigurationWindowController.DefaultNoSelectionEncoding);
                foreach(var e in value)
                {
                    menu_general_encoding.AddItem(e.BodyName.ToUpper());
                }
            }
        }

        /// <summary>
        /// Translates between the encoding menu and an Encoding: the default entry means null, any
        /// other title is looked up in availableEncodings by the same upper-cased BodyName used to
        /// build the menu.
        /// </summary>
        public System.Text.Encoding InputEncoding
        {
            get
            {
                var selection = menu_general_encoding.TitleOfSelectedItem;
                if(!selection.Equals(DefaultNoSelectionEncoding))
                {
                    // First throws if no stored encoding produces the selected title; if two
                    // encodings share a BodyName, the earlier one in the array is returned.
                    var availableEncoding = availableEncodings.First(e => e.BodyName.ToUpper().Equals(selection));
                    return availableEncoding;
                }
                return null;
            }
            set
            {
                // Selecting the default entry first means a null value leaves "(Erkennen nach
                // LDT-Angabe)" selected.
                menu_general_encoding.SelectItem(DefaultNoSelectionEncoding);
                if(value != null)
                {
                    menu_general_encoding.SelectItem(value.BodyName.ToUpper());
                }
            }
        }

        /// <summary>
        /// These checkbox-backed flags read true only for the On state, so a Mixed state reads as
        /// false; setting writes On or Off.
        /// </summary>
        public bool AutoDetectHeilfuersorgeAsPanelPatient
        {
            get => cb_extended_curativeCare.State == NSCellStateValue.On;
            set => cb_extended_curativeCare.State = value
                ? NSCellStateValue.On
                : NSCellStateValue.Off;
        }

        public bool UseFirstInducer
        {
            get => cb_extended_useFirstInducer.State == NSCellStateValue.On;
            set => cb_extended_useFirstInducer.State = value
                ? NSCellStateValue.On
                : NSCellStateValue.Off;
        }

        public bool UseShortDateFormatForInsuranceStartEnd
        {
            get => chb_useShortDateFormatForInsuranceStartEnd.State == NSCellStateValue.On;
            set => chb_useShortDateFormatForInsuranceStartEnd.State = value
                ? NSCellStateValue.On
                : NSCellStateValue.Off;
        }

        /// <summary>
        /// Setting this changes only the checkbox; the dependent diagnosis controls are enabled or
        /// disabled by cb_diagnoses_customizeChanged, which runs on user clicks and once at the end
        /// of WindowDidLoad, so values set in an OnLoadDone handler are reflected but later
        /// programmatic changes are not.
        /// </summary>
        public bool CustomizeDiagnoses
        {
            get => cb_diagnoses_customize.State == NSCellStateValue.On;
            set
            {
                cb_diagnoses_customize.State = value
                    ? NSCellStateValue.On
                    : NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Maps the diagnosis action menu through ImportSelectionListItems.DiagnosesActionItems,
        /// matching DisplayValue when reading and Value when writing; First throws when nothing
        /// matches, e.g. a value missing from that list.
        /// </summary>
        public DiagnosesAction DiagnosesAction
        {
            get
            {
                var selection = menu_diagnoses_action.TitleOfSelectedItem;
                var greselection = ImportSelectionListItems.DiagnosesActionItems.First(ff => ff.DisplayValue.Equals(selection));
                return greselection.Value;
            }
            set
            {
                var greselection = ImportSelectionListItems.DiagnosesActionItems.First(ff => ff.Value == value);
                menu_diagnoses_action.SelectItem(greselection.DisplayValue);
            }
        }

        /// <summary>
        /// Field identifier for the diagnosis long name; AddEvents attaches a
        /// DigitsOnlyFormatter(4), and btn_okClicked only accepts it empty or exactly four
        /// characters long.
        /// </summary>
        public string FkDiagnosesLongName
        {
            get => txtFkLongname.StringValue;
            set => txtFkLongname.StringValue = value;
        }

        /// <summary>
        /// Field identifier for the ICD-10 code, with the same formatter and OK-time length rule as
        /// FkDiagnosesLongName; the two must also differ when non-empty.
        /// </summary>
        public string FkDiagnosesIcd10Code
        {
            get => txtFkIcd10Code.StringValue;
            set => txtFkIcd10Code.StringValue = value;
        }

        /// <summary>
        /// Disabled together with the other diagnosis options whenever CustomizeDiagnoses is off,
        /// but its checked state is kept.
        /// </summary>
        public bool SplitCommaSeparatedDiagnoses
        {
            get => cb_diagnoses_commaseperated.State == NSCellStateValue.On;
            set
            {
                cb_diagnoses_commaseperated.State = value
                    ? NSCellStateValue.On
                    : NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Like SplitCommaSeparatedDiagnoses, only editable while CustomizeDiagnoses is on.
        /// </summary>
        public bool ShowDiagnosesWindowInForeground
        {
            get => cb_showDiagnosesWindowInForeground.State == NSCellStateValue.On;
            set
            {
                cb_showDiagnosesWindowInForeground.State = value
                    ? NSCellStateValue.On
                    : NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Becomes true only when OK passes validation; stays false after Cancel or the window's
        /// own close button, so owners should check it in their OnClose handler before reading the
        /// other properties.
        /// </summary>
        public bool OkClicked
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructors: the handle form wraps an existing native object, the coder form is used
        /// when the nib unarchives the controller, and the parameterless form loads the nib named
        /// LdtImportConfigurationWindow.
        /// </summary>
        public LdtImportConfigurationWindowController(IntPtr handle) : base(handle) { }
        [Export("initWithCoder:")]
        public LdtImportConfigurationWindowController(NSCoder coder) : base(coder) { }
        public LdtImportConfigurationWindowController() : base("LdtImportConfigurationWindow") { }

        /// <summary>
        /// OnLoadDone fires once from WindowDidLoad after the menus are filled, which is the point
        /// where property setters can find their menu items; OnClose fires from the window's
        /// WillClose notification.
        /// </summary>
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        /// <summary>
        /// Lets the window close unconditionally and forwards WillClose to OnClose, with the window
        /// as sender, so OK, Cancel and the title-bar button all end up raising OnClose.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Window.WindowShouldClose = sender =>
            {
                return true;
            };
            Window.WillClose += (object sender, EventArgs e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        /// <summary>
        /// The order matters: menus must exist before OnLoadDone handlers set properties, and the
        /// enable/disable passes must run after those handlers so they reflect the loaded values
        /// rather than the first menu items.
        /// </summary>
        public override void WindowDidLoad()
        {
            // Fills the import type, error handling and diagnosis action menus; the encoding menu
            // is filled by AvailableEncodings instead.
            InitializeComponents();
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
            // Programmatic SelectItem calls do not raise Activated, so the dependent controls are
            // synced explicitly once here.
            SwitchImportComponents();
            SwitchErrorHandlingComponents();
            // Button handlers and formatters are attached only after loading, so nothing reacts
            // while the owner fills in values.
            AddEvents();
            // Applies the loaded CustomizeDiagnoses state to the dependent controls; the handler
            // ignores its sender, so null is fine.
            cb_diagnoses_customizeChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Checks only the length, not the characters: "" and "8000" pass, "800" and "80000" fail.
        /// </summary>
        private static bool IsValidFieldIdentifier(string value)
        {
            return string.IsNullOrEmpty(value) || value.Length == 4;
        }

        private void InitializeComponents()
        {
            InitializeImportType();
            InitializeErrorHandlingType();
            InitializeDiagnosesActions();
        }

        /// <summary>
        /// Rebuilds the diagnosis action menu in list order from the same DisplayValue strings that
        /// DiagnosesAction matches against.
        /// </summary>
        private void InitializeDiagnosesActions()
        {
            menu_diagnoses_action.RemoveAllItems();
            foreach(var dg in ImportSelectionListItems.DiagnosesActionItems)
            {
                menu_diagnoses_action.AddItem(dg.DisplayValue);
            }
        }

        /// <summary>
        /// Fills the import type menu and re-runs SwitchImportComponents whenever the user picks an
        /// item.
        /// </summary>
        private void InitializeImportType()
        {
            menu_general_importType.RemoveAllItems();
            menu_general_importType.AddItem(ImportTypeSelection_File);
            menu_general_importType.AddItem(ImportTypeSelection_Directory);
            menu_general_importType.Activated += (_, __) => { SwitchImportComponents(); };
        }

        /// <summary>
        /// Fills the error handling menu and re-runs SwitchErrorHandlingComponents whenever the
        /// user picks an item.
        /// </summary>
        private void InitializeErrorHandlingType()
        {
            menu_general_errorType.RemoveAllItems();
            menu_general_errorType.AddItem(ErrorHandlingTypeSelection_Delete);
            menu_general_errorType.AddItem(ErrorHandlingTypeSelection_Move);
            menu_general_errorType.Activated += (_, __) => { SwitchErrorHandlingComponents(); };
        }

        /// <summary>
        /// For File the path label reads "Import-Datei" and the file-extension field and its help
        /// button are disabled; for Directory the label reads "Import-Verzeichnis" and both are
        /// enabled.
        /// </summary>
        private void SwitchImportComponents()
        {
            // Goes through the ImportType getter, so an unrecognised menu title throws here as
            // well.
            var importType = ImportType;
            lbl_general_importDirectory.StringValue = importType == ImportType.File ? "Import-Datei" : "Import-Verzeichnis";
            tf_general_importFiles.Enabled = importType == ImportType.Directory;
            btn_general_helpImportFiles.Enabled = importType == ImportType.Directory;
        }

        /// <summary>
        /// The error path field, its browse button and its help button are enabled only when
        /// ErrorHandling is Move; for Delete all three are disabled.
        /// </summary>
        private void SwitchErrorHandlingComponents()
        {
            var errorHandling = ErrorHandling;
            tf_general_errorPath.Enabled = errorHandling == ErrorHandlingType.Move;
            btn_general_browseErrorPath.Enabled = errorHandling == ErrorHandlingType.Move;
            btn_general_helpErrorPath.Enabled = errorHandling == ErrorHandlingType.Move;
        }

        /// <summary>
        /// Shows a modal open panel and writes the first chosen item's local path into the given
        /// field; a null field returns without showing anything, and cancelling leaves the field
        /// unchanged.
        /// </summary>
        private void AskUserForDirectoryPath(NSTextField nsTextField, bool canChooseFiles, bool canChooseDirectories)
        {
            if(nsTextField == null)
            {
                return;
            }

            var op = NSOpenPanel.OpenPanel;
            op.CanChooseDirectories = canChooseDirectories;
            op.CanChooseFiles = canChooseFiles;
            // The panel starts in the current path only when that path is an existing directory,
            // so a file path or an empty field leaves the panel's own starting directory.
            if(System.IO.Directory.Exists(nsTextField.StringValue))
            {
                op.Directory = nsTextField.StringValue;
            }

            // RunModal returns 1 when the user confirms the panel.
            if(op.RunModal() == 1)
            {
                var urls = op.Urls;
                var url = urls.FirstOrDefault();
                nsTextField.StringValue = RetrievePathFromNsUrl(url);
            }
        }

        private string RetrievePathFromNsUrl(NSUrl url)
        {
            // A null URL becomes an empty string, which the Uri constructor rejects with an
            // exception.
            var pathString = url?.ToString() ?? string.Empty;

            var uri = new Uri(pathString);

            return uri.LocalPath;
        }

        /// <summary>
        /// Wires every button to its handler; the casts assume each sender is the NSButton the
        /// handler was attached to.
        /// </summary>
        private void AddEvents()
        {
            btn_ok.Activated += (sender, e) => btn_okClicked((NSButton)sender);
            btn_cancel.Activated += (sender, e) => btn_cancelClicked((NSButton)sender);
            btn_general_browseErrorPath.Activated += (sender, e) => btn_general_browseErrorPathClicked((NSButton)sender);
            btn_general_browseImportDirectory.Activated += (sender, e) => btn_general_browseImportDirectoryClicked((NSButton)sender);
            btn_general_helpErrorPath.Activated += (sender, e) => btn_general_helpErrorPathClicked((NSButton)sender);
            btn_general_helpImportDirectory.Activated += (sender, e) => btn_general_helpImportDirectoryClicked((NSButton)sender);
            btn_general_helpImportFiles.Activated += (sender, e) => btn_general_helpImportFilesClicked((NSButton)sender);
            btn_extended_helpCurativeCare.Activated += (sender, e) => btn_extended_helpCurativeCareClicked((NSButton)sender);
            btn_extendedHelpUseShortDateFormat.Activated += (sender, e) => btn_extendedHelpUseShortDateFormatClicked((NSButton)sender);
            cb_diagnoses_customize.Activated += cb_diagnoses_customizeChanged;
            // Both identifier fields get a DigitsOnlyFormatter(4), which works alongside the
            // four-character length check done on OK.
            txtFkLongname.Formatter = new DigitsOnlyFormatter(4);
            txtFkIcd10Code.Formatter = new DigitsOnlyFormatter(4);
        }

        /// <summary>
        /// Enables the diagnosis action menu, both field identifier inputs, the two diagnosis
        /// checkboxes and their labels only while the customize checkbox is On; the action label's
        /// text colour is switched as well so it looks disabled too.
        /// </summary>
        private void cb_diagnoses_customizeChanged(object sender, EventArgs args)
        {
            var enabled = cb_diagnoses_customize.State == NSCellStateValue.On;
            lbl_actionSelection.Enabled = enabled;
            lbl_actionSelection.TextColor = enabled ? NSColor.ControlText : NSColor.DisabledControlText;
            menu_diagnoses_action.Enabled = enabled;
            lblFkLongName.Enabled = enabled;
            txtFkLongname.Enabled = enabled;
            lblFkIcd10Code.Enabled = enabled;
            txtFkIcd10Code.Enabled = enabled;
            cb_diagnoses_commaseperated.Enabled = enabled;
            cb_showDiagnosesWindowInForeground.Enabled = enabled;
        }

        /// <summary>
        /// Outlets are connected when the nib loads and stay null before that, so every property
        /// above depends on the window having been loaded; ReleaseDesignerOutlets disposes all of
        /// them.
        /// </summary>
        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_extended_helpCurativeCare { get; set; }

        [Outlet]
        private NSButton btn_extendedHelpUseShortDateFormat { get; set; }

        [Outlet]
        private NSButton btn_general_browseErrorPath { get; set; }

        [Outlet]
        private NSButton btn_general_browseImportDirectory { get; set; }

        [Outlet]
        private NSButton btn_general_helpErrorPath { get; set; }

        [Outlet]
        private NSButton btn_general_helpImportDirectory { get; set; }

        [Outlet]
        private NSButton btn_general_helpImportFiles { get; set; }

        [Outlet]
        private NSButton btn_ok { get; set; }

        [Outlet]
        private NSButton cb_extended_curativeCare { get; set; }

        [Outlet]
        private NSButton cb_extended_useFirstInducer { get; set; }

        [Outlet]
        private NSButton chb_useShortDateFormatForInsuranceStartEnd { get; set; }

        [Outlet]
        private NSButton cb_diagnoses_customize { get; set; }

        [Outlet]
        private NSButton cb_diagnoses_commaseperated { get; set; }

        [Outlet]
        private NSButton cb_showDiagnosesWindowInForeground { get; set; }

        [Outlet]
        private NSPopUpButton menu_diagnoses_action { get; set; }

        [Outlet]
        private NSTextField lbl_actionSelection { get; set; }

        [Outlet]
        private NSTextField lblFkLongName { get; set; }

        [Outlet]
        private NSTextField lblFkIcd10Code { get; set; }

        [Outlet]
        private NSTextField txtFkLongname { get; set; }

        [Outlet]
        private NSTextField txtFkIcd10Code { get; set; }

        [Outlet]
        private NSTextField lbl_general_encoding { get; set; }

        [Outlet]
        private NSTextField lbl_general_errorPath { get; set; }

        [Outlet]
        private NSTextField lbl_general_errorType { get; set; }

        [Outlet]
        private NSTextField lbl_general_importDirectory { get; set; }

        [Outlet]
        private NSTextField lbl_general_importFiles { get; set; }

        [Outlet]
        private NSTextField lbl_general_importType { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_encoding { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_errorType { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_importType { get; set; }

        [Outlet]
        private NSTextField tf_general_errorPath { get; set; }

        [Outlet]
        private NSTextField tf_general_importDirectory { get; set; }

        [Outlet]
        private NSTextField tf_general_importFiles { get; set; }

        /// <summary>
        /// Closes the key window without setting OkClicked; WillClose still raises OnClose.
        /// </summary>
        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            var win = NSApplication.SharedApplication.KeyWindow;
            win?.Close();
        }

        /// <summary>
        /// Shows the notice text for the curative care option from the business layer's resources.
        /// </summary>
        [Action("btn_extended_helpCurativeCareClicked:")]
        private void btn_extended_helpCurativeCareClicked(NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(BL.Properties.Resources.CurativeCareNotice);
        }

        /// <summary>
        /// Shows the notice text for the short date format option from the business layer's
        /// resources.
        /// </summary>
        [Action("btn_extendedHelpUseShortDateFormatClicked:")]
        private void btn_extendedHelpUseShortDateFormatClicked(NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(BL.Properties.Resources.UseShortDateFormatNotice);
        }

        /// <summary>
        /// The error path can only be a directory, so file selection is turned off.
        /// </summary>
        [Action("btn_general_browseErrorPathClicked:")]
        private void btn_general_browseErrorPathClicked(NSObject sender)
        {
            AskUserForDirectoryPath(tf_general_errorPath, canChooseFiles: false, canChooseDirectories: true);
        }

        /// <summary>
        /// The panel mode follows the current import type: only files for File, only directories
        /// for Directory.
        /// </summary>
        [Action("btn_general_browseImportDirectoryClicked:")]
        private void btn_general_browseImportDirectoryClicked(NSObject sender)
        {
            AskUserForDirectoryPath(tf_general_importDirectory, canChooseFiles: ImportType == ImportType.File, canChooseDirectories: ImportType == ImportType.Directory);
        }

        /// <summary>
        /// Shows the same environment-variable help text as the import directory help button.
        /// </summary>
        [Action("btn_general_helpErrorPathClicked:")]
        private void btn_general_helpErrorPathClicked(NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage());
        }

        [Action("btn_general_helpImportDirectoryClicked:")]
        private void btn_general_helpImportDirectoryClicked(NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage());
        }

        /// <summary>
        /// Shows the import file notice for the file-extension field, whose button is enabled only
        /// for Directory imports.
        /// </summary>
        [Action("btn_general_helpImportFilesClicked:")]
        private void btn_general_helpImportFilesClicked(NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(BL.Properties.Resources.ImportFileNotice);
        }

        /// <summary>
        /// Validates the diagnosis field identifiers only when CustomizeDiagnoses is on: "8000"
        /// with "800" fails the length check, "6001" with "6001" fails the distinctness check, and
        /// two empty fields pass; only a passing OK sets OkClicked and closes.
        /// </summary>
        [Action("btn_okClicked:")]
        private void btn_okClicked(NSObject sender)
        {
            if(CustomizeDiagnoses && (!IsValidFieldIdentifier(FkDiagnosesLongName) || !IsValidFieldIdentifier(FkDiagnosesIcd10Code)))
            {
                MessageDialogHandler.ShowErrorDialog("Die Feldkennungen für den Langnamen und den ICD-10-Code müssen jeweils entweder leer sein oder genau 4 Ziffern enthalten.");
            }
            else if(CustomizeDiagnoses && !string.IsNullOrEmpty(txtFkLongname.StringValue) && txtFkLongname.StringValue == txtFkIcd10Code.StringValue)
            {
                MessageDialogHandler.ShowErrorDialog("Die Feldkennung für den Langnamen und die Feldkennung für den ICD-10-Code dürfen nicht identisch sein.");
            }
            else
            {
                OkClicked = true;
                var win = NSApplication.SharedApplication.KeyWindow;
                win?.Close();
            }
        }

        /// <summary>
        /// Disposes each outlet that is still set and clears it, so repeated calls only dispose
        /// what remains.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if(btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if(btn_extended_helpCurativeCare != null)
            {
                btn_extended_helpCurativeCare.Dispose();
                btn_extended_helpCurativeCare = null;
            }

            if(btn_extendedHelpUseShortDateFormat != null)
            {
                btn_extendedHelpUseShortDateFormat.Dispose();
                btn_extendedHelpUseShortDateFormat = null;
            }

            if(cb_extended_useFirstInducer != null)
            {
                cb_extended_useFirstInducer.Dispose();
                cb_extended_useFirstInducer = null;
            }

            if(btn_general_browseErrorPath != null)
            {
                btn_general_browseErrorPath.Dispose();
                btn_general_browseErrorPath = null;
            }

            if(btn_general_browseImportDirectory != null)
            {
                btn_general_browseImportDirectory.Dispose();
                btn_general_browseImportDirectory = null;
            }

            if(btn_general_helpErrorPath != null)
            {
                btn_general_helpErrorPath.Dispose();
                btn_general_helpErrorPath = null;
            }

            if(btn_general_helpImportDirectory != null)
            {
                btn_general_helpImportDirectory.Dispose();
                btn_general_helpImportDirectory = null;
            }

            if(btn_general_helpImportFiles != null)
            {
                btn_general_helpImportFiles.Dispose();
                btn_general_helpImportFiles = null;
            }

            if(btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }

            if(cb_extended_curativeCare != null)
            {
                cb_extended_curativeCare.Dispose();
                cb_extended_curativeCare = null;
            }

            if(chb_useShortDateFormatForInsuranceStartEnd != null)
            {
                chb_useShortDateFormatForInsuranceStartEnd.Dispose();
                chb_useShortDateFormatForInsuranceStartEnd = null;
            }

            if(cb_diagnoses_customize != null)
            {
                cb_diagnoses_customize.Dispose();
                cb_diagnoses_customize = null;
            }

            if(cb_diagnoses_commaseperated != null)
            {
                cb_diagnoses_commaseperated.Dispose();
                cb_diagnoses_commaseperated = null;
            }

            if(cb_showDiagnosesWindowInForeground != null)
            {
                cb_showDiagnosesWindowInForeground.Dispose();
                cb_showDiagnosesWindowInForeground = null;
            }

            if(menu_diagnoses_action != null)
            {
                menu_diagnoses_action.Dispose();
                menu_diagnoses_action = null;
            }

            if(lbl_actionSelection != null)
            {
                lbl_actionSelection.Dispose();
                lbl_actionSelection = null;
            }

            if(lblFkLongName != null)
            {
                lblFkLongName.Dispose();
                lblFkLongName = null;
            }

            if(lblFkIcd10Code != null)
            {
                lblFkIcd10Code.Dispose();
                lblFkIcd10Code = null;
            }

            if(txtFkLongname != null)
            {
                txtFkLongname.Dispose();
                txtFkLongname = null;
            }

            if(txtFkIcd10Code != null)
            {
                txtFkIcd10Code.Dispose();
                txtFkIcd10Code = null;
            }

            if(lbl_general_encoding != null)
            {
                lbl_general_encoding.Dispose();
                lbl_general_encoding = null;
            }

            if(lbl_general_errorPath != null)
            {
                lbl_general_errorPath.Dispose();
                lbl_general_errorPath = null;
            }

            if(lbl_general_errorType != null)
            {
                lbl_general_errorType.Dispose();
                lbl_general_errorType = null;
            }

            if(lbl_general_importDirectory != null)
            {
                lbl_general_importDirectory.Dispose();
                lbl_general_importDirectory = null;
            }

            if(lbl_general_importFiles != null)
            {
                lbl_general_importFiles.Dispose();
                lbl_general_importFiles = null;
            }

            if(lbl_general_importType != null)
            {
                lbl_general_importType.Dispose();
                lbl_general_importType = null;
            }

            if(menu_general_encoding != null)
            {
                menu_general_encoding.Dispose();
                menu_general_encoding = null;
            }

            if(menu_general_errorType != null)
            {
                menu_general_errorType.Dispose();
                menu_general_errorType = null;
            }

            if(menu_general_importType != null)
            {
                menu_general_importType.Dispose();
                menu_general_importType = null;
            }

            if(tf_general_errorPath != null)
            {
                tf_general_errorPath.Dispose();
                tf_general_errorPath = null;
            }

            if(tf_general_importDirectory != null)
            {
                tf_general_importDirectory.Dispose();
                tf_general_importDirectory = null;
            }

            if(tf_general_importFiles != null)
            {
                tf_general_importFiles.Dispose();
                tf_general_importFiles = null;
            }
        }
    }

    /// <summary>
    /// Window class registered under the name the nib uses; it adds nothing beyond the base
    /// NSWindow behaviour.
    /// </summary>
    [Register("LdtImportConfigurationWindow")]
    public class LdtImportConfigurationWindow : NSWindow
    {
        /// <summary>
        /// Native-handle and nib-unarchiving constructors, matching the controller's.
        /// </summary>
        public LdtImportConfigurationWindow(IntPtr handle) : base(handle) { }
        [Export("initWithCoder:")]
        public LdtImportConfigurationWindow(NSCoder coder) : base(coder) { }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
    }

}
