/*
 * Runs the export settings dialog on macOS. Its public properties translate between configuration
 * values and the window's text fields, checkboxes, radio buttons and pop-up menus, and the OK
 * handler checks the input before it closes the window. When the nib has loaded, WindowDidLoad
 * fills the pop-up menus from ExportSelectionListItems and raises OnLoadDone so that a subscriber
 * can push the current settings through the property setters. It then builds the static-field rows
 * and the settlement-type rows from that data, and only after that wires up the control events.
 * Closing the window raises OnClose, where the subscriber reads OkClicked and the property
 * getters. Edits to the settlement-type texts are written straight into the dictionary that was
 * handed to the constructor.
 */
using fenlaNex.Connect.GDT.BL.Export;
using fenlaNex.Connect.GDT.BL.Export.Configuration;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.GDT.BL.Properties;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Foundation;
using AppKit;
using fenlaNex.Core.Common.Request;
using fenlaNex.Connect.Shared;
using System.IO;

namespace fenlaNex.Connect.GDT.Mac.Export.Configuration
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under this name, so the controller object
    /// in the nib is created as this managed type and its outlets and actions bind to the members
    /// below.
    /// </summary>
    [Foundation.Register("ExportConfigurationWindowController")]
    public class ExportConfigurationWindowController : AppKit.NSWindowController
    {
        /// <summary>
        /// Title of the first entry in the encoding menu. OutputEncoding reads this entry as null,
        /// meaning no explicit encoding was chosen. The AvailableEncodings setter and the
        /// OutputEncoding getter both compare against this field, so it must hold the same string
        /// when the menu is filled and when the selection is read.
        /// </summary>
        public static string DefaultNoSelectionEncoding = "(Erkennen nach GDT-Angabe)";

        /// <summary>
        /// Rows shown in the static-fields area. InitializeStaticFields builds its view from this
        /// list. The StaticFields setter, the add button handler and the view's remove event each
        /// replace the list before the view is rebuilt.
        /// </summary>
        private List<KeyValuePair<string, string>> staticFields;
        /// <summary>
        /// The encodings that filled the encoding menu, kept so the OutputEncoding getter can map a
        /// selected title back to its Encoding object.
        /// </summary>
        private Encoding[] availableEncodings;

        #region Constructors

        // Called when created from unmanaged code
        public ExportConfigurationWindowController(nint handle) : base(handle)
        {
        }


        // Called when created directly from a XIB file
        [Foundation.Export("initWithCoder:")]
        public ExportConfigurationWindowController(NSCoder coder) : base(coder)
        {
        }

        // Call to load from the XIB/NIB file
        public ExportConfigurationWindowController(IDictionary<SettlementType, string> settlementTypeInformation) : base("ExportConfigurationWindow")
        {
            // The dictionary is stored as is. OnSettlementTypeInformationChanged writes edits into
            // this same object, so the caller sees them without copying anything back.
            // CreateSettlementTypes reads it during WindowDidLoad, so it has to be assigned before
            // the window loads.
            SettlementTypeInformation = settlementTypeInformation;
        }


        #endregion

        #region ExportPath
        /// <summary>
        /// Pass-through to the export-directory text field. Like every setter here, it uses an
        /// outlet that is only connected once the nib is loaded. The OK handler rejects an empty
        /// value.
        /// </summary>
        public string ExportFilePath
        {
            get => tf_general_exportDirectory.StringValue;
            set => tf_general_exportDirectory.StringValue = value;
        }
        #endregion

        #region ExportFileName
        /// <summary>
        /// Pass-through to the file-name field. The OK handler requires it to be non-empty and
        /// passes it to ExportPlugin.ValidateExportFileNamePattern before it accepts the dialog.
        /// </summary>
        public string ExportFileName
        {
            get => tf_general_fileName.StringValue;
            set => tf_general_fileName.StringValue = value;
        }
        #endregion
        #region AvailableEncodings
        /// <summary>
        /// Write-only. The setter rebuilds the encoding menu with the placeholder first, then one
        /// item per encoding titled with its upper-cased BodyName. For example, an encoding whose
        /// BodyName is "utf-8" appears as "UTF-8". Assign this before OutputEncoding, so the title
        /// that setter selects already exists.
        /// </summary>
        public Encoding[] AvailableEncodings
        {
            set
            {
                availableEncodings = value;
                // Clearing first makes a repeated assignment replace the menu contents instead of
                // appending a second copy.
                menu_general_outputEncoding.RemoveAllItems();
                menu_general_outputEncoding.AddItem(DefaultNoSelectionEncoding);
                foreach (var encoding in value)
                {
                    menu_general_outputEncoding.AddItem(encoding.BodyName.ToUpper());
                }
            }
        }
        #endregion

        #region OutputEncoding
        /// <summary>
        /// Maps the menu selection to an Encoding by its upper-cased BodyName. Both the placeholder
        /// and an empty selection give null.
        /// </summary>
        public Encoding OutputEncoding
        {
            get
            {
                var selection = menu_general_outputEncoding.TitleOfSelectedItem;
                // An empty title means nothing is selected, for example before AvailableEncodings
                // has been assigned. It is treated like the placeholder.
                if (string.IsNullOrEmpty(selection))
                {
                    return null;
                }
                if (selection.Equals(DefaultNoSelectionEncoding))
                {
                    return null;
                }
                // Matches on the same upper-cased BodyName used to build the titles. First throws
                // InvalidOperationException when nothing matches, so availableEncodings must be
                // the array that filled the menu. If two encodings share an upper-cased BodyName,
                // they share a title and the earlier one is returned.
                return availableEncodings.First(e => e.BodyName.ToUpper().Equals(selection));
            }
            set {
                // Selecting the placeholder first means a null value leaves the placeholder
                // chosen. A non-null value then moves the selection to its upper-cased BodyName.
                menu_general_outputEncoding.SelectItem(DefaultNoSelectionEncoding);
                if (value != null)
                    menu_general_outputEncoding.SelectItem(value.BodyName.ToUpper());
            }
        }
        #endregion
        #region SenderId
        /// <summary>
        /// Pass-through to the sender ID text field, with no validation here or in the OK handler.
        /// </summary>
        public string SenderId
        {
            get => tf_general_senderId.StringValue;
            set => tf_general_senderId.StringValue = value;
        }
        #endregion

        #region ReceiverId
        /// <summary>
        /// Pass-through to the recipient ID text field. Its help button shows
        /// Resources.ReceiverIdNotice.
        /// </summary>
        public string ReceiverId
        {
            get => tf_general_recipientId.StringValue;
            set => tf_general_recipientId.StringValue = value;
        }
        #endregion

        #region DeviceOrProcessSpecificField
        /// <summary>
        /// Pass-through to the device or process field text field.
        /// </summary>
        public string DeviceOrProcessSpecificField
        {
            get => tf_general_deviceMap.StringValue;
            set => tf_general_deviceMap.StringValue = value;
        }
        #endregion

        #region RequestExportType
        /// <summary>
        /// Converts between the enum and a menu title through RequestExportTypeItems, the same list
        /// InitializeGdtRequestExportTypes used to fill the menu. The getter takes the first item
        /// whose DisplayValue equals the selected title.
        /// </summary>
        public GdtRequestExportType RequestExportType
        {
            get
            {
                var selection = menu_general_requirementsExport.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.RequestExportTypeItems.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                // There is no fallback here, unlike the string-valued selections below. A value
                // absent from RequestExportTypeItems makes First throw InvalidOperationException.
                var selectedGenericSelection = ExportSelectionListItems.RequestExportTypeItems.First(ff => ff.Value == value);
                menu_general_requirementsExport.SelectItem(selectedGenericSelection.DisplayValue);
            }
        }
        #endregion

        #region CommentField
        /// <summary>
        /// Pass-through to the comment text field. Its help button shows
        /// Resources.CommentFieldNotice.
        /// </summary>
        public string CommentField
        {
            get => tf_general_comments.StringValue;
            set => tf_general_comments.StringValue = value;
        }
        #endregion

        #region OutputUnhandledFieldsFromImport
        /// <summary>
        /// The checkbox state becomes the bool. Setting it in code does not send the button's
        /// action, so the setter calls SwitchUnhandledFieldsFromImport itself to keep the dependent
        /// controls' enabled state in step.
        /// </summary>
        public bool OutputUnhandledFieldsFromImport
        {
            get => cb_general_unknownData.State == NSCellStateValue.On;
            set
            {
                cb_general_unknownData.State = value ? NSCellStateValue.On : NSCellStateValue.Off;
                SwitchUnhandledFieldsFromImport();
            }
        }

        /// <summary>
        /// Enables the ignored-fields text field, its help button and its label only while the
        /// checkbox is on. The click handler and the property setter both call this, so either path
        /// leaves the same state.
        /// </summary>
        private void SwitchUnhandledFieldsFromImport()
        {
            var stateValue = cb_general_unknownData.State;
            tf_general_ignoredFields.Enabled = stateValue == NSCellStateValue.On;
            btn_general_helpIgnoredFields.Enabled = stateValue == NSCellStateValue.On;
            lbl_general_ignoredFields.Enabled = stateValue == NSCellStateValue.On;
        }
        #endregion

        #region OrderNoPrefixText
        /// <summary>
        /// The checkbox decides whether the text counts. While it is off, the getter returns null
        /// even if text remains in the field. The setter clears the text and turns the checkbox off
        /// for null or "", and turns it on for any other text.
        /// </summary>
        public string OrderNoPrefixText
        {
            get => chb_fieldContent_orderNrPrefix.State == NSCellStateValue.On
                ? tf_fieldContent_orderNrPrefix.StringValue
                : null;
            set
            {
                // Null becomes an empty string, so the field never keeps text from an earlier
                // value.
                tf_fieldContent_orderNrPrefix.StringValue = value ?? "";
                chb_fieldContent_orderNrPrefix.State = string.IsNullOrEmpty(value)
                    ? NSCellStateValue.Off
                    : NSCellStateValue.On;
            }
        }
        #endregion

        #region UnhandledGdtFieldsToIgnore

        /// <summary>
        /// Comma-separated list of field codes. An empty text gives a one-element array holding an
        /// empty string, not an empty array. Otherwise the text is split at commas without
        /// trimming, so "3000, 3101" yields "3000" and " 3101". The setter joins with commas, so
        /// ["3000","3101"] is shown as "3000,3101".
        /// </summary>
        public string[] UnhandledGdtFieldsToIgnore
        {
            get
            {
                var fieldsText = tf_general_ignoredFields.StringValue;
                if (fieldsText == string.Empty || fieldsText == null)
                {
                    return new[] { string.Empty };
                }
                var fields = fieldsText.Split(',');
                return fields;
            }
            set
            {
                var fieldsText = string.Join(',', value);
                tf_general_ignoredFields.StringValue = fieldsText;
            }
        }

        #endregion

        #region DiagnosisField
        /// <summary>
        /// The getter maps the selected title to its Value through DiagnosisItems. The setter picks
        /// the matching item, or the first item when the value is null, empty or not in the list.
        /// An unknown code is therefore shown as the first entry instead of throwing.
        /// </summary>
        public string DiagnosisField
        {
            get
            {
                var selection = menu_extended_diagnosis.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.DiagnosisItems.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Null or empty selects the first list entry, which is also what the dialog
                    // shows right after InitializeFieldIdentifiers.
                    menu_extended_diagnosis.SelectItem(ExportSelectionListItems.DiagnosisItems.First().DisplayValue);
                }
                else
                {
                    var selectedGenericSelection =
                        ExportSelectionListItems.DiagnosisItems.FirstOrDefault(ff => ff.Value == value);
                    if (selectedGenericSelection != null)
                    {
                        menu_extended_diagnosis.SelectItem(selectedGenericSelection.DisplayValue);
                    }
                    else
                    {
                        // A stored code that the list does not contain also falls back to the
                        // first entry, so saving without a change replaces it with that entry's
                        // Value.
                        menu_extended_diagnosis.SelectItem(ExportSelectionListItems.DiagnosisItems.First().DisplayValue);
                    }
                }
            }
        }
        #endregion

        #region OrderNoField
        /// <summary>
        /// The order number identifier is a free text field, not a menu. The Changed handler cuts
        /// typed input to four characters, and the OK handler requires it to be non-empty and to
        /// parse as an int.
        /// </summary>
        public string OrderNoField
        {
            get => tf_extended_orderNr.StringValue;
            set => tf_extended_orderNr.StringValue = value;
        }
        #endregion

        #region ExclusionNumberField
        /// <summary>
        /// Same mapping as DiagnosisField, over ExclusionNumberItems and the exception-number menu.
        /// The OK handler requires a non-empty selection.
        /// </summary>
        public string ExclusionNumberField
        {
            get
            {
                var selection = menu_extended_exceptionNr.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.ExclusionNumberItems.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                // Null, empty or unknown values all select the first ExclusionNumberItems entry.
                if (string.IsNullOrEmpty(value))
                {
                    menu_extended_exceptionNr.SelectItem(ExportSelectionListItems.ExclusionNumberItems.First().DisplayValue);
                }
                else
                {
                    var selectedGenericSelection =
                        ExportSelectionListItems.ExclusionNumberItems.FirstOrDefault(ff => ff.Value == value);
                    if (selectedGenericSelection != null)
                    {
                        menu_extended_exceptionNr.SelectItem(selectedGenericSelection.DisplayValue);
                    }
                    else
                    {
                        menu_extended_exceptionNr.SelectItem(ExportSelectionListItems.ExclusionNumberItems.First()
                            .DisplayValue);
                    }
                }
            }
        }
        #endregion

        #region RequestField
        /// <summary>
        /// Same mapping over RequestFieldItems and the requirements menu. Its selection also takes
        /// part in the free-category check in the OK handler.
        /// </summary>
        public string RequestField
        {
            get
            {
                var selection = menu_extended_requirements.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.RequestFieldItems.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                // Null, empty or unknown values fall back to the first RequestFieldItems entry, as
                // in the other string-valued selections.
                if (string.IsNullOrEmpty(value))
                {
                    menu_extended_requirements.SelectItem(ExportSelectionListItems.RequestFieldItems.First().DisplayValue);
                }
                else
                {
                    var selectedGenericSelection =
                        ExportSelectionListItems.RequestFieldItems.FirstOrDefault(ff => ff.Value == value);
                    if (selectedGenericSelection != null)
                    {
                        menu_extended_requirements.SelectItem(selectedGenericSelection.DisplayValue);
                    }
                    else
                    {
                        menu_extended_requirements.SelectItem(ExportSelectionListItems.RequestFieldItems.First()
                            .DisplayValue);
                    }
                }
            }
        }
        #endregion

        #region FindingField
        /// <summary>
        /// Same mapping over FindingFieldItems and the finding menu, with the same first-entry
        /// fallback in the setter.
        /// </summary>
        public string FindingField
        {
            get
            {
                var selection = menu_extended_finding.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.FindingFieldItems.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    menu_extended_finding.SelectItem(ExportSelectionListItems.FindingFieldItems.First().DisplayValue);
                }
                else
                {
                    var selectedGenericSelection =
                        ExportSelectionListItems.FindingFieldItems.FirstOrDefault(ff => ff.Value == value);
                    if (selectedGenericSelection != null)
                    {
                        menu_extended_finding.SelectItem(selectedGenericSelection.DisplayValue);
                    }
                    else
                    {
                        menu_extended_finding.SelectItem(ExportSelectionListItems.FindingFieldItems.First()
                            .DisplayValue);
                    }
                }
            }
        }
        #endregion

        #region FreeCategoryName
        /// <summary>
        /// Pass-through to the free category name field. The OK handler requires it to be non-blank
        /// whenever one of the identifier selections equals the item whose Value is "6331".
        /// </summary>
        public string FreeCategoryName
        {
            get => tf_extended_freeCategorieName.StringValue;
            set => tf_extended_freeCategorieName.StringValue = value;
        }
        #endregion

        #region FieldIndication6200
        /// <summary>
        /// Converts between GdtCollectionTimeType and the 6200 menu title through
        /// FieldIndication6200Items. As with RequestExportType, a value missing from the list makes
        /// First throw.
        /// </summary>
        public GdtCollectionTimeType FieldIndication6200
        {
            get
            {
                var selection = menu_extended_6200.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication6200Items.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication6200Items.First(ff => ff.Value == value);
                menu_extended_6200.SelectItem(selectedGenericSelection.DisplayValue);
            }
        }
        #endregion

        #region FieldIndication6201
        /// <summary>
        /// Same conversion for the 6201 menu through FieldIndication6201Items.
        /// </summary>
        public GdtCollectionTimeType FieldIndication6201
        {
            get
            {
                var selection = menu_extended_6201.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication6201Items.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication6201Items.First(ff => ff.Value == value);
                menu_extended_6201.SelectItem(selectedGenericSelection.DisplayValue);
            }
        }
        #endregion

        #region FieldIndication8432
        /// <summary>
        /// Same conversion for the 8432 menu through FieldIndication8432Items.
        /// </summary>
        public GdtCollectionTimeType FieldIndication8432
        {
            get
            {
                var selection = menu_extended_8432.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication8432Items.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication8432Items.First(ff => ff.Value == value);
                menu_extended_8432.SelectItem(selectedGenericSelection.DisplayValue);
            }
        }
        #endregion

        #region FieldIndication8439
        /// <summary>
        /// Same conversion for the 8439 menu through FieldIndication8439Items.
        /// </summary>
        public GdtCollectionTimeType FieldIndication8439
        {
            get
            {
                var selection = menu_extended_8439.TitleOfSelectedItem;
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication8439Items.First(ff => ff.DisplayValue.Equals(selection));
                return selectedGenericSelection.Value;
            }
            set
            {
                var selectedGenericSelection = ExportSelectionListItems.FieldIndication8439Items.First(ff => ff.Value == value);
                menu_extended_8439.SelectItem(selectedGenericSelection.DisplayValue);
            }
        }
        #endregion

        #region StaticFields
        /// <summary>
        /// The getter reads the rows from the view currently shown, not from staticFields, so text
        /// typed since the last rebuild is included. Rows whose key or value is empty or whitespace
        /// are dropped, so ("8410","") is left out. The setter only stores the list, and it shows
        /// up when InitializeStaticFields next builds the view, which WindowDidLoad does right
        /// after OnLoadDone. A null value is stored as an empty list.
        /// </summary>
        public List<KeyValuePair<string, string>> StaticFields
        {
            get
            {
                // The cast depends on the document view being the StaticFieldsFlippedView
                // installed by InitializeStaticFields.
                var staticFieldsView = (StaticFieldsFlippedView)scrollViewStaticFields.DocumentView;
                var currentStaticFields = staticFieldsView.GetStaticLines();
                return currentStaticFields.Where(line => line.Key.Trim().Length > 0 && line.Value.Trim().Length > 0).ToList();
            }
            set => staticFields = value ?? new List<KeyValuePair<string, string>>();
        }
        #endregion

        #region SettlementTypeExtensionHandling
        /// <summary>
        /// Prefix is reported only when the prefix radio is on. Any other state, including both
        /// radios off, reads as Suffix. The setter writes both radios, so after it exactly one is
        /// on.
        /// </summary>
        public SettlementTypeExtensionType SettlementTypeExtensionHandling
        {
            get => radio_settlementTypeExtensionHandlingPrefix.State == NSCellStateValue.On ? SettlementTypeExtensionType.Prefix : SettlementTypeExtensionType.Suffix;
            set
            {
                radio_settlementTypeExtensionHandlingSuffix.State = value == SettlementTypeExtensionType.Suffix ? NSCellStateValue.On : NSCellStateValue.Off;
                radio_settlementTypeExtensionHandlingPrefix.State = value == SettlementTypeExtensionType.Prefix ? NSCellStateValue.On : NSCellStateValue.Off;
            }
        }
        #endregion

        #region SettlementTypeInformation
        /// <summary>
        /// Supplied by the constructor and mutated in place by the settlement-type text fields.
        /// Entries keyed SettlementType.Invalid are never shown.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; set; }
        #endregion

        #region OkClicked
        /// <summary>
        /// Stays false unless btn_okClicked passes every check and the file-name pattern validates.
        /// Only then is it set to true, just before the window closes.
        /// </summary>
        public bool OkClicked { get; private set; }
        #endregion

        #region OnClose
        /// <summary>
        /// Raised from the window's WillClose, so it fires for OK, Cancel and any other way the
        /// window closes. The sender is the one passed by WillClose.
        /// </summary>
        public event EventHandler OnClose;
        #endregion

        #region OnLoadDone
        /// <summary>
        /// Raised in WindowDidLoad after the menus are filled but before the static fields,
        /// settlement rows and control events are set up. A handler should assign the properties
        /// here, so their setters find the menu titles and their data is rendered.
        /// </summary>
        public event EventHandler OnLoadDone;
        #endregion

        #region EventHandler


        /// <summary>
        /// Runs once the nib objects are unarchived, before WindowDidLoad. It sets up closing
        /// behaviour only.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // The window never vetoes a close request.
            Window.WindowShouldClose = _ => true;
            // Forwards WillClose to OnClose, so subscribers learn of every close, including the
            // Close calls in the OK and Cancel handlers.
            Window.WillClose += (sender, e) => { OnClose?.Invoke(sender, e); };
        }
        #endregion

        //strongly typed view accessor
        #region Outlets

        [Outlet]
        private NSButton btn_addStaticField { get; set; }

        /// <summary>
        /// Closes the window without touching OkClicked.
        /// </summary>
        [Outlet]
        private NSButton btn_cancel { get; set; }

        [Outlet]
        private NSButton btn_general_helpComments { get; set; }

        [Outlet]
        private NSButton btn_general_helpDeviceMap { get; set; }

        [Outlet]
        private NSButton btn_general_helpExportDirectory { get; set; }

        [Outlet]
        private NSButton btn_general_helpFileName { get; set; }

        [Outlet]
        private NSButton btn_general_helpIgnoredFields { get; set; }

        [Outlet]
        private NSButton btn_general_helpRecipientId { get; set; }

        [Outlet]
        private NSButton btn_general_helpRequirementsExport { get; set; }

        [Outlet]
        private NSButton btn_general_helpSenderId { get; set; }

        [Outlet]
        private NSButton btn_general_selectExportDirectory { get; set; }

        /// <summary>
        /// Runs the validation chain in btn_okClicked.
        /// </summary>
        [Outlet]
        private NSButton btn_ok { get; set; }

        /// <summary>
        /// Controls whether unhandled import fields are written. Its state enables or disables the
        /// ignored-fields controls.
        /// </summary>
        [Outlet]
        private NSButton cb_general_unknownData { get; set; }

        /// <summary>
        /// Turns the order number prefix on and off. Toggling it clears the prefix text.
        /// </summary>
        [Outlet]
        private NSButton chb_fieldContent_orderNrPrefix { get; set; }

        [Outlet]
        private NSTextField lbl_extended_6200 { get; set; }

        [Outlet]
        private NSTextField lbl_extended_6201 { get; set; }

        [Outlet]
        private NSTextField lbl_extended_8432 { get; set; }

        [Outlet]
        private NSTextField lbl_extended_8439 { get; set; }

        [Outlet]
        private NSTextField lbl_extended_diagnosis { get; set; }

        [Outlet]
        private NSTextField lbl_extended_exceptionNr { get; set; }

        [Outlet]
        private NSTextField lbl_extended_finding { get; set; }

        [Outlet]
        private NSTextField lbl_extended_freeCategorieName { get; set; }

        [Outlet]
        private NSTextField lbl_extended_orderNr { get; set; }

        [Outlet]
        private NSTextField lbl_extended_requirements { get; set; }

        [Outlet]
        private NSTextField lbl_general_comments { get; set; }

        [Outlet]
        private NSTextField lbl_general_deviceMap { get; set; }

        [Outlet]
        private NSTextField lbl_general_exportDirectory { get; set; }

        [Outlet]
        private NSTextField lbl_general_fileName { get; set; }

        [Outlet]
        private NSTextField lbl_general_ignoredFields { get; set; }

        [Outlet]
        private NSTextField lbl_general_outputEncoding { get; set; }

        [Outlet]
        private NSTextField lbl_general_recipientId { get; set; }

        [Outlet]
        private NSTextField lbl_general_requirementsExport { get; set; }

        [Outlet]
        private NSTextField lbl_general_senderId { get; set; }

        /// <summary>
        /// The 6200, 6201, 8432 and 8439 menus are filled from their ExportSelectionListItems lists
        /// in InitializeFieldFormats.
        /// </summary>
        [Outlet]
        private NSPopUpButton menu_extended_6200 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_6201 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_8432 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_8439 { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_diagnosis { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_exceptionNr { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_finding { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_orderNr { get; set; }

        [Outlet]
        private NSPopUpButton menu_extended_requirements { get; set; }

        /// <summary>
        /// Filled by the AvailableEncodings setter, with the placeholder as first item.
        /// </summary>
        [Outlet]
        private NSPopUpButton menu_general_outputEncoding { get; set; }

        [Outlet]
        private NSPopUpButton menu_general_requirementsExport { get; set; }

        /// <summary>
        /// The prefix and suffix radios are kept mutually exclusive by their Activated handlers
        /// rather than by the nib.
        /// </summary>
        [Outlet]
        private NSButton radio_settlementTypeExtensionHandlingPrefix { get; set; }

        [Outlet]
        private NSButton radio_settlementTypeExtensionHandlingSuffix { get; set; }

        /// <summary>
        /// Its document view is replaced by a freshly built NSView in CreateSettlementTypes.
        /// </summary>
        [Outlet]
        private NSScrollView scroller_settlementTypeExtensionInformation { get; set; }

        /// <summary>
        /// Its document view is replaced by a new StaticFieldsFlippedView on every
        /// InitializeStaticFields call.
        /// </summary>
        [Outlet]
        private NSScrollView scrollViewStaticFields { get; set; }

        [Outlet]
        private NSTextField tf_extended_freeCategorieName { get; set; }

        /// <summary>
        /// Its Changed event truncates input to four characters.
        /// </summary>
        [Outlet]
        private NSTextField tf_extended_orderNr { get; set; }

        [Outlet]
        private NSTextField tf_fieldContent_orderNrPrefix { get; set; }

        [Outlet]
        private NSTextField tf_general_comments { get; set; }

        [Outlet]
        private NSTextField tf_general_deviceMap { get; set; }

        /// <summary>
        /// Filled by hand or by the directory picker behind btn_general_selectExportDirectory.
        /// </summary>
        [Outlet]
        private NSTextField tf_general_exportDirectory { get; set; }

        [Outlet]
        private NSTextField tf_general_fileName { get; set; }

        /// <summary>
        /// Enabled only while cb_general_unknownData is on.
        /// </summary>
        [Outlet]
        private NSTextField tf_general_ignoredFields { get; set; }

        [Outlet]
        private NSTextField tf_general_recipientId { get; set; }

        [Outlet]
        private NSTextField tf_general_senderId { get; set; }

        #endregion

        /// <summary>
        /// The order matters. Menus must be filled before OnLoadDone, so that subscribers can
        /// select titles. Static fields and settlement rows are built after it, so they show what
        /// the subscriber set. Events are attached last.
        /// </summary>
        public override void WindowDidLoad()
        {
            // Fills every pop-up menu. The property setters used by OnLoadDone subscribers select
            // items by these titles.
            InitializeComponents();
            base.WindowDidLoad();
            // Handlers may assign StaticFields and SettlementTypeInformation, which the next two
            // calls render.
            OnLoadDone?.Invoke(this, EventArgs.Empty);
            InitializeStaticFields();
            CreateSettlementTypes();
            // Wired once per load. Calling AddEvents a second time would attach every handler
            // twice.
            AddEvents();
        }

        #region btn_addStaticFieldClicked
        /// <summary>
        /// Adds an empty row to the static-fields area by rebuilding the whole view with one more
        /// entry.
        /// </summary>
        private void btn_addStaticFieldClicked()
        {
            var staticFieldsView = (StaticFieldsFlippedView)scrollViewStaticFields.DocumentView;
            // Reading the rows back from the view first keeps text the user has typed, which
            // staticFields does not yet contain.
            staticFields = staticFieldsView.GetStaticLines();
            // default is a pair with null key and value. It becomes the new empty row, and the
            // StaticFields getter filters it out until it is filled.
            staticFields.Add(default);
            InitializeStaticFields();
        }
        #endregion

        #region tf_extended_oderNrChanged
        /// <summary>
        /// Keeps the order number identifier at no more than four characters. For example, typing
        /// "12345" leaves "1234".
        /// </summary>
        private void tf_extended_oderNrChanged(NSObject sender)
        {
            var orderNrLength = tf_extended_orderNr.StringValue.Length;
            if (orderNrLength > 4)
            {
                var filteredValue = tf_extended_orderNr.StringValue.Substring(0, 4);
                tf_extended_orderNr.StringValue = filteredValue;
            }
        }
        #endregion

        #region chb_fieldContent_orderNrPrefixActivated
        /// <summary>
        /// Enables the prefix text field only while the checkbox is on, and always clears it.
        /// Switching off and on again therefore starts with an empty prefix, and OrderNoPrefixText
        /// returns null while the box is off.
        /// </summary>
        private void chb_fieldContent_orderNrPrefixActivated(NSObject sender)
        {
            tf_fieldContent_orderNrPrefix.Enabled= chb_fieldContent_orderNrPrefix.State == NSCellStateValue.On;
            tf_fieldContent_orderNrPrefix.StringValue = string.Empty;
        }
        #endregion

        #region InitializeComponents
        /// <summary>
        /// Fills the identifier, format and request-export menus, plus the placeholder text of the
        /// prefix field. Runs once per load, before OnLoadDone.
        /// </summary>
        private void InitializeComponents()
        {
            InitializeFieldContents();
            InitializeFieldIdentifiers();
            InitializeFieldFormats();
            InitializeGdtRequestExportTypes();
        }
        #endregion

        #region InitializeFieldContents
        private void InitializeFieldContents()
        {
            // A placeholder is only drawn while the field is empty and is not part of StringValue,
            // so an empty prefix still reads as empty.
            tf_fieldContent_orderNrPrefix.PlaceholderString = "Auftragsnummer: ";
        }
        #endregion
        #region InitializeFieldIdentifiers

        /// <summary>
        /// Each menu is cleared and then filled with the DisplayValue of its list, in list order.
        /// The getters map titles back through the same lists, so the two must use the same source
        /// for the round trip to work.
        /// </summary>
        private void InitializeFieldIdentifiers()
        {
            menu_extended_diagnosis.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.DiagnosisItems)
            {
                menu_extended_diagnosis.AddItem(item.DisplayValue);
            }
            menu_extended_exceptionNr.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.ExclusionNumberItems)
            {
                menu_extended_exceptionNr.AddItem(item.DisplayValue);
            }
            menu_extended_requirements.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.RequestFieldItems)
            {
                menu_extended_requirements.AddItem(item.DisplayValue);
            }
            menu_extended_finding.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.FindingFieldItems)
            {
                menu_extended_finding.AddItem(item.DisplayValue);
            }
        }
        #endregion

        #region InitializeFieldFormats
        /// <summary>
        /// Same fill pattern for the four field-indication menus. Clearing first keeps a second
        /// call from duplicating entries.
        /// </summary>
        private void InitializeFieldFormats()
        {
            menu_extended_6200.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.FieldIndication6200Items)
            {
                menu_extended_6200.AddItem(item.DisplayValue);
            }
            menu_extended_6201.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.FieldIndication6201Items)
            {
                menu_extended_6201.AddItem(item.DisplayValue);
            }
            menu_extended_8432.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.FieldIndication8432Items)
            {
                menu_extended_8432.AddItem(item.DisplayValue);
            }
            menu_extended_8439.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.FieldIndication8439Items)
            {
                menu_extended_8439.AddItem(item.DisplayValue);
            }
        }
        #endregion
        #region InitializeGdtRequestExportTypes

        /// <summary>
        /// Fills the request-export menu that the RequestExportType property reads and selects.
        /// </summary>
        private void InitializeGdtRequestExportTypes()
        {
            menu_general_requirementsExport.RemoveAllItems();
            foreach (var item in ExportSelectionListItems.RequestExportTypeItems)
            {
                menu_general_requirementsExport.AddItem(item.DisplayValue);
            }
        }
        #endregion

        #region InitializeStaticFields
        /// <summary>
        /// Builds a new view from staticFields each time and installs it. Replacing DocumentView
        /// drops the old view together with any unsaved typing, so callers that need that text read
        /// it back first, as btn_addStaticFieldClicked does.
        /// </summary>
        private void InitializeStaticFields()
        {
            var staticFieldsView = new StaticFieldsFlippedView(staticFields);
            // When a row is removed, the view passes the remaining rows. They become the new list
            // and the view is rebuilt, and the new view gets its own subscription.
            staticFieldsView.OnRemoveLine += (sender, staticLines) =>
            {
                staticFields = staticLines;
                InitializeStaticFields();
            };
            scrollViewStaticFields.DocumentView = staticFieldsView;
            // Scrolls the content to a point at the view's full height after each rebuild.
            scrollViewStaticFields.ContentView.ScrollPoint(new CoreGraphics.CGPoint(0, staticFieldsView.Frame.Height));
        }
        #endregion

        #region AskUserForDirectoryPath
        /// <summary>
        /// Lets the user pick a path and writes it into the given field. Does nothing for a null
        /// field.
        /// </summary>
        private void AskUserForDirectoryPath(NSTextField nsTextField)
        {
            if (nsTextField == null)
                return;
            NSOpenPanel openPanel = NSOpenPanel.OpenPanel;
            openPanel.CanChooseDirectories = true;
            // Files can be picked as well as directories. Whatever is picked is written into the
            // field as its local path.
            openPanel.CanChooseFiles = true;
            // Starts the panel in the current path only when that directory exists. Otherwise the
            // panel uses its own default location.
            if (Directory.Exists(nsTextField.StringValue))
            {
                openPanel.Directory = nsTextField.StringValue;
            }
            var result = openPanel.RunModal();
            // 1 is NSModalResponseOK, the panel's confirm button. Any other result leaves the
            // field unchanged. Only the first selected URL is used.
            if (result == 1)
            {
                var urls = openPanel.Urls;
                var path = urls.FirstOrDefault();
                nsTextField.StringValue = RetrievePathFromNsUrl(path);
            }
        }
        private string RetrievePathFromNsUrl(NSUrl url)
        {
            var urlString = url?.ToString() ?? string.Empty;
            var uri = new Uri(urlString);
            return uri.LocalPath;
        }
        #endregion

        #region GetFreeCategoryItem
        /// <summary>
        /// Returns the first item whose Value equals "6331", or null when the list has none. Items
        /// with a null Value are skipped.
        /// </summary>
        private GenericSelection<string> GetFreeCategoryItem(IReadOnlyList<GenericSelection<string>> listItems)
        {
            return listItems.FirstOrDefault(i => i.Value != null && i.Value.Equals("6331"));
        }
        #endregion

        #region CreateSettlementTypes
        /// <summary>
        /// Builds one label and one editable text field per settlement type into a new view inside
        /// the settlement-type scroller. Each text field is tied to its dictionary key.
        /// </summary>
        private void CreateSettlementTypes()
        {
            // Entries keyed SettlementType.Invalid are not shown, and their dictionary values are
            // left untouched.
            var settlementTypeInformation = SettlementTypeInformation.Where(s => s.Key != SettlementType.Invalid).ToList();
            var settlementTypeInformationCount = settlementTypeInformation.Count();

            // Each row takes 30 points and 10 points are added as margin. With three entries the
            // view is 100 high.
            var lineHeight = settlementTypeInformationCount  * 30 + 10;
            var settlementTypeView = new NSView(new CoreGraphics.CGRect(0,0,scroller_settlementTypeExtensionInformation.ContentSize.Width - 20,lineHeight));

            // AppKit's y axis grows upward in a non-flipped view, so the first entry gets the
            // highest y and appears at the top. With three entries the rows sit at y 70, 40 and
            // 10.
            var y = settlementTypeInformationCount * 30 - 20;

            foreach (var addExtensionInformation in settlementTypeInformation)
            {
                var descriptionLabel = CreateNewLabel(addExtensionInformation.Key.ToString(), 10, y, 200, 20);
                // The label is 200 wide at x 10, so the field starts at x 220. Its width is the
                // view width minus 250, which leaves 30 points on the right.
                var textField = CreateNewTextField(addExtensionInformation.Value, 20 + descriptionLabel.Frame.Width, y, settlementTypeView.Frame.Width - descriptionLabel.Frame.Width - 30 - 20, 20);
                // Each row gets its own event args holding its key, so the shared handler knows
                // which dictionary entry to update.
                var eventArgs = new SettlementTypeInformationChangedEventArgs(addExtensionInformation.Key);
                textField.Changed += (sender, e) => { OnSettlementTypeInformationChanged((NSObject)sender, eventArgs); };
                settlementTypeView.AddSubview(descriptionLabel);
                settlementTypeView.AddSubview(textField);

                y -= 30;
            }

            scroller_settlementTypeExtensionInformation.DocumentView = settlementTypeView;
            // Scrolling to the view's full height brings the top rows into view when the list is
            // taller than the scroller.
            scroller_settlementTypeExtensionInformation.ContentView.ScrollPoint(new CoreGraphics.CGPoint(0, settlementTypeView.Frame.Height));
        }
        #endregion

        #region OnSettlementTypeInformationChanged
        /// <summary>
        /// Limits a settlement-type text to five characters, for example "ABCDEF" becomes "ABCDE",
        /// and stores the result in the shared dictionary under the row's key.
        /// </summary>
        private void OnSettlementTypeInformationChanged(NSObject sender, SettlementTypeInformationChangedEventArgs eventArgs)
        {
            // The Changed sender is treated as an NSNotification whose Object is the edited text
            // field.
            var notification = (NSNotification)sender;
            var senderTextField = (NSTextField)notification.Object;
            if (senderTextField.StringValue.Length > 5)
            {
                senderTextField.StringValue = senderTextField.StringValue.Substring(0, 5);
            }
            // Written on every change, so the dictionary always holds the truncated text currently
            // shown.
            SettlementTypeInformation[eventArgs.SettlementType] = senderTextField.StringValue;
        }
        #endregion

        #region radio_settlementTypeExtensionHandlingSuffixActivated
        /// <summary>
        /// Keeps the radios exclusive: when suffix ends up on, prefix is switched off.
        /// </summary>
        private void Radio_settlementTypeExtensionHandlingSuffixActivated(NSObject sender)
        {
            if (radio_settlementTypeExtensionHandlingSuffix.State == NSCellStateValue.On)
            {
                radio_settlementTypeExtensionHandlingPrefix.State = NSCellStateValue.Off;
            }

        }
        #endregion

        #region radio_settlementTypeExtensionHandlingPrefixActivated
        /// <summary>
        /// Mirror of the suffix handler: when prefix ends up on, suffix is switched off.
        /// </summary>
        private void Radio_settlementTypeExtensionHandlingPrefixActivated(NSObject sender)
        {
            if (radio_settlementTypeExtensionHandlingPrefix.State == NSCellStateValue.On)
            {
                radio_settlementTypeExtensionHandlingSuffix.State = NSCellStateValue.Off;
            }
        }
        #endregion

        #region CreateNewLabel
        /// <summary>
        /// A label is a non-editable, non-selectable, borderless text field with a clear
        /// background. Null text is shown as empty.
        /// </summary>
        private NSTextField CreateNewLabel(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            var label = new NSTextField()
            {
                Selectable = false,
                Editable = false,
                Enabled = true,
                Bezeled = false,
                StringValue = text ?? "",
                BackgroundColor = NSColor.Clear,
                Frame = new CoreGraphics.CGRect(x,y,width,height)
            };
            return label;
        }
        #endregion

        #region CreateNewTextField
        /// <summary>
        /// An editable text field with the default bezel. Null text becomes empty, so the field
        /// never starts with a null value.
        /// </summary>
        private NSTextField CreateNewTextField(string text, nfloat x, nfloat y, nfloat width, nfloat height)
        {
            var textField = new NSTextField()
            {
                Selectable = false,
                Editable = true,
                Enabled = true,
                StringValue = text ?? "",
                Frame = new CoreGraphics.CGRect(x, y, width, height)
            };
            return textField;
        }
        #endregion

        #region AddEvents
        /// <summary>
        /// Attaches the C# event handlers for the buttons, the checkboxes, the order number field
        /// and the radios. It runs last in WindowDidLoad.
        /// </summary>
        private void AddEvents()
        {
            btn_ok.Activated += (sender, e) => { btn_okClicked((NSObject)sender); };
            btn_cancel.Activated += (sender, e) => { btn_cancelClicked((NSObject)sender); };
            btn_general_helpComments.Activated += (sender, _) => { btn_general_helpCommentsClicked((NSObject)sender); };
            btn_general_helpDeviceMap.Activated += (sender, _) => { btn_general_helpDeviceMapClicked((NSObject)sender); };
            btn_general_helpExportDirectory.Activated += (sender, _) => { btn_general_helpExportDirectoryClicked((NSObject)sender); };
            btn_general_helpFileName.Activated += (sender, _) => { btn_general_helpFileNameClicked((NSObject)sender); };
            btn_general_helpIgnoredFields.Activated += (sender, _) => { btn_general_helpIgnoredFieldsClicked((NSObject)sender); };
            btn_general_helpRecipientId.Activated += (sender, _) => { btn_general_helpRecipientIdClicked((NSObject)sender); };
            btn_general_helpRequirementsExport.Activated += (sender, _) => { btn_general_helpRequirementsExportClicked((NSObject)sender); };
            btn_general_helpSenderId.Activated += (sender, _) => { btn_general_helpSenderIdClicked((NSObject)sender); };
            btn_general_selectExportDirectory.Activated += (sender, _) => { btn_general_selectExportDirectoryClicked((NSObject)sender); };
            cb_general_unknownData.Activated += (sender, _) => { cb_general_unknownDataClicked((NSObject)sender); };
            chb_fieldContent_orderNrPrefix.Activated += (sender, _) => { chb_fieldContent_orderNrPrefixActivated((NSObject)sender); };
            btn_addStaticField.Activated += (_, __) => { btn_addStaticFieldClicked(); };
            // Changed fires for each edit, so the four-character limit applies while typing.
            tf_extended_orderNr.Changed += (sender, _) => { tf_extended_oderNrChanged((NSObject)sender); };
            radio_settlementTypeExtensionHandlingSuffix.Activated += (sender, _) => { Radio_settlementTypeExtensionHandlingSuffixActivated((NSObject)sender); };
            radio_settlementTypeExtensionHandlingPrefix.Activated += (sender,_) => { Radio_settlementTypeExtensionHandlingPrefixActivated((NSObject)sender); };
        }
        #endregion

        /// <summary>
        /// Closes whatever window is currently key, which is expected to be this dialog. OkClicked
        /// keeps its value, and OnClose fires through WillClose.
        /// </summary>
        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(Foundation.NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow?.Close();
        }

        /// <summary>
        /// Each help button shows a fixed information text in a dialog and changes no settings.
        /// </summary>
        [Action("btn_general_helpCommentsClicked:")]
        private void btn_general_helpCommentsClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.CommentFieldNotice);
        }

        [Action("btn_general_helpDeviceMapClicked:")]
        private void btn_general_helpDeviceMapClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.DeviceOrProcessSpecificFieldNotice);
        }

        [Action("btn_general_helpExportDirectoryClicked:")]
        private void btn_general_helpExportDirectoryClicked(Foundation.NSObject sender)
        {
            // Unlike the other help buttons, this text is built by EnvironmentVariablesHelper
            // rather than taken from Resources.
            MessageDialogHandler.ShowInfoDialog(EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage());
        }

        [Action("btn_general_helpFileNameClicked:")]
        private void btn_general_helpFileNameClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.FileExtensionsNotice);
        }

        [Action("btn_general_helpIgnoredFieldsClicked:")]
        private void btn_general_helpIgnoredFieldsClicked(Foundation.NSObject sender)
        {
            // Explains the comma-separated format that UnhandledGdtFieldsToIgnore splits.
            MessageDialogHandler.ShowInfoDialog(Resources.UnhandledGdtFieldsToIgnoreNotice);
        }

        [Action("btn_general_helpRecipientIdClicked:")]
        private void btn_general_helpRecipientIdClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.ReceiverIdNotice);
        }

        [Action("btn_general_helpRequirementsExportClicked:")]
        private void btn_general_helpRequirementsExportClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.RequestExportNotice);
        }

        [Action("btn_general_helpSenderIdClicked:")]
        private void btn_general_helpSenderIdClicked(Foundation.NSObject sender)
        {
            MessageDialogHandler.ShowInfoDialog(Resources.SenderIdNotice);
        }

        /// <summary>
        /// Opens the path picker for the export-directory field.
        /// </summary>
        [Action("btn_general_selectExportDirectoryClicked:")]
        private void btn_general_selectExportDirectoryClicked(Foundation.NSObject sender)
        {
            AskUserForDirectoryPath(tf_general_exportDirectory);
        }

        /// <summary>
        /// Checks the inputs in a fixed order and stops at the first failure with an error dialog,
        /// leaving the window open. The checks cover the path, file name, diagnosis, order number,
        /// exception number and requirements, then the free category name, and finally the
        /// file-name pattern.
        /// </summary>
        [Action("btn_okClicked:")]
        private void btn_okClicked(Foundation.NSObject sender)
        {
            if (ExportFilePath.Length == 0)
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie ein Export-Verzeichnis an!");
                return;
            }
            if (ExportFileName.Length == 0)
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie einen Export-Dateinamen an!");
                return;
            }
            if (string.IsNullOrEmpty(menu_extended_diagnosis.TitleOfSelectedItem))
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie die Feldkennung für die Diagnose an!");
                return;
            }
            if (string.IsNullOrEmpty(tf_extended_orderNr.StringValue))
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie die Feldkennung für die Auftragsnummer an!");
                return;
            }

            // Accepts anything int.TryParse takes: "0123" and "-1" pass, "12a" fails. Together
            // with the four-character limit, the value has at most four characters.
            if (!int.TryParse(tf_extended_orderNr.StringValue, out _))
            {
                MessageDialogHandler.ShowErrorDialog("Die Feldkennung für die Auftragsnummer darf nur Zahlen enthalten!");
                return;
            }
            if (string.IsNullOrEmpty(menu_extended_exceptionNr.TitleOfSelectedItem))
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie die Feldkennung für die Ausnahmekennziffer an!");
                return;
            }
            if (string.IsNullOrEmpty(menu_extended_requirements.TitleOfSelectedItem))
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben sie die Feldkennung für die anforderungen an!");
                return;
            }

            // If any identifier equals the free-category item of its list, a name is required. The
            // diagnosis, exception and requirement menus compare their selected titles, while the
            // order number compares the typed text with that item's DisplayValue from
            // OrderNoItems.
            if ((menu_extended_diagnosis.TitleOfSelectedItem.Equals(GetFreeCategoryItem(ExportSelectionListItems.DiagnosisItems).DisplayValue) || 
                 tf_extended_orderNr.StringValue.Equals(GetFreeCategoryItem(ExportSelectionListItems.OrderNoItems).DisplayValue) || 
                 menu_extended_exceptionNr.TitleOfSelectedItem.Equals(GetFreeCategoryItem(ExportSelectionListItems.ExclusionNumberItems).DisplayValue) || 
                 menu_extended_requirements.TitleOfSelectedItem.Equals(GetFreeCategoryItem(ExportSelectionListItems.RequestFieldItems).DisplayValue)) && 
                string.IsNullOrWhiteSpace(FreeCategoryName))
            {
                MessageDialogHandler.ShowErrorDialog("Bitte geben Sie den Namen der freien Kategorie an!");
                return;
            }

            try
            {
                // Throws for an unknown part in the name pattern. OkClicked is only set and the
                // window only closed when this passes, so a caller never sees OkClicked true with
                // a rejected pattern.
                ExportPlugin.ValidateExportFileNamePattern(ExportFileName);
                OkClicked = true;
                NSApplication.SharedApplication.KeyWindow?.Close();
            }
            catch(InvalidPatternException e)
            {
                // ErrorPart names the unrecognised part of the pattern, which is inserted into the
                // error message.
                MessageDialogHandler.ShowErrorDialog($"Der angegebene Export-Dateiname hat ein ungültiges Format! Das Feld {e.ErrorPart} ist nicht bekannt.");
            }
            catch(Exception e)
            {
                // Any other exception is shown with its full text, and the window stays open with
                // OkClicked unchanged.
                MessageDialogHandler.ShowErrorDialog($"Ein unbekannter Fehler ist aufgetreten:\n{e}");
            }
        }

        /// <summary>
        /// Re-evaluates which ignored-fields controls are enabled after the user toggles the
        /// checkbox.
        /// </summary>
        [Action("cb_general_unknownDataClicked:")]
        private void cb_general_unknownDataClicked(Foundation.NSObject sender)
        {
            SwitchUnhandledFieldsFromImport();
        }

        /// <summary>
        /// Disposes the managed wrapper of each outlet and clears its field. After this runs, every
        /// property and handler that touches an outlet fails with a NullReferenceException.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (btn_addStaticField != null)
            {
                btn_addStaticField.Dispose();
                // Clearing right after Dispose is what lets the null checks skip outlets that are
                // already released, so running this again does nothing.
                btn_addStaticField = null;
            }

            if (btn_cancel != null)
            {
                btn_cancel.Dispose();
                btn_cancel = null;
            }

            if (btn_general_helpComments != null)
            {
                btn_general_helpComments.Dispose();
                btn_general_helpComments = null;
            }

            if (btn_general_helpDeviceMap != null)
            {
                btn_general_helpDeviceMap.Dispose();
                btn_general_helpDeviceMap = null;
            }

            if (btn_general_helpExportDirectory != null)
            {
                btn_general_helpExportDirectory.Dispose();
                btn_general_helpExportDirectory = null;
            }

            if (chb_fieldContent_orderNrPrefix != null)
            {
                chb_fieldContent_orderNrPrefix.Dispose();
                chb_fieldContent_orderNrPrefix = null;
            }

            if (btn_general_helpFileName != null)
            {
                btn_general_helpFileName.Dispose();
                btn_general_helpFileName = null;
            }

            if (btn_general_helpIgnoredFields != null)
            {
                btn_general_helpIgnoredFields.Dispose();
                btn_general_helpIgnoredFields = null;
            }

            if (tf_fieldContent_orderNrPrefix != null)
            {
                tf_fieldContent_orderNrPrefix.Dispose();
                tf_fieldContent_orderNrPrefix = null;
            }

            if (btn_general_helpRecipientId != null)
            {
                btn_general_helpRecipientId.Dispose();
                btn_general_helpRecipientId = null;
            }

            if (btn_general_helpRequirementsExport != null)
            {
                btn_general_helpRequirementsExport.Dispose();
                btn_general_helpRequirementsExport = null;
            }

            if (btn_general_helpSenderId != null)
            {
                btn_general_helpSenderId.Dispose();
                btn_general_helpSenderId = null;
            }

            if (btn_general_selectExportDirectory != null)
            {
                btn_general_selectExportDirectory.Dispose();
                btn_general_selectExportDirectory = null;
            }

            if (btn_ok != null)
            {
                btn_ok.Dispose();
                btn_ok = null;
            }

            if (cb_general_unknownData != null)
            {
                cb_general_unknownData.Dispose();
                cb_general_unknownData = null;
            }

            if (chb_fieldContent_orderNrPrefix != null)
            {
                chb_fieldContent_orderNrPrefix.Dispose();
                chb_fieldContent_orderNrPrefix = null;
            }

            if (lbl_extended_6200 != null)
            {
                lbl_extended_6200.Dispose();
                lbl_extended_6200 = null;
            }

            if (lbl_extended_6201 != null)
            {
                lbl_extended_6201.Dispose();
                lbl_extended_6201 = null;
            }

            if (lbl_extended_8432 != null)
            {
                lbl_extended_8432.Dispose();
                lbl_extended_8432 = null;
            }

            if (lbl_extended_8439 != null)
            {
                lbl_extended_8439.Dispose();
                lbl_extended_8439 = null;
            }

            if (lbl_extended_diagnosis != null)
            {
                lbl_extended_diagnosis.Dispose();
                lbl_extended_diagnosis = null;
            }

            if (lbl_extended_exceptionNr != null)
            {
                lbl_extended_exceptionNr.Dispose();
                lbl_extended_exceptionNr = null;
            }

            if (lbl_extended_finding != null)
            {
                lbl_extended_finding.Dispose();
                lbl_extended_finding = null;
            }

            if (lbl_extended_freeCategorieName != null)
            {
                lbl_extended_freeCategorieName.Dispose();
                lbl_extended_freeCategorieName = null;
            }

            if (lbl_extended_orderNr != null)
            {
                lbl_extended_orderNr.Dispose();
                lbl_extended_orderNr = null;
            }

            if (lbl_extended_requirements != null)
            {
                lbl_extended_requirements.Dispose();
                lbl_extended_requirements = null;
            }

            if (lbl_general_comments != null)
            {
                lbl_general_comments.Dispose();
                lbl_general_comments = null;
            }

            if (lbl_general_deviceMap != null)
            {
                lbl_general_deviceMap.Dispose();
                lbl_general_deviceMap = null;
            }

            if (lbl_general_exportDirectory != null)
            {
                lbl_general_exportDirectory.Dispose();
                lbl_general_exportDirectory = null;
            }

            if (lbl_general_fileName != null)
            {
                lbl_general_fileName.Dispose();
                lbl_general_fileName = null;
            }

            if (lbl_general_ignoredFields != null)
            {
                lbl_general_ignoredFields.Dispose();
                lbl_general_ignoredFields = null;
            }

            if (lbl_general_outputEncoding != null)
            {
                lbl_general_outputEncoding.Dispose();
                lbl_general_outputEncoding = null;
            }

            if (lbl_general_recipientId != null)
            {
                lbl_general_recipientId.Dispose();
                lbl_general_recipientId = null;
            }

            if (lbl_general_requirementsExport != null)
            {
                lbl_general_requirementsExport.Dispose();
                lbl_general_requirementsExport = null;
            }

            if (lbl_general_senderId != null)
            {
                lbl_general_senderId.Dispose();
                lbl_general_senderId = null;
            }

            if (menu_extended_6200 != null)
            {
                menu_extended_6200.Dispose();
                menu_extended_6200 = null;
            }

            if (menu_extended_6201 != null)
            {
                menu_extended_6201.Dispose();
                menu_extended_6201 = null;
            }

            if (menu_extended_8432 != null)
            {
                menu_extended_8432.Dispose();
                menu_extended_8432 = null;
            }

            if (menu_extended_8439 != null)
            {
                menu_extended_8439.Dispose();
                menu_extended_8439 = null;
            }

            if (menu_extended_diagnosis != null)
            {
                menu_extended_diagnosis.Dispose();
                menu_extended_diagnosis = null;
            }

            if (menu_extended_exceptionNr != null)
            {
                menu_extended_exceptionNr.Dispose();
                menu_extended_exceptionNr = null;
            }

            if (menu_extended_finding != null)
            {
                menu_extended_finding.Dispose();
                menu_extended_finding = null;
            }

            if (menu_extended_orderNr != null)
            {
                menu_extended_orderNr.Dispose();
                menu_extended_orderNr = null;
            }

            if (menu_extended_requirements != null)
            {
                menu_extended_requirements.Dispose();
                menu_extended_requirements = null;
            }

            if (menu_general_outputEncoding != null)
            {
                menu_general_outputEncoding.Dispose();
                menu_general_outputEncoding = null;
            }

            if (menu_general_requirementsExport != null)
            {
                menu_general_requirementsExport.Dispose();
                menu_general_requirementsExport = null;
            }

            if (radio_settlementTypeExtensionHandlingPrefix != null)
            {
                radio_settlementTypeExtensionHandlingPrefix.Dispose();
                radio_settlementTypeExtensionHandlingPrefix = null;
            }

            if (radio_settlementTypeExtensionHandlingSuffix != null)
            {
                radio_settlementTypeExtensionHandlingSuffix.Dispose();
                radio_settlementTypeExtensionHandlingSuffix = null;
            }

            if (scroller_settlementTypeExtensionInformation != null)
            {
                scroller_settlementTypeExtensionInformation.Dispose();
                scroller_settlementTypeExtensionInformation = null;
            }

            if (scrollViewStaticFields != null)
            {
                scrollViewStaticFields.Dispose();
                scrollViewStaticFields = null;
            }

            if (tf_extended_freeCategorieName != null)
            {
                tf_extended_freeCategorieName.Dispose();
                tf_extended_freeCategorieName = null;
            }

            if (tf_extended_orderNr != null)
            {
                tf_extended_orderNr.Dispose();
                tf_extended_orderNr = null;
            }

            if (tf_fieldContent_orderNrPrefix != null)
            {
                tf_fieldContent_orderNrPrefix.Dispose();
                tf_fieldContent_orderNrPrefix = null;
            }

            if (tf_general_comments != null)
            {
                tf_general_comments.Dispose();
                tf_general_comments = null;
            }

            if (tf_general_deviceMap != null)
            {
                tf_general_deviceMap.Dispose();
                tf_general_deviceMap = null;
            }

            if (tf_general_exportDirectory != null)
            {
                tf_general_exportDirectory.Dispose();
                tf_general_exportDirectory = null;
            }

            if (tf_general_fileName != null)
            {
                tf_general_fileName.Dispose();
                tf_general_fileName = null;
            }

            if (tf_general_ignoredFields != null)
            {
                tf_general_ignoredFields.Dispose();
                tf_general_ignoredFields = null;
            }

            if (tf_general_recipientId != null)
            {
                tf_general_recipientId.Dispose();
                tf_general_recipientId = null;
            }

            if (tf_general_senderId != null)
            {
                tf_general_senderId.Dispose();
                tf_general_senderId = null;
            }
        }
    }
}
