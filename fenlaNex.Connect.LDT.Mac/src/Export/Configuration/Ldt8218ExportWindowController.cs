/*
 * Backs a configuration window for an export. WindowDidLoad first fills the pop-up menus from the
 * ExportSelectionListItems lists. It then raises OnLoadDone, builds the static-field, mapped-field
 * and settlement-type panels from state set beforehand, and wires the button handlers last. Each
 * public setting is a property that reads or writes its control directly, so it works only while
 * the window's outlets are connected. Settlement-type edits are written straight into the
 * dictionary passed to the constructor. OK sets OkClicked and closes the key window, and every
 * close is passed on through OnClose.
 */
using AppKit;
using CoreGraphics;
using Foundation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fenlaNex.Connect.LDT.BL.Export;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.LDT.BL.Properties;
using fenlaNex.Connect.Shared;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
    /// <summary>
    /// Exposes the class to the Objective-C runtime under this name, so the window nib can refer to
    /// it as its controller class.
    /// </summary>
    [Register("Ldt8218ExportWindowController")]
    public class Ldt8218ExportWindowController : NSWindowController
    {
        #region private fields

        /// <summary>
        /// Lines the static-fields panel is built from. The StaticFields setter, the add button and
        /// the panel's remove event write this list, and it is read only when
        /// InitializeStaticFields builds a new panel. The StaticFields getter reads the panel, not
        /// this list.
        /// </summary>
        private List<StaticField> staticFields;
        /// <summary>
        /// Lines the mapped-fields panel is built from. It follows the same rules as staticFields:
        /// it is read only by InitializeMappedFields, while the MappedFields getter reads the
        /// panel.
        /// </summary>
        private List<SourceExportField> mappedFields;
        /// <summary>
        /// Snapshot of EncodingListItems taken when the encoding menu is filled. The
        /// OutputCharacterSet getter and setter search this same list, so they need
        /// SetAvailableEncodings to have run first.
        /// </summary>
        private List<EncodingSelection> availableEncodings;

        #endregion

        #region Outlets

        /// <summary>
        /// Outlets are connected from the nib and stay null until the window is loaded. Every
        /// property and handler below that touches a control depends on that.
        /// </summary>
        [Outlet]
        private NSButton btn_addMappedField { get; set; }

        [Outlet]
        private NSButton btn_addStaticField { get; set; }

        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_general_export_directory { get; set; }

        [Outlet]
        private NSButton btn_general_help_export_directory { get; set; }

        [Outlet]
        private NSButton btn_general_help_export_filename { get; set; }

        [Outlet]
        private NSButton btn_ok { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_diagnosis { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_requirements { get; set; }

        [Outlet]
        private NSPopUpButton menu_extendedFk8432 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extendedFk8433 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extendedFk9103 { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_encoding { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_writeBack { get; set; }

        [Outlet]
        private NSButton radio_settlementTypeExtensionHandlingPrefix { get; set; }

        [Outlet]
        private NSButton radio_settlementTypeExtensionHandlingSuffix { get; set; }

        [Outlet]
        private NSScrollView scroller_settlementTypeExtensionInformation { get; set; }

        [Outlet]
        private NSScrollView scrollView_mappedFields { get; set; }

        [Outlet]
        private NSScrollView scrollView_staticFields { get; set; }

        [Outlet]
        private NSTextField tf_bs_bsnr { get; set; }

        [Outlet]
        private NSTextField tf_bs_city { get; set; }

        [Outlet]
        private NSTextField tf_bs_description { get; set; }

        [Outlet]
        private NSTextField tf_bs_street { get; set; }

        [Outlet]
        private NSTextField tf_bs_zipcode { get; set; }

        [Outlet]
        private NSTextField tf_doctor_lanr { get; set; }

        [Outlet]
        private NSTextField tf_doctor_name { get; set; }

        [Outlet]
        private NSTextField tf_doctor_number { get; set; }

        [Outlet]
        private NSTextField tf_general_export_directory { get; set; }

        [Outlet]
        private NSTextField tf_general_export_fileName { get; set; }

        [Outlet]
        private NSTextField tf_general_kbvPruef { get; set; }

        [Outlet]
        private NSTextField tf_lab_city { get; set; }

        [Outlet]
        private NSTextField tf_lab_lab { get; set; }

        [Outlet]
        private NSTextField tf_lab_name { get; set; }

        [Outlet]
        private NSTextField tf_lab_street { get; set; }

        [Outlet]
        private NSTextField tf_lab_zipcode { get; set; }

        #endregion

        #region private event handlers

        /// <summary>
        /// OkButton the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        [Action("btn_okClicked:")]
        void btn_okClicked(NSButton sender)
        {
            // OkClicked is set before closing because the close raises WillClose and then OnClose,
            // and OnClose subscribers check this flag to tell OK apart from other closes.
            this.OkClicked = true;
            // Closes the application's current key window rather than this.Window. If no window is
            // key, the null-conditional call closes nothing.
            NSApplication.SharedApplication.KeyWindow?.Close();
        }

        /// <summary>
        /// CancelButton the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        [Action("btn_cancelClicked:")]
        void btn_cancelClicked(NSButton sender)
        {
            // Leaves OkClicked as it is, so a close that was never preceded by OK reports false.
            NSApplication.SharedApplication.KeyWindow?.Close();
        }

        /// <summary>
        /// BtnGeneralExportDirectory the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        [Action("btn_general_export_directoryClicked:")]
        void btn_general_export_directoryClicked(NSButton sender)
        {
            // Passes the text field that ExportDirectory reads, so a chosen folder shows up in
            // that property.
            this.AskUserForDirectoryPath(this.tf_general_export_directory);
        }

        /// <summary>
        /// BtnGeneralHelpExportDirectory the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        [Action("btn_general_help_export_directoryClicked:")]
        void btn_general_help_export_directoryClicked(NSButton sender)
        {
            // Shows general help text about using environment variables, taken from the shared
            // helper.
            MessageDialogHandler.ShowInfoDialog(EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage());
        }

        /// <summary>
        /// BtnGeneralHelpExportFileName the clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        [Action("btn_general_help_export_fileNameClicked:")]
        void btn_general_help_export_fileNameClicked(NSButton sender)
        {
            // The menu shows item Names, so the selected title is matched back to its option by
            // Name.
            var selection = this.menu_general_writeBack.TitleOfSelectedItem;
            var writeBackOption = ExportSelectionListItems.WriteBackOptionItems.FirstOrDefault(i => i.Name.Equals(selection));
            // Only OneFileForOrder gets the single-file help text. Every other option falls
            // through to the per-order text.
            if (writeBackOption.Value == LdtWriteBackFileOptions.OneFileForOrder)
            {
                MessageDialogHandler.ShowInfoDialog(Resources.WriteBackFileOptions_SingleFile);
            }
            else
            {
                MessageDialogHandler.ShowInfoDialog(Resources.WriteBackFileOptions_PerOrder);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:fenlaNex.Connect.LDT.Mac.Export.Configuration.Ldt8218ExportWindowController"/> class.
        /// </summary>
        /// <param name="handle">Handle.</param>
        public Ldt8218ExportWindowController(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Used when the controller is decoded from an archived nib, not when a caller creates it
        /// in code.
        /// </summary>
        [Export("initWithCoder:")]
        public Ldt8218ExportWindowController(NSCoder coder) : base(coder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:fenlaNex.Connect.LDT.Mac.Export.Configuration.Ldt8218ExportWindowController"/> class.
        /// </summary>
        /// <param name="settlementTypeInformation">Will be used to initialize Controls which handle the
        /// settlementTypeValues.</param>
        public Ldt8218ExportWindowController(IDictionary<SettlementType, string> settlementTypeInformation) : base("Ldt8218ExportWindow")
        {
            // The base call loads the nib named "Ldt8218ExportWindow". The dictionary is stored by
            // reference and later edited in place by OnSettlementTypeInformationChanged, so the
            // caller's own instance receives the user's edits. It must be non-null before
            // WindowDidLoad, because CreateSettlementTypes runs Where on it.
            this.SettlementTypeInformation = settlementTypeInformation;
        }

        #endregion
        #region Properties
        
        /// <summary>
        /// The WindowShouldClose delegate always returns true, so no close is ever refused.
        /// WillClose is passed on to OnClose, which therefore fires for OK, Cancel and the
        /// title-bar close alike.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            this.Window.WindowShouldClose = sender =>
            {
                return true;
            };
            this.Window.WillClose += (sender, e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        /// <summary>
        /// Passes straight through to the directory text field. Nothing is cached, so the value is
        /// whatever the field shows, including a path chosen through AskUserForDirectoryPath.
        /// </summary>
        public string ExportDirectory
        {
            get
            {
                return this.tf_general_export_directory.StringValue;
            }
            set
            {
                this.tf_general_export_directory.StringValue = value;
            }
        }

        /// <summary>
        /// Passes straight through to the file-name text field with no trimming or validation.
        /// </summary>
        public string ExportFileName
        {
            get
            {
                return this.tf_general_export_fileName.StringValue;
            }
            set
            {
                this.tf_general_export_fileName.StringValue = value;
            }
        }

        /// <summary>
        /// Converts between the encoding menu's selected title and an LdtCharacterSet, using
        /// availableEncodings as the lookup table.
        /// </summary>
        public LdtCharacterSet OutputCharacterSet
        {
            get
            {
                var selection = this.menu_general_encoding.TitleOfSelectedItem;
                // First throws InvalidOperationException if the selected title matches no encoding
                // Name, for example when nothing is selected.
                var encoding = this.availableEncodings.First(e => e.Name.Equals(selection));
                return encoding.CharacterSet;
            }
            set
            {
                // A character set that is not in the list selects the first encoding instead.
                // First here throws if the list is empty.
                var encoding = this.availableEncodings.FirstOrDefault(e => e.CharacterSet == value);
                if (encoding != null)
                {
                    this.menu_general_encoding.SelectItem(encoding.Name);
                }
                else
                {
                    this.menu_general_encoding.SelectItem(this.availableEncodings.First().Name);
                }
            }
        }

        /// <summary>
        /// Same pattern as OutputCharacterSet, but it searches the static WriteBackOptionItems
        /// directly rather than a snapshot. Items are matched by Name, which is what
        /// SetWriteBackOptions put in the menu.
        /// </summary>
        public LdtWriteBackFileOptions WriteBackFileOptions
        {
            get
            {
                var selection = this.menu_general_writeBack.TitleOfSelectedItem;
                var option = ExportSelectionListItems.WriteBackOptionItems.First(e => e.Name.Equals(selection));
                return option.Value;
            }
            set
            {
                // An option value that is not in the list selects the first write-back item, the
                // same item the menu shows first.
                var option = ExportSelectionListItems.WriteBackOptionItems.FirstOrDefault(e => e.Value == value);
                if (option != null)
                {
                    this.menu_general_writeBack.SelectItem(option.Name);
                }
                else
                {
                    this.menu_general_writeBack.SelectItem(ExportSelectionListItems.WriteBackOptionItems.First().Name);
                }
            }
        }

        // extended options
        public string KbvPruefnummer
        {
            // This property and the text properties down to LaborOrt each map one-to-one onto a
            // text field, with no trimming, validation or caching. Set them only after the window
            // has loaded its outlets.
            get
            {
                return this.tf_general_kbvPruef.StringValue;
            }
            set
            {
                this.tf_general_kbvPruef.StringValue = value;
            }
        }

        public string Lanr
        {
            get
            {
                return this.tf_doctor_lanr.StringValue;
            }
            set
            {
                this.tf_doctor_lanr.StringValue = value;
            }
        }

        public string Arztname
        {
            get
            {
                return this.tf_doctor_name.StringValue;
            }
            set
            {
                this.tf_doctor_name.StringValue = value;
            }
        }

        public string Arztnummer
        {
            get
            {
                return this.tf_doctor_number.StringValue;
            }
            set
            {
                this.tf_doctor_number.StringValue = value;
            }
        }

        public string Bsnr
        {
            get
            {
                return this.tf_bs_bsnr.StringValue;
            }
            set
            {
                this.tf_bs_bsnr.StringValue = value;
            }
        }

        public string BsnrBezeichnung
        {
            get
            {
                return this.tf_bs_description.StringValue;
            }
            set
            {
                this.tf_bs_description.StringValue = value;
            }
        }

        public string BsnrStrasse
        {
            get
            {
                return this.tf_bs_street.StringValue;
            }
            set
            {
                this.tf_bs_street.StringValue = value;
            }
        }

        public string BsnrPlz
        {
            get
            {
                return this.tf_bs_zipcode.StringValue;
            }
            set
            {
                this.tf_bs_zipcode.StringValue = value;
            }
        }

        public string BsnrOrt
        {
            get
            {
                return this.tf_bs_city.StringValue;
            }
            set
            {
                this.tf_bs_city.StringValue = value;
            }
        }

        public string Labor
        {
            get
            {
                return this.tf_lab_lab.StringValue;
            }
            set
            {
                this.tf_lab_lab.StringValue = value;
            }
        }

        public string LaborName
        {
            get
            {
                return this.tf_lab_name.StringValue;
            }
            set
            {
                this.tf_lab_name.StringValue = value;
            }
        }

        public string LaborStrasse
        {
            get
            {
                return this.tf_lab_street.StringValue;
            }
            set
            {
                this.tf_lab_street.StringValue = value;
            }
        }

        public string LaborPlz
        {
            get
            {
                return this.tf_lab_zipcode.StringValue;
            }
            set
            {
                this.tf_lab_zipcode.StringValue = value;
            }
        }

        public string LaborOrt
        {
            get
            {
                return this.tf_lab_city.StringValue;
            }
            set
            {
                this.tf_lab_city.StringValue = value;
            }
        }

        public string DiagnosisField
        {
            get
            {
                // The diagnosis menu holds item Names, so the lookup here is by Name and returns
                // the item's Value.
                var selection = this.menu_extended_diagnosis.TitleOfSelectedItem;
                var diagnosisItem = ExportSelectionListItems.DiagnosisFieldItems.First(e => e.Name.Equals(selection));
                return diagnosisItem.Value;
            }
            set
            {
                // Compares with Equals rather than ==. A value equal to no item's Value selects
                // the first diagnosis item.
                var option = ExportSelectionListItems.DiagnosisFieldItems.FirstOrDefault(e => e.Value.Equals(value));
                if (option != null)
                {
                    this.menu_extended_diagnosis.SelectItem(option.Name);
                }
                else
                {
                    this.menu_extended_diagnosis.SelectItem(ExportSelectionListItems.DiagnosisFieldItems.First().Name);
                }
            }
        }

        /// <summary>
        /// The request-field menu is filled with DisplayValue in SetRequestFieldOptions, so lookups
        /// here must use DisplayValue and not Name. Changing one side without the other breaks both
        /// getter and setter.
        /// </summary>
        public RequestFieldFlags RequestField
        {
            get
            {
                var selection = this.menu_extended_requirements.TitleOfSelectedItem;
                var requestItem = ExportSelectionListItems.RequestFieldItems.First(e => e.DisplayValue.Equals(selection));
                return requestItem.Value;
            }
            set
            {
                // A flag combination that matches no item's Value exactly selects the first
                // request-field item.
                var option = ExportSelectionListItems.RequestFieldItems.FirstOrDefault(e => e.Value == value);
                if (option != null)
                {
                    this.menu_extended_requirements.SelectItem(option.DisplayValue);
                }
                else
                {
                    this.menu_extended_requirements.SelectItem(ExportSelectionListItems.RequestFieldItems.First().DisplayValue);
                }
            }
        }

        /// <summary>
        /// Matches by DisplayValue, which is what SetFk8432Items puts in the menu. An unlisted
        /// value selects the first item.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8432
        {
            get
            {
                var selection = this.menu_extendedFk8432.TitleOfSelectedItem;
                var requestItem = ExportSelectionListItems.Fk8432Items.First(e => e.DisplayValue.Equals(selection));
                return requestItem.Value;
            }
            set
            {
                var option = ExportSelectionListItems.Fk8432Items.FirstOrDefault(e => e.Value == value);
                if (option != null)
                {
                    this.menu_extendedFk8432.SelectItem(option.DisplayValue);
                }
                else
                {
                    this.menu_extendedFk8432.SelectItem(ExportSelectionListItems.Fk8432Items.First().DisplayValue);
                }
            }
        }

        /// <summary>
        /// Same lookup and fallback as FieldIndication8432, against the Fk8433Items list and its
        /// own menu.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8433
        {
            get
            {
                var selection = this.menu_extendedFk8433.TitleOfSelectedItem;
                var requestItem = ExportSelectionListItems.Fk8433Items.First(e => e.DisplayValue.Equals(selection));
                return requestItem.Value;
            }
            set
            {
                var option = ExportSelectionListItems.Fk8433Items.FirstOrDefault(e => e.Value == value);
                if (option != null)
                {
                    this.menu_extendedFk8433.SelectItem(option.DisplayValue);
                }
                else
                {
                    this.menu_extendedFk8433.SelectItem(ExportSelectionListItems.Fk8433Items.First().DisplayValue);
                }
            }
        }

        /// <summary>
        /// Same lookup and fallback as FieldIndication8432, against the Fk9103Items list and its
        /// own menu.
        /// </summary>
        public LdtCollectionTimeType FieldIndication9103
        {
            get
            {
                var selection = this.menu_extendedFk9103.TitleOfSelectedItem;
                var requestItem = ExportSelectionListItems.Fk9103Items.First(e => e.DisplayValue.Equals(selection));
                return requestItem.Value;
            }
            set
            {
                var option = ExportSelectionListItems.Fk9103Items.FirstOrDefault(e => e.Value == value);
                if (option != null)
                {
                    this.menu_extendedFk9103.SelectItem(option.DisplayValue);
                }
                else
                {
                    this.menu_extendedFk9103.SelectItem(ExportSelectionListItems.Fk9103Items.First().DisplayValue);
                }
            }
        }

        public List<StaticField> StaticFields
        {
            get
            {
                // The cast relies on InitializeStaticFields having installed a
                // StaticFieldsFlippedView as the document view, which happens in WindowDidLoad.
                var view = (StaticFieldsFlippedView)this.scrollView_staticFields.DocumentView;
                var fields = view.GetStaticLines();
                // Drops every line whose Field or Value is empty or whitespace only. For example,
                // Field "X" with Value "  " is left out, while the panel itself keeps such lines.
                return fields.Where(line => line.Field.Trim().Length > 0 && line.Value.Trim().Length > 0).ToList();
            }
            set
            {
                // Stores into the private list only. The panel shows it at the next rebuild, in
                // WindowDidLoad or after an add or remove, so set it before the window loads or in
                // an OnLoadDone handler. Null becomes an empty list.
                this.staticFields = value ?? new List<StaticField>();
            }
        }

        public List<SourceExportField> MappedFields
        {
            get
            {
	            var view = (MappedFieldsFlippedView)this.scrollView_mappedFields.DocumentView;
	            var fields = view.GetMappedLines();
	            // Keeps only lines where both SourceField and TargetField hold non-whitespace
	            // text. Half-filled mappings are not returned.
	            return fields.Where(line => line.SourceField.Trim().Length > 0 && line.TargetField.Trim().Length > 0).ToList();
            }
            set
            {
                // Like StaticFields, this takes effect only at the next panel rebuild. Null
                // becomes an empty list.
                this.mappedFields = value ?? new List<SourceExportField>();
            }
        }

        public SettlementTypeExtensionType SettlementTypeExtensionHandling
        {
            get
            {
                // Only the prefix radio is read. If both radios are off, the result is AsSuffix.
                return this.radio_settlementTypeExtensionHandlingPrefix.State == NSCellStateValue.On
                    ? SettlementTypeExtensionType.AsPrefix
                    : SettlementTypeExtensionType.AsSuffix;
            }
            set
            {
                // Each radio is set on its own. A value other than AsPrefix or AsSuffix turns both
                // off, which the getter then reads as AsSuffix.
                this.radio_settlementTypeExtensionHandlingSuffix.State = value == SettlementTypeExtensionType.AsSuffix
                    ? NSCellStateValue.On : NSCellStateValue.Off;
                this.radio_settlementTypeExtensionHandlingPrefix.State = value == SettlementTypeExtensionType.AsPrefix
                    ? NSCellStateValue.On : NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Shared with the caller. Each settlement-type text field writes its edited value back
        /// into this dictionary under its key.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; set; }

        /// <summary>
        /// Only btn_okClicked sets this to true, and nothing here resets it.
        /// </summary>
        public bool OkClicked { get; private set; }

        #endregion
        #region Events

        /// <summary>
        /// Occurs on load done.
        /// </summary>
        public event EventHandler OnLoadDone;

        /// <summary>
        /// Occurs when close.
        /// </summary>
        public event EventHandler OnClose;
        #endregion
        #region Methods/Eventhandlers

        /// <summary>
        /// The order matters. Menus are filled before OnLoadDone so subscribers can select items
        /// through the property setters. The panels are built after it, so lists or the dictionary
        /// assigned in OnLoadDone are shown. Handlers are attached last and only once, since a
        /// second AddEvents call would attach every handler twice.
        /// </summary>
        public override void WindowDidLoad()
        {
            this.InitializeComponents();
            this.OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
            this.InitializeStaticFields();
            this.InitializeMappedFields();
            this.CreateSettlementTypes();
            this.AddEvents();
        }

        #region Initialization
        
        /// <summary>
        /// Initializes items of this window.
        /// </summary>
        private void InitializeComponents()
        {
            // Each call clears and refills a different menu, so the calls are independent and
            // running them again would not duplicate items.
            this.SetAvailableEncodings();
            this.SetWriteBackOptions();
            this.SetDiagnosisOptions();
            this.SetRequestFieldOptions();
            this.SetFk8432Items();
            this.SetFk8433Items();
            this.SetFk9103Items();
        }

        /// <summary>
        /// Sets available encodings.
        /// </summary>
        private void SetAvailableEncodings()
        {
            // The list is kept in the field, so the encoding property looks up entries in the same
            // order the menu was filled.
            this.availableEncodings = ExportSelectionListItems.EncodingListItems.ToList();
            // Clearing removes whatever items the nib defined. The menu then holds exactly the
            // list's entries in list order, and its first item is the one the setters fall back
            // to.
            this.menu_general_encoding.RemoveAllItems();
            foreach (var encoding in this.availableEncodings)
            {
                this.menu_general_encoding.AddItem(encoding.Name);
            }
        }

        /// <summary>
        /// Sets WriteBack Options.
        /// </summary>
        private void SetWriteBackOptions()
        {
            // Write-back items are added by Name, matching the lookups in WriteBackFileOptions and
            // the file-name help handler.
            var writeBackOptions = ExportSelectionListItems.WriteBackOptionItems.ToList();
            this.menu_general_writeBack.RemoveAllItems();
            foreach (var option in writeBackOptions)
            {
                this.menu_general_writeBack.AddItem(option.Name);
            }
        }

        /// <summary>
        /// Sets Diagnosis Options.
        /// </summary>
        private void SetDiagnosisOptions()
        {
            // Diagnosis items are added by Name, matching DiagnosisField's lookup.
            var diagnosisOptions = ExportSelectionListItems.DiagnosisFieldItems.ToList();
            this.menu_extended_diagnosis.RemoveAllItems();
            foreach (var option in diagnosisOptions)
            {
                this.menu_extended_diagnosis.AddItem(option.Name);
            }
        }

        /// <summary>
        /// Sets RequestField Options.
        /// </summary>
        private void SetRequestFieldOptions()
        {
            // Request-field items are added by DisplayValue, unlike the diagnosis and write-back
            // menus, matching RequestField's lookup.
            var requestFieldOptions = ExportSelectionListItems.RequestFieldItems.ToList();
            this.menu_extended_requirements.RemoveAllItems();
            foreach (var option in requestFieldOptions)
            {
                this.menu_extended_requirements.AddItem(option.DisplayValue);
            }
        }

        /// <summary>
        /// Sets Fk8432 Options.
        /// </summary>
        private void SetFk8432Items()
        {
            // Added by DisplayValue, matching the lookup in FieldIndication8432.
            var fieldOption8432 = ExportSelectionListItems.Fk8432Items.ToList();
            this.menu_extendedFk8432.RemoveAllItems();
            foreach (var option in fieldOption8432)
            {
                this.menu_extendedFk8432.AddItem(option.DisplayValue);
            }
        }

        /// <summary>
        /// Sets Fk8433 Options.
        /// </summary>
        private void SetFk8433Items()
        {
            // Added by DisplayValue, matching the lookup in FieldIndication8433.
            var fieldOption8433 = ExportSelectionListItems.Fk8433Items.ToList();
            this.menu_extendedFk8433.RemoveAllItems();
            foreach (var option in fieldOption8433)
            {
                this.menu_extendedFk8433.AddItem(option.DisplayValue);
            }
        }

        /// <summary>
        /// Sets Fk9103 Options.
        /// </summary>
        private void SetFk9103Items()
        {
            // Added by DisplayValue, matching the lookup in FieldIndication9103.
            var fieldOption9103 = ExportSelectionListItems.Fk9103Items.ToList();
            this.menu_extendedFk9103.RemoveAllItems();
            foreach (var option in fieldOption9103)
            {
                this.menu_extendedFk9103.AddItem(option.DisplayValue);
            }
        }

        /// <summary>
        /// Initializes the static fields.
        /// </summary>
        private void InitializeStaticFields()
        {
            // A new panel is built on every call rather than updating the old one. Replacing
            // DocumentView drops the previous panel together with its OnRemoveLine subscription.
            var flippedView = new StaticFieldsFlippedView(this.staticFields);
            // The panel reports the lines left after a removal. They are stored and the panel is
            // rebuilt, and the new panel subscribes again, so every later removal is handled the
            // same way.
            flippedView.OnRemoveLine += (sender, staticLines) =>
            {
                this.staticFields = staticLines;
                this.InitializeStaticFields();
            };
            this.scrollView_staticFields.DocumentView = flippedView;
            this.scrollView_staticFields.ContentView.ScrollPoint(new CGPoint(0, flippedView.Frame.Height));
        }

        /// <summary>
        /// Initializes the mapped fields.
        /// </summary>
        private void InitializeMappedFields()
        {
            // Same rebuild scheme as InitializeStaticFields, for the mapped-field lines.
            var flippedView = new MappedFieldsFlippedView(this.mappedFields);
            flippedView.OnRemoveLine += (sender, mappedLines) =>
            {
                this.mappedFields = mappedLines;
                this.InitializeMappedFields();
            };
            this.scrollView_mappedFields.DocumentView = flippedView;
            this.scrollView_mappedFields.ContentView.ScrollPoint(new CGPoint(0, flippedView.Frame.Height));
        }

        /// <summary>
        /// Event which will be called when "Add StaticField" was clicked.
        /// New Line of static Field gets added.
        /// </summary>
        private void btn_addStaticFieldClicked()
        {
            // Reads the panel's current lines before appending. Without this the rebuild would use
            // the older private list and lose text typed since the last rebuild. Unlike the
            // StaticFields getter, this keeps blank lines, so earlier empty lines survive an add.
            var flippedView = (StaticFieldsFlippedView)this.scrollView_staticFields.DocumentView;
            this.staticFields = flippedView.GetStaticLines();
            // The new line starts with an empty field and value, left-aligned.
            this.staticFields.Add(new StaticField(string.Empty, LdtFieldPosition.LeftAligned, string.Empty));
            this.InitializeStaticFields();
        }

        /// <summary>
        /// Event which will be called when "Add MappedField" was clicked.
        /// New Line of mapped Field gets added.
        /// </summary>
        private void btn_addMappedFieldClicked()
        {
            // Takes the panel's current lines before appending, so edits are not lost when the
            // panel is rebuilt.
            var flippedView = (MappedFieldsFlippedView)this.scrollView_mappedFields.DocumentView;
            this.mappedFields = flippedView.GetMappedLines();
            this.mappedFields.Add(new SourceExportField());
            this.InitializeMappedFields();
        }

        /// <summary>
        /// Asks user for the directory.
        /// </summary>
        /// <param name="nsTextField">NSTextField where the result directory path should be added.</param>
        private void AskUserForDirectoryPath(NSTextField nsTextField)
        {
            // With no target field there is nowhere to write the result, so no panel is shown.
            if (nsTextField == null)
            {
                return;
            }

            var openPanel = NSOpenPanel.OpenPanel;
            openPanel.CanChooseDirectories = true;
            openPanel.CanChooseFiles = false;
            // The panel starts in the field's current folder only if that folder exists on disk.
            // Otherwise it opens wherever it defaults to.
            if (Directory.Exists(nsTextField.StringValue))
            {
                openPanel.Directory = nsTextField.StringValue;
            }

            // 1 is the OK response of a modal panel. A cancelled panel leaves the text field
            // unchanged.
            if (openPanel.RunModal() == 1)
            {
                var urls = openPanel.Urls;
                // Files cannot be chosen, so the first URL is the chosen directory.
                var url = urls.FirstOrDefault();
                nsTextField.StringValue = this.RetrievePathFromNsUrl(url);
            }
        }

        /// <summary>
        /// Retrieves the path from a NSUrl, C# string path or string.empty.
        /// </summary>
        /// <param name="url">NSUrl.</param>
        private string RetrievePathFromNsUrl(NSUrl url)
        {
            var urlString = url?.ToString() ?? string.Empty;
            var uri = new Uri(urlString);
            return uri.LocalPath;
        }

        /// <summary>
        /// Create controls to show configuration for all settlementTypes.
        /// </summary>
        private void CreateSettlementTypes()
        {
            // Builds one label and one text field per settlement type, skipping the Unkown key.
            // This is a deferred query, so each Count() and the foreach enumerate the dictionary
            // again.
            var settlementTypes = this.SettlementTypeInformation
                .Where(s => s.Key != SettlementType.Unkown);

            // Rows are 30 points apart. With 3 types the view is 3*30+10 = 100 points high.
            var totalHeight = settlementTypes.Count() * 30 + 10; // adding 10 more px as padding.
            // The view is 20 points narrower than the scroll view's content area.
            var view = new NSView(new CGRect(0, 0, this.scroller_settlementTypeExtensionInformation.ContentSize.Width - 20, totalHeight));

            // The first row gets the largest y. With 3 types the rows sit at y = 70, 40 and 10, so
            // the top row spans 70 to 90, leaving 10 points above it and 10 below the last. A
            // plain NSView is not flipped, so larger y is higher and rows appear top-down in
            // enumeration order.
            var actualY = settlementTypes.Count() * 30 - 20; // add offset of 10px
            foreach (var settlementType in settlementTypes)
            {
                var labelSettlementType = this.CreateNewLabel(settlementType.Key.ToString(), 10, actualY, 200, 20);
                // The text field starts 10 points right of the 200-wide label, at x = 220. Its
                // width is the view width minus 250, so a 500-point content area gives a 480-wide
                // view and a 230-wide field ending at x = 450.
                var tfSettlementTypeInformation = this.CreateNewTextField(settlementType.Value, 20 + labelSettlementType.Frame.Width, actualY, view.Frame.Width - labelSettlementType.Frame.Width - 30 - 20, 20);

                // One args object is made per row and captured by that row's handler, so each
                // field reports its own settlement type.
                var eventArgs = new SettlementTypeInformationChangedEventArgs(settlementType.Key);
                tfSettlementTypeInformation.Changed += (sender, e) =>
                {
                    // Changed passes an NSNotification as sender, which the handler unwraps to
                    // reach the edited field.
                    this.OnSettlementTypeInformationChanged((NSObject)sender, eventArgs);
                };

                view.AddSubview(labelSettlementType);
                view.AddSubview(tfSettlementTypeInformation);
                actualY -= 30;
            }

            this.scroller_settlementTypeExtensionInformation.DocumentView = view;
            this.scroller_settlementTypeExtensionInformation.ContentView.ScrollPoint(new CGPoint(0, view.Frame.Height));
        }

        private void OnSettlementTypeInformationChanged(Foundation.NSObject sender, SettlementTypeInformationChangedEventArgs eventArgs)
        {
            // The notification's Object is the text field being edited. The cast assumes handlers
            // are attached only by CreateSettlementTypes.
            var evt = (Foundation.NSNotification)sender;
            var tf = (NSTextField)evt.Object;
            // Input is capped at 5 characters as the user types. For example, "ABCDEFG" is cut
            // back to "ABCDE" in the field and then stored.
            if (tf.StringValue.Length > 5)
            {
                tf.StringValue = tf.StringValue.Substring(0, 5);
            }

            // The indexer adds or replaces the entry for this key in the shared dictionary.
            this.SettlementTypeInformation[eventArgs.SettlementType] = tf.StringValue;
        }

        /// <summary>
        /// Keeps the pair exclusive after a suffix click: once suffix is on, prefix is switched
        /// off, so the getter reads AsSuffix.
        /// </summary>
        private void Radio_settlementTypeExtensionHandlingSuffixActivated(Foundation.NSObject sender)
        {
            if (this.radio_settlementTypeExtensionHandlingSuffix.State == NSCellStateValue.On)
            {
                this.radio_settlementTypeExtensionHandlingPrefix.State = NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Mirror of the suffix handler: once prefix is on, suffix is switched off, so the getter
        /// reads AsPrefix.
        /// </summary>
        private void Radio_settlementTypeExtensionHandlingPrefixActivated(Foundation.NSObject sender)
        {
            if (this.radio_settlementTypeExtensionHandlingPrefix.State == NSCellStateValue.On)
            {
                this.radio_settlementTypeExtensionHandlingSuffix.State = NSCellStateValue.Off;
            }
        }

        /// <summary>
        /// Builds a text field that looks like a plain label: not editable, not selectable, no
        /// bezel, clear background. Null text becomes an empty string.
        /// </summary>
        private NSTextField CreateNewLabel(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            var textField = new NSTextField()
            {
                Selectable = false,
                Editable = false,
            };

            textField.Enabled = true;
            textField.Bezeled = false;
            textField.StringValue = text ?? "";
            textField.BackgroundColor = NSColor.Clear;
            textField.Frame = new CGRect(x, y, width, height);
            return textField;
        }

        /// <summary>
        /// Builds an editable text field with the default bezel. Null text becomes an empty string.
        /// </summary>
        private NSTextField CreateNewTextField(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            var textField = new NSTextField()
            {
                Selectable = false,
                Editable = true,
            };

            textField.Enabled = true;
            textField.StringValue = text ?? "";
            textField.Frame = new CGRect(x, y, width, height);
            return textField;
        }

        /// <summary>
        /// Adds all events handlers.
        /// </summary>
        private void AddEvents()
        {
            // Attaches handlers in code instead of relying on nib action connections. Each sender
            // is cast to the type its handler expects, and the two add-field handlers take no
            // sender.
            this.btn_ok.Activated += (sender, e) =>
            {
                this.btn_okClicked((NSButton)sender);
            };
            this.btn_cancel.Activated += (sender, e) =>
            {
                this.btn_cancelClicked((NSButton)sender);
            };
            this.btn_general_export_directory.Activated += (sender, e) =>
            {
                this.btn_general_export_directoryClicked((NSButton)sender);
            };
            this.btn_general_help_export_directory.Activated += (sender, e) =>
            {
                this.btn_general_help_export_directoryClicked((NSButton)sender);
            };
            this.btn_general_help_export_filename.Activated += (sender, e) =>
            {
                this.btn_general_help_export_fileNameClicked((NSButton)sender);
            };
            this.btn_addStaticField.Activated += (sender, e) =>
            {
                this.btn_addStaticFieldClicked();
            };
            this.btn_addMappedField.Activated += (sender, e) =>
            {
                this.btn_addMappedFieldClicked();
            };
            // The radio handlers keep prefix and suffix from both being on after a user click.
            this.radio_settlementTypeExtensionHandlingSuffix.Activated += (sender, _) =>
            {
                this.Radio_settlementTypeExtensionHandlingSuffixActivated((NSObject)sender);
            };
            this.radio_settlementTypeExtensionHandlingPrefix.Activated += (sender, _) =>
            {
                this.Radio_settlementTypeExtensionHandlingPrefixActivated((NSObject)sender);
            };
        }
        #endregion
        #endregion

        #region Designer outlets

        /// <summary>
        /// Releases all designer outlets.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            // Disposes the managed wrapper of each outlet and sets it to null. After this, every
            // property or handler that touches a control throws NullReferenceException, so
            // settings must be read before this runs.
            if (this.btn_addMappedField != null)
            {
                this.btn_addMappedField.Dispose();
                this.btn_addMappedField = null;
            }

            if (this.btn_addStaticField != null)
            {
                this.btn_addStaticField.Dispose();
                this.btn_addStaticField = null;
            }

            if (this.btn_cancel != null)
            {
                this.btn_cancel.Dispose();
                this.btn_cancel = null;
            }

            if (this.btn_general_export_directory != null)
            {
                this.btn_general_export_directory.Dispose();
                this.btn_general_export_directory = null;
            }

            if (this.btn_general_help_export_directory != null)
            {
                this.btn_general_help_export_directory.Dispose();
                this.btn_general_help_export_directory = null;
            }

            if (this.btn_general_help_export_filename != null)
            {
                this.btn_general_help_export_filename.Dispose();
                this.btn_general_help_export_filename = null;
            }

            if (this.btn_ok != null)
            {
                this.btn_ok.Dispose();
                this.btn_ok = null;
            }

            if (this.menu_extended_diagnosis != null)
            {
                this.menu_extended_diagnosis.Dispose();
                this.menu_extended_diagnosis = null;
            }

            if (this.menu_extended_requirements != null)
            {
                this.menu_extended_requirements.Dispose();
                this.menu_extended_requirements = null;
            }

            if (this.menu_extendedFk9103 != null)
            {
                this.menu_extendedFk9103.Dispose();
                this.menu_extendedFk9103 = null;
            }

            if (this.menu_extendedFk8432 != null)
            {
                this.menu_extendedFk8432.Dispose();
                this.menu_extendedFk8432 = null;
            }

            if (this.menu_extendedFk8433 != null)
            {
                this.menu_extendedFk8433.Dispose();
                this.menu_extendedFk8433 = null;
            }

            if (this.menu_general_encoding != null)
            {
                this.menu_general_encoding.Dispose();
                this.menu_general_encoding = null;
            }

            if (this.menu_general_writeBack != null)
            {
                this.menu_general_writeBack.Dispose();
                this.menu_general_writeBack = null;
            }

            if (this.radio_settlementTypeExtensionHandlingSuffix != null)
            {
                this.radio_settlementTypeExtensionHandlingSuffix.Dispose();
                this.radio_settlementTypeExtensionHandlingSuffix = null;
            }

            if (this.radio_settlementTypeExtensionHandlingPrefix != null)
            {
                this.radio_settlementTypeExtensionHandlingPrefix.Dispose();
                this.radio_settlementTypeExtensionHandlingPrefix = null;
            }

            if (this.scroller_settlementTypeExtensionInformation != null)
            {
                this.scroller_settlementTypeExtensionInformation.Dispose();
                this.scroller_settlementTypeExtensionInformation = null;
            }

            if (this.scrollView_mappedFields != null)
            {
                this.scrollView_mappedFields.Dispose();
                this.scrollView_mappedFields = null;
            }

            if (this.scrollView_staticFields != null)
            {
                this.scrollView_staticFields.Dispose();
                this.scrollView_staticFields = null;
            }

            if (this.tf_bs_bsnr != null)
            {
                this.tf_bs_bsnr.Dispose();
                this.tf_bs_bsnr = null;
            }

            if (this.tf_bs_city != null)
            {
                this.tf_bs_city.Dispose();
                this.tf_bs_city = null;
            }

            if (this.tf_bs_description != null)
            {
                this.tf_bs_description.Dispose();
                this.tf_bs_description = null;
            }

            if (this.tf_bs_street != null)
            {
                this.tf_bs_street.Dispose();
                this.tf_bs_street = null;
            }

            if (this.tf_bs_zipcode != null)
            {
                this.tf_bs_zipcode.Dispose();
                this.tf_bs_zipcode = null;
            }

            if (this.tf_doctor_lanr != null)
            {
                this.tf_doctor_lanr.Dispose();
                this.tf_doctor_lanr = null;
            }

            if (this.tf_doctor_name != null)
            {
                this.tf_doctor_name.Dispose();
                this.tf_doctor_name = null;
            }

            if (this.tf_doctor_number != null)
            {
                this.tf_doctor_number.Dispose();
                this.tf_doctor_number = null;
            }

            if (this.tf_general_export_directory != null)
            {
                this.tf_general_export_directory.Dispose();
                this.tf_general_export_directory = null;
            }

            if (this.tf_general_export_fileName != null)
            {
                this.tf_general_export_fileName.Dispose();
                this.tf_general_export_fileName = null;
            }

            if (this.tf_general_kbvPruef != null)
            {
                this.tf_general_kbvPruef.Dispose();
                this.tf_general_kbvPruef = null;
            }

            if (this.tf_lab_city != null)
            {
                this.tf_lab_city.Dispose();
                this.tf_lab_city = null;
            }

            if (this.tf_lab_lab != null)
            {
                this.tf_lab_lab.Dispose();
                this.tf_lab_lab = null;
            }

            if (this.tf_lab_name != null)
            {
                this.tf_lab_name.Dispose();
                this.tf_lab_name = null;
            }

            if (this.tf_lab_street != null)
            {
                this.tf_lab_street.Dispose();
                this.tf_lab_street = null;
            }

            if (this.tf_lab_zipcode != null)
            {
                this.tf_lab_zipcode.Dispose();
                this.tf_lab_zipcode = null;
            }
        }

        #endregion
    }
}
