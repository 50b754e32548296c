/*
 * Shows a tabbed settings dialog whose properties copy values into and out of its controls. Text
 * boxes are read and written directly, while combo boxes go through the FormLayout helpers, which
 * look up the list entry for a value and fall back to the first entry. The caller sets the
 * properties, fills TypeOfResultToRecordTypeMapping before showing the dialog, and reads the
 * properties back after OK. Record-type boxes are built from the TypeOfResult enum in the
 * constructor and filled on Load. Settlement boxes are built and filled from the dictionary passed
 * in. Closing with OK runs the checks first, and both dictionaries are rewritten only when the
 * checks pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using fenlaNex.Connect.GDT.BL.Export;
using fenlaNex.Connect.GDT.BL.Export.Configuration;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.GDT.Windows.Export.Configuration
{
    /// <summary>
    /// Settings of the GDT export: target folder and file name, ids, encoding, field identifiers,
    /// static lines, LDT record types per result type and the settlement type texts.
    /// </summary>
    public class ExportConfigurationForm : Form
    {
        private readonly TextBox exportFilePath = new TextBox();
        private readonly TextBox exportFileName = new TextBox();
        private readonly TextBox senderId = new TextBox();
        private readonly TextBox receiverId = new TextBox();
        private readonly TextBox deviceOrProcessSpecificField = new TextBox();
        /// <summary>
        /// Created empty, unlike the other combo boxes: its entries come only from
        /// AvailableEncodings through SetEncodings, which also puts the detection entry first.
        /// </summary>
        private readonly ComboBox outputEncoding = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// NewComboBox selects index 0, so the getter has a selection even before the caller sets a
        /// value.
        /// </summary>
        private readonly ComboBox requestExportType = FormLayout.NewComboBox(ExportSelectionListItems.RequestExportTypeItems);
        private readonly TextBox commentField = new TextBox();
        /// <summary>
        /// Each entry pairs an enum value with its display text. GetSelectedValue casts
        /// SelectedItem to GenericSelection of the property's type argument, so the entries' type
        /// and the property's type must match.
        /// </summary>
        private readonly ComboBox writeBackFileOption = FormLayout.NewComboBox(new[] { new GenericSelection<GdtWriteBackFileOptions>(GdtWriteBackFileOptions.PerOrder, "eine Datei je Auftrag"), new GenericSelection<GdtWriteBackFileOptions>(GdtWriteBackFileOptions.SingleFile, "eine Datei für alle Aufträge") });
        private readonly CheckBox outputUnhandledFieldsFromImport = new CheckBox { Text = "Unbekannte Felder des Imports zurückschreiben" };
        private readonly TextBox unhandledGdtFieldsToIgnore = new TextBox();
        private readonly TextBox recordType = new TextBox();
        private readonly CheckBox useLdtGenderFormat = new CheckBox { Text = "Geschlecht im LDT-Format (M/W/X/D/U)" };
        private readonly ComboBox diagnosisField = FormLayout.NewComboBox(ExportSelectionListItems.DiagnosisItems);
        /// <summary>
        /// MaxLength only limits the length; digits are checked in the FormClosing handler on OK.
        /// </summary>
        private readonly TextBox orderNoField = new TextBox { MaxLength = 4 };
        private readonly TextBox orderNoPrefixText = new TextBox();
        private readonly ComboBox exclusionNumberField = FormLayout.NewComboBox(ExportSelectionListItems.ExclusionNumberItems);
        private readonly ComboBox requestField = FormLayout.NewComboBox(ExportSelectionListItems.RequestFieldItems);
        private readonly ComboBox findingField = FormLayout.NewComboBox(ExportSelectionListItems.FindingFieldItems);
        private readonly TextBox freeCategoryName = new TextBox();
        private readonly ComboBox fieldIndication6200 = FormLayout.NewComboBox(ExportSelectionListItems.FieldIndication6200Items);
        private readonly ComboBox fieldIndication6201 = FormLayout.NewComboBox(ExportSelectionListItems.FieldIndication6201Items);
        private readonly ComboBox fieldIndication8432 = FormLayout.NewComboBox(ExportSelectionListItems.FieldIndication8432Items);
        private readonly ComboBox fieldIndication8439 = FormLayout.NewComboBox(ExportSelectionListItems.FieldIndication8439Items);
        private readonly ComboBox fieldIndication6335 = FormLayout.NewComboBox(ExportSelectionListItems.FieldIndication6335Items);
        /// <summary>
        /// With AllowUserToAddRows the grid keeps an empty placeholder row at the end, which the
        /// StaticFields getter skips through IsNewRow.
        /// </summary>
        private readonly DataGridView staticFields = new DataGridView { AllowUserToAddRows = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly TextBox additionalOutputFieldForLdtRecordType = new TextBox { MaxLength = 4 };
        /// <summary>
        /// Gets one entry per TypeOfResult value in the constructor; the set of keys does not
        /// change afterwards.
        /// </summary>
        private readonly Dictionary<TypeOfResult, TextBox> recordTypeBoxes = new Dictionary<TypeOfResult, TextBox>();
        private readonly ComboBox settlementTypeExtensionHandling = FormLayout.NewComboBox(new[] { new GenericSelection<SettlementTypeExtensionType>(SettlementTypeExtensionType.Prefix, "vor der Auftragsnummer"), new GenericSelection<SettlementTypeExtensionType>(SettlementTypeExtensionType.Suffix, "nach der Auftragsnummer") });
        /// <summary>
        /// Its keys are the keys of settlementTypeInformation at construction time. A key added to
        /// that dictionary later gets no box and is not written on OK.
        /// </summary>
        private readonly Dictionary<SettlementType, TextBox> settlementTypeBoxes = new Dictionary<SettlementType, TextBox>();
        /// <summary>
        /// Kept by reference, so the writes on OK change the caller's own dictionary instance.
        /// </summary>
        private readonly IDictionary<SettlementType, string> settlementTypeInformation;

        public string ExportFilePath { get => exportFilePath.Text; set => exportFilePath.Text = value; }
        public string ExportFileName { get => exportFileName.Text; set => exportFileName.Text = value; }
        public string SenderId { get => senderId.Text; set => senderId.Text = value; }
        public string ReceiverId { get => receiverId.Text; set => receiverId.Text = value; }
        public string DeviceOrProcessSpecificField { get => deviceOrProcessSpecificField.Text; set => deviceOrProcessSpecificField.Text = value; }

        /// <summary>
        /// Set before OutputEncoding, which selects among these.
        /// </summary>
        public Encoding[] AvailableEncodings { set => outputEncoding.SetEncodings(value); }
        /// <summary>
        /// The getter returns null while the detection entry is selected, and setting null selects
        /// that entry again, because a null CodePage equals null. Entries are matched by CodePage,
        /// so a different Encoding object with the same code page still selects the listed entry.
        /// </summary>
        public Encoding OutputEncoding { get => outputEncoding.GetEncoding(); set => outputEncoding.SetEncoding(value); }
        /// <summary>
        /// Setting a value that no entry carries selects the first entry without any error, so the
        /// getter can return something other than the value last set.
        /// </summary>
        public GdtRequestExportType RequestExportType { get => requestExportType.GetSelectedValue<GdtRequestExportType>(); set => requestExportType.SetSelectedValue(value); }
        public string CommentField { get => commentField.Text; set => commentField.Text = value; }
        public GdtWriteBackFileOptions WriteBackFileOption { get => writeBackFileOption.GetSelectedValue<GdtWriteBackFileOptions>(); set => writeBackFileOption.SetSelectedValue(value); }
        /// <summary>
        /// String identifiers are matched with default string equality, so the comparison is
        /// case-sensitive and exact.
        /// </summary>
        public string DiagnosisField { get => diagnosisField.GetSelectedValue<string>(); set => diagnosisField.SetSelectedValue(value); }
        public string OrderNoField { get => orderNoField.Text; set => orderNoField.Text = value; }
        public string ExclusionNumberField { get => exclusionNumberField.GetSelectedValue<string>(); set => exclusionNumberField.SetSelectedValue(value); }
        public string RequestField { get => requestField.GetSelectedValue<string>(); set => requestField.SetSelectedValue(value); }
        public string FindingField { get => findingField.GetSelectedValue<string>(); set => findingField.SetSelectedValue(value); }
        public GdtCollectionTimeType FieldIndication6200 { get => fieldIndication6200.GetSelectedValue<GdtCollectionTimeType>(); set => fieldIndication6200.SetSelectedValue(value); }
        public GdtCollectionTimeType FieldIndication6201 { get => fieldIndication6201.GetSelectedValue<GdtCollectionTimeType>(); set => fieldIndication6201.SetSelectedValue(value); }
        public GdtCollectionTimeType FieldIndication8432 { get => fieldIndication8432.GetSelectedValue<GdtCollectionTimeType>(); set => fieldIndication8432.SetSelectedValue(value); }
        public GdtCollectionTimeType FieldIndication8439 { get => fieldIndication8439.GetSelectedValue<GdtCollectionTimeType>(); set => fieldIndication8439.SetSelectedValue(value); }
        public GdtCollectionTimeType FieldIndication6335 { get => fieldIndication6335.GetSelectedValue<GdtCollectionTimeType>(); set => fieldIndication6335.SetSelectedValue(value); }
        public string FreeCategoryName { get => freeCategoryName.Text; set => freeCategoryName.Text = value; }

        /// <summary>
        /// Comma-separated field identifiers, trimmed, without empty entries.
        /// </summary>
        public string[] UnhandledGdtFieldsToIgnore
        {
            // Example: "a, ,b," splits into "a", " ", "b" and "", and trimming and filtering leave
            // ["a", "b"].
            get => unhandledGdtFieldsToIgnore.Text.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
            // Null clears the box. Entries are joined without spaces, and the getter trims anyway,
            // so reading back gives the same non-empty entries.
            set => unhandledGdtFieldsToIgnore.Text = string.Join(",", value ?? new string[0]);
        }
        public bool OutputUnhandledFieldsFromImport { get => outputUnhandledFieldsFromImport.Checked; set => outputUnhandledFieldsFromImport.Checked = value; }
        public string RecordType { get => recordType.Text; set => recordType.Text = value; }
        public string OrderNoPrefixText { get => orderNoPrefixText.Text; set => orderNoPrefixText.Text = value; }
        public bool UseLdtGenderFormat { get => useLdtGenderFormat.Checked; set => useLdtGenderFormat.Checked = value; }

        /// <summary>
        /// Rows with a blank field or value are left out.
        /// </summary>
        public List<KeyValuePair<string, string>> StaticFields
        {
            // A cell that was never edited has a null Value and becomes "". Example: the row ("x",
            // " ") is dropped because its trimmed value is empty.
            get => staticFields.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow)
                .Select(x => new KeyValuePair<string, string>(x.Cells[0].Value?.ToString().Trim() ?? "", x.Cells[1].Value?.ToString().Trim() ?? ""))
                .Where(x => x.Key.Length > 0 && x.Value.Length > 0).ToList();
            set
            {
                // Replaces all rows. Pairs are added untrimmed and unfiltered, so a blank pair set
                // here disappears on the next read of the getter.
                staticFields.Rows.Clear();
                foreach (var line in value)
                {
                    staticFields.Rows.Add(line.Key, line.Value);
                }
            }
        }

        /// <summary>
        /// Filled by the caller before showing; shown on load and rebuilt from the fields on OK.
        /// </summary>
        public Dictionary<TypeOfResult, string> TypeOfResultToRecordTypeMapping { get; } = new Dictionary<TypeOfResult, string>();
        public string AdditionalOutputFieldForLdtRecordType { get => additionalOutputFieldForLdtRecordType.Text; set => additionalOutputFieldForLdtRecordType.Text = value; }
        public SettlementTypeExtensionType SettlementTypeExtensionHandling { get => settlementTypeExtensionHandling.GetSelectedValue<SettlementTypeExtensionType>(); set => settlementTypeExtensionHandling.SetSelectedValue(value); }

        /// <summary>
        /// The texts per settlement type are written into the given dictionary on OK.
        /// </summary>
        public ExportConfigurationForm(IDictionary<SettlementType, string> settlementTypeInformation)
        {
            this.settlementTypeInformation = settlementTypeInformation;
            var tabs = new TabControl();

            var general = FormLayout.AddTab(tabs, "Allgemein");
            general.AddRow("Export-Verzeichnis:", exportFilePath);
            general.AddRow("Export-Dateiname:", exportFileName);
            general.AddRow("Sender-ID (FK 8316):", senderId);
            general.AddRow("Empfänger-ID (FK 8315):", receiverId);
            general.AddRow("Geräte-/Verfahrensfeld (FK 8402):", deviceOrProcessSpecificField);
            general.AddRow("Zeichensatz:", outputEncoding);
            general.AddRow("Anforderungen:", requestExportType);
            general.AddRow("Kommentar (FK 6227):", commentField);
            general.AddRow("Dateien:", writeBackFileOption);
            general.AddRow("Satzart (FK 8000):", recordType);
            general.AddRow("", useLdtGenderFormat);
            general.AddRow("", outputUnhandledFieldsFromImport);
            general.AddRow("Zu ignorierende Felder:", unhandledGdtFieldsToIgnore);

            var fields = FormLayout.AddTab(tabs, "Feldkennungen");
            fields.AddRow("Diagnose:", diagnosisField);
            fields.AddRow("Auftragsnummer (FK):", orderNoField);
            fields.AddRow("Text vor der Auftragsnummer:", orderNoPrefixText);
            fields.AddRow("Ausnahmekennziffer:", exclusionNumberField);
            fields.AddRow("Anforderungen:", requestField);
            fields.AddRow("Befund:", findingField);
            fields.AddRow("Name der freien Kategorie:", freeCategoryName);
            fields.AddRow("FK 6200:", fieldIndication6200);
            fields.AddRow("FK 6201:", fieldIndication6201);
            fields.AddRow("FK 8432:", fieldIndication8432);
            fields.AddRow("FK 8439:", fieldIndication8439);
            fields.AddRow("FK 6335:", fieldIndication6335);

            var staticPage = new TabPage("Statische Felder");
            staticFields.Columns.Add("Field", "Feldkennung");
            staticFields.Columns.Add("Value", "Inhalt");
            staticFields.Dock = DockStyle.Fill;
            staticPage.Controls.Add(staticFields);
            tabs.TabPages.Add(staticPage);

            var recordTypes = FormLayout.AddTab(tabs, "LDT-Satzart");
            recordTypes.AddRow("Ausgabefeld für die Satzart:", additionalOutputFieldForLdtRecordType);
            // Adds one row per TypeOfResult value in enum order, and the label shows the value's
            // name.
            foreach (TypeOfResult typeOfResult in Enum.GetValues(typeof(TypeOfResult)))
            {
                // AddRow returns the control it placed, so the new box can be stored under its
                // result type.
                recordTypeBoxes[typeOfResult] = recordTypes.AddRow($"Satzart bei {typeOfResult}:", new TextBox { MaxLength = 4 });
            }

            var settlementTypes = FormLayout.AddTab(tabs, "Abrechnungsart");
            settlementTypes.AddRow("Text zur Auftragsnummer:", settlementTypeExtensionHandling);
            foreach (var settlementType in settlementTypeInformation.Keys)
            {
                // The text is copied from the dictionary now. A later change to the dictionary's
                // values is not shown in the box.
                settlementTypeBoxes[settlementType] = settlementTypes.AddRow($"{settlementType}:", new TextBox { MaxLength = 5, Text = settlementTypeInformation[settlementType] });
            }

            // InitDialog docks the tab control to fill the 560 by 520 client area above the
            // OK/Cancel bar.
            FormLayout.InitDialog(this, "GDT-Export konfigurieren", 560, 520, tabs);

            // Filled on Load rather than in the constructor because the mapping starts empty and
            // the caller fills it only after construction. Every box is overwritten, and a result
            // type without an entry gets a blank box.
            Load += (_, __) =>
            {
                foreach (var box in recordTypeBoxes)
                {
                    box.Value.Text = TypeOfResultToRecordTypeMapping.TryGetValue(box.Key, out var value) ? value : "";
                }
            };
            FormClosing += ExportConfigurationForm_FormClosing;
        }

        /// <summary>
        /// On OK the entries are checked first; the dialog stays open on the first error.
        /// </summary>
        private void ExportConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any path other than OK skips the checks and leaves both dictionaries
            // unchanged.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }

            // Holds the message of the first failing check. The else-if chain stops at that check,
            // so only one error is shown at a time.
            string error = null;
            if (string.IsNullOrWhiteSpace(ExportFilePath))
            {
                error = "Bitte geben Sie ein Export-Verzeichnis an!";
            }
            else if (string.IsNullOrWhiteSpace(ExportFileName))
            {
                error = "Bitte geben Sie einen Export-Dateinamen an!";
            }
            else if (!string.IsNullOrEmpty(OrderNoField) && !OrderNoField.All(char.IsDigit))
            {
                // An empty field is allowed. Otherwise every character must pass char.IsDigit:
                // "12a4" fails, while "1234" passes.
                error = "Die Feldkennung für die Auftragsnummer darf nur Zahlen enthalten!";
            }
            else
            {
                try
                {
                    // Runs only after the name is known to be non-blank. When the pattern names an
                    // unknown field, InvalidPatternException reports that part in ErrorPart, which
                    // the message then quotes.
                    ExportPlugin.ValidateExportFileNamePattern(ExportFileName);
                }
                catch (InvalidPatternException exception)
                {
                    error = $"Der angegebene Export-Dateiname hat ein ungültiges Format! Das Feld {exception.ErrorPart} ist nicht bekannt.";
                }
            }

            if (error != null)
            {
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling the close keeps the dialog open for correction. The return skips the
                // writes below, so the dictionaries keep their old contents.
                e.Cancel = true;
                return;
            }

            // Rebuilt from scratch, so a result type whose box was cleared loses its entry instead
            // of keeping the old one. Values are stored trimmed.
            TypeOfResultToRecordTypeMapping.Clear();
            foreach (var box in recordTypeBoxes.Where(x => x.Value.Text.Trim().Length > 0))
            {
                TypeOfResultToRecordTypeMapping.Add(box.Key, box.Value.Text.Trim());
            }

            foreach (var box in settlementTypeBoxes)
            {
                // Written as typed, without trimming, even when the box is empty, so every key
                // shown keeps an entry.
                settlementTypeInformation[box.Key] = box.Value.Text;
            }
        }
    }
}
