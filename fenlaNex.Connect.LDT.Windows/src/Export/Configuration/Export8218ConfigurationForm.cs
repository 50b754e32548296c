/*
 * Builds the 8218 export dialog on top of the shared export dialog: four combo rows on the
 * "Erweitert" page, two grid pages for static fields and field mapping, and a page with the
 * order-number extension per settlement type. Typed properties move values between these controls
 * and the export configuration. The settlement-type dictionary passed in fills the extension boxes
 * on construction and is written back only when the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.LDT.BL.Export;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Connect.Xdt.Infrastructure.Configuration;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
	/// <summary>
	/// Settings of the LDT 8218 export: request fields, date/time fields, static lines, fields taken
	/// from the source system and the order-number extension per settlement type. The extensions
	/// are written into the given dictionary on OK only.
	/// </summary>
	public class Export8218ConfigurationForm : ExportConfigurationFormBase
	{
		private readonly ComboBox requestField, fk8432, fk8433, fk9103;
		private readonly DataGridView staticFields, sourceExportFields;
		private readonly RadioButton prefix = new RadioButton { Text = "als Präfix", AutoSize = true };
		private readonly RadioButton suffix = new RadioButton { Text = "als Suffix", AutoSize = true, Checked = true };
		/// <summary>
		/// One text box per settlement type other than Unknown, keyed by that type for the
		/// write-back on closing.
		/// </summary>
		private readonly Dictionary<SettlementType, TextBox> extensions = new Dictionary<SettlementType, TextBox>();

		public Export8218ConfigurationForm(IDictionary<SettlementType, string> settlementTypeInformation) : base("LDT-8218-Export konfigurieren")
		{
			requestField = AddCombo(extendedPage, "Anforderungen:", ExportSelectionListItems.RequestFieldItems);
			fk8432 = AddCombo(extendedPage, "FK 8432 (Datum):", ExportSelectionListItems.Fk8432Items);
			fk8433 = AddCombo(extendedPage, "FK 8433 (Uhrzeit):", ExportSelectionListItems.Fk8433Items);
			fk9103 = AddCombo(extendedPage, "FK 9103 (Erstellungsdatum):", ExportSelectionListItems.Fk9103Items);

			staticFields = AddGrid("Statische Felder", "Feld", "Inhalt");
			sourceExportFields = AddGrid("Feldzuordnung", "Quellfeld", "Zielfeld", "Präfix", "Suffix");

			var settlement = AddPage("Abrechnungsart");
			var handling = new FlowLayoutPanel { AutoSize = true };
			handling.Controls.AddRange(new Control[] { prefix, suffix });
			settlement.AddRow("Kennung an Auftragsnummer:", handling);
			foreach (SettlementType settlementType in Enum.GetValues(typeof(SettlementType)))
			{
				if (settlementType != SettlementType.Unknown)
				{
					// A type missing from the dictionary starts with an empty box.
					settlementTypeInformation.TryGetValue(settlementType, out var text);
					// MaxLength limits what the user types to five characters.
					extensions[settlementType] = settlement.AddRow(settlementType.ToString(), new TextBox { MaxLength = 5, Text = text ?? "" });
				}
			}

			// FormClosing also runs on Cancel or the close box, so the DialogResult check keeps
			// the dictionary untouched then. On OK every box is written, empty ones as "", so
			// afterwards each non-Unknown type has an entry.
			FormClosing += (_, __) =>
			{
				if (DialogResult == DialogResult.OK)
				{
					foreach (var extension in extensions)
					{
						settlementTypeInformation[extension.Key] = extension.Value.Text;
					}
				}
			};
		}

		public RequestFieldFlags RequestField
		{
			// The cast relies on AddCombo having selected an item at creation.
			get => ((GenericSelection<RequestFieldFlags>)requestField.SelectedItem).Value;
			set => Select<GenericSelection<RequestFieldFlags>>(requestField, x => x.Value == value);
		}
		public LdtCollectionTimeType FieldIndication8432 { get => GetTime(fk8432); set => SetTime(fk8432, value); }
		public LdtCollectionTimeType FieldIndication8433 { get => GetTime(fk8433); set => SetTime(fk8433, value); }
		public LdtCollectionTimeType FieldIndication9103 { get => GetTime(fk9103); set => SetTime(fk9103, value); }

		/// <summary>
		/// The getter builds new objects from the rows whose field and value are both filled.
		/// </summary>
		public List<StaticField> StaticFields
		{
			// Texts are trimmed in Rows, so a row "  8310 " / "abc" yields field "8310"; a row
			// with a field but no content is dropped. Note that the StaticField constructor takes
			// the position between field and value.
			get => Rows(staticFields).Where(r => r.Texts[0] != "" && r.Texts[1] != "")
				.Select(r => new StaticField(r.Texts[0], r.Position, r.Texts[1])).ToList();
			set
			{
				staticFields.Rows.Clear();
				foreach (var item in value ?? new List<StaticField>())
				{
					// The order follows the grid's columns: Feld, Inhalt, then Position.
					staticFields.Rows.Add(item.Field, item.Value, item.Position);
				}
			}
		}

		/// <summary>
		/// The getter builds new objects from the rows whose source and target are both filled.
		/// </summary>
		public List<SourceExportField> SourceExportFields
		{
			get => Rows(sourceExportFields).Where(r => r.Texts[0] != "" && r.Texts[1] != "")
				.Select(r => new SourceExportField { SourceField = r.Texts[0], TargetField = r.Texts[1], Prefix = r.Texts[2], Suffix = r.Texts[3], Position = r.Position }).ToList();
			set
			{
				sourceExportFields.Rows.Clear();
				foreach (var item in value ?? new List<SourceExportField>())
				{
					// The last value goes into the Position column that AddGrid appends after the
					// text columns.
					sourceExportFields.Rows.Add(item.SourceField, item.TargetField, item.Prefix, item.Suffix, item.Position);
				}
			}
		}

		public SettlementTypeExtensionType SettlementTypeExtensionHandling
		{
			// The two radio buttons share the handling panel, so exactly one is checked and prefix
			// alone decides.
			get => prefix.Checked ? SettlementTypeExtensionType.Prefix : SettlementTypeExtensionType.Suffix;
			set
			{
				// Prefix checks the prefix button; every other value checks suffix.
				prefix.Checked = value == SettlementTypeExtensionType.Prefix;
				suffix.Checked = !prefix.Checked;
			}
		}

		private static LdtCollectionTimeType GetTime(ComboBox combo)
			=> ((GenericSelection<LdtCollectionTimeType>)combo.SelectedItem).Value;

		private static void SetTime(ComboBox combo, LdtCollectionTimeType value)
			=> Select<GenericSelection<LdtCollectionTimeType>>(combo, x => x.Value == value);

		/// <summary>
		/// A page with one grid: a text column per header and a position column.
		/// </summary>
		private DataGridView AddGrid(string title, params string[] headers)
		{
			// Fill mode spreads the columns over the grid's width.
			var grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			foreach (var header in headers)
			{
				grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = header });
			}
			// With ValueMember "Value" and ValueType set, a chosen cell holds an LdtFieldPosition,
			// which Rows tests for; an untouched cell stays null and is read as Satzart8218.
			grid.Columns.Add(new DataGridViewComboBoxColumn
			{
				HeaderText = "Position",
				DataSource = ExportSelectionListItems.FieldPositionItems.ToList(),
				ValueMember = "Value",
				DisplayMember = "DisplayValue",
				ValueType = typeof(LdtFieldPosition)
			});
			var tab = new TabPage(title);
			tab.Controls.Add(grid);
			// The new tab is appended after the pages that already exist.
			tabs.TabPages.Add(tab);
			return grid;
		}

		/// <summary>
		/// Trimmed cell texts and the position of each filled row; a row without a position gets
		/// Satzart8218.
		/// </summary>
		private static IEnumerable<(string[] Texts, LdtFieldPosition Position)> Rows(DataGridView grid)
			=> grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row =>
				(Enumerable.Range(0, grid.ColumnCount - 1).Select(i => (row.Cells[i].Value as string ?? "").Trim()).ToArray(),
				 row.Cells[grid.ColumnCount - 1].Value is LdtFieldPosition position ? position : LdtFieldPosition.Satzart8218));
	}
}
