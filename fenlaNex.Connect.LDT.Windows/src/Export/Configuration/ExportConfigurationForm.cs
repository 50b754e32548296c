/*
 * Adds the result-export settings to the "Erweitert" page of the shared dialog, below its
 * "Diagnose" row, and maps each new combo box or text box to a typed property. The combo
 * properties pick items by value through the base class's Select, so a value without a matching
 * item leaves the current selection.
 */
using System;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
	/// <summary>
	/// Settings of the LDT result export. OrderNoField is typed as a comma-separated list of field
	/// ids.
	/// </summary>
	public class ExportConfigurationForm : ExportConfigurationFormBase
	{
		private readonly ComboBox befundtyp, testStatusField, mediaInformation;
		private readonly TextBox ergebniswert, ergebnistext, orderNoField;

		public ExportConfigurationForm() : base("LDT-Befundexport konfigurieren")
		{
			befundtyp = AddCombo(extendedPage, "Befundtyp:", ExportSelectionListItems.BefundtypItems);
			ergebniswert = extendedPage.AddText("Ergebniswert (FK 8420):");
			ergebnistext = extendedPage.AddText("Ergebnistext (FK 8480):");
			testStatusField = AddCombo(extendedPage, "Teststatus:", ExportSelectionListItems.TestStatusFieldItems);
			orderNoField = extendedPage.AddText("FK Auftragsnummer:");
			mediaInformation = AddCombo(extendedPage, "Medienstatus (0020/0021):", ExportSelectionListItems.BinaryItems);
		}

		public LdtFileType Befundtyp
		{
			get => ((BefundtypSelection)befundtyp.SelectedItem).Befundtyp;
			set => Select<BefundtypSelection>(befundtyp, x => x.Befundtyp == value);
		}
		public string Ergebniswert { get => ergebniswert.Text; set => ergebniswert.Text = value; }
		public string Ergebnistext { get => ergebnistext.Text; set => ergebnistext.Text = value; }
		public string TestStatusField
		{
			get => ((FieldSelection)testStatusField.SelectedItem).Value;
			// A null value is matched as "", so it selects the item whose value is empty when
			// there is one.
			set => Select<FieldSelection>(testStatusField, x => x.Value == (value ?? ""));
		}
		public string[] OrderNoField
		{
			// Empty pieces are dropped but nothing is trimmed: "8310,,8311" gives ["8310",
			// "8311"], while "8310, 8311" keeps the space in " 8311".
			get => orderNoField.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			set => orderNoField.Text = string.Join(",", value ?? new string[0]);
		}
		public bool MediaInformation
		{
			get => ((BinarySelection)mediaInformation.SelectedItem).Value;
			set => Select<BinarySelection>(mediaInformation, x => x.Value == value);
		}
	}
}
