/*
 * Builds the settings dialog shared by both LDT exports as tabs "Allgemein", "Praxis", "Labor" and
 * "Erweitert" with OK and Cancel, and exposes each field as a property that reads or writes its
 * control. Derived forms run after this constructor and add rows to the protected "Erweitert" page
 * or add whole pages through AddPage and AddCombo. Combo boxes always start with their first item
 * selected, which the typed getters rely on when they cast SelectedItem; the setters pick an item
 * by value and keep the selection when none matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;
using fenlaNex.Connect.LDT.BL.Processing;

namespace fenlaNex.Connect.LDT.Export.Configuration
{
	/// <summary>
	/// Settings shared by both LDT export dialogs, laid out as tabs of label/control rows above OK
	/// and Cancel. Derived forms add their own rows and pages.
	/// </summary>
	public class ExportConfigurationFormBase : Form
	{
		/// <summary>
		/// Shared with derived forms so their pages join the same tab control after the base pages.
		/// </summary>
		protected readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
		/// <summary>
		/// Set after the other pages, so it is the fourth tab and its first row is "Diagnose".
		/// </summary>
		protected readonly TableLayoutPanel extendedPage;

		private readonly TextBox outputFolder, outputFileName, kbvPruefnummer, lanr, arztname, arztnummer,
			bsnr, bsnrBezeichnung, bsnrStrasse, bsnrPostleitzahl, bsnrOrt, labor, laborname, laborStrasse, laborPostleitzahl, laborOrt;
		private readonly ComboBox characterSet, writeBackFileOptions, diagnosisField;

		public ExportConfigurationFormBase(string title)
		{
			Text = title;
			ClientSize = new Size(620, 480);
			StartPosition = FormStartPosition.CenterParent;
			// Uses the icon of the running program's executable.
			Icon = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);

			var general = AddPage("Allgemein");
			var browse = new Button { Text = "...", Width = 30, Height = 22 };
			var folderExtras = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
			folderExtras.Controls.Add(browse);
			folderExtras.Controls.Add(Notice(Shared.EnvironmentVariablesHelper.GetUserHelpTextForEnvironmentVariablesUsage()));
			outputFolder = general.AddText("Export-Verzeichnis:", folderExtras);
			// Starts the folder dialog at the current text and replaces it only on OK.
			browse.Click += (_, __) =>
			{
				using (var dialog = new FolderBrowserDialog { SelectedPath = outputFolder.Text })
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						outputFolder.Text = dialog.SelectedPath;
					}
				}
			};
			// The placeholders are only named in the tooltip; they are resolved elsewhere.
			outputFileName = general.AddText("Export-Dateiname:",
				Notice("Leer: Name nach LDT-Vorgabe. Platzhalter: {vorname}, {nachname}, {geb}, {id}, {nr}"));
			characterSet = AddCombo(general, "Zeichensatz:", ExportSelectionListItems.EncodingListItems);
			writeBackFileOptions = AddCombo(general, "Dateien:", ExportSelectionListItems.WriteBackOptionItems);

			var practice = AddPage("Praxis");
			bsnr = practice.AddText("BSNR:");
			bsnrBezeichnung = practice.AddText("Bezeichnung:");
			bsnrStrasse = practice.AddText("Straße:");
			bsnrPostleitzahl = practice.AddText("PLZ:");
			bsnrOrt = practice.AddText("Ort:");
			lanr = practice.AddText("LANR:");
			arztname = practice.AddText("Arztname:");
			arztnummer = practice.AddText("Arztnummer:");
			kbvPruefnummer = practice.AddText("KBV-Prüfnummer:");

			var laboratory = AddPage("Labor");
			labor = laboratory.AddText("Labor:");
			laborname = laboratory.AddText("Laborname:");
			laborStrasse = laboratory.AddText("Straße:");
			laborPostleitzahl = laboratory.AddText("PLZ:");
			laborOrt = laboratory.AddText("Ort:");

			extendedPage = AddPage("Erweitert");
			diagnosisField = AddCombo(extendedPage, "Diagnose:", ExportSelectionListItems.DiagnosisFieldItems);

			// Called before derived constructors run; pages they add later still appear because
			// they join the same tab control.
			this.AddOkCancel(tabs);
		}

		public string OutputFolder { get => outputFolder.Text; set => outputFolder.Text = value; }
		public string OutputFileName { get => outputFileName.Text; set => outputFileName.Text = value; }
		public LdtCharacterSet CharacterSet
		{
			get => ((EncodingSelection)characterSet.SelectedItem).CharacterSet;
			set => Select<EncodingSelection>(characterSet, x => x.CharacterSet == value);
		}
		public LdtWriteBackFileOptions WriteBackFileOptions
		{
			get => ((WriteBackFileOptionsSelection)writeBackFileOptions.SelectedItem).Value;
			set => Select<WriteBackFileOptionsSelection>(writeBackFileOptions, x => x.Value == value);
		}
		public string KbvPruefnummer { get => kbvPruefnummer.Text; set => kbvPruefnummer.Text = value; }
		public string Lanr { get => lanr.Text; set => lanr.Text = value; }
		public string Arztname { get => arztname.Text; set => arztname.Text = value; }
		public string Arztnummer { get => arztnummer.Text; set => arztnummer.Text = value; }
		public string Bsnr { get => bsnr.Text; set => bsnr.Text = value; }
		public string BsnrBezeichnung { get => bsnrBezeichnung.Text; set => bsnrBezeichnung.Text = value; }
		public string BsnrStrasse { get => bsnrStrasse.Text; set => bsnrStrasse.Text = value; }
		public string BsnrPostleitzahl { get => bsnrPostleitzahl.Text; set => bsnrPostleitzahl.Text = value; }
		public string BsnrOrt { get => bsnrOrt.Text; set => bsnrOrt.Text = value; }
		public string Labor { get => labor.Text; set => labor.Text = value; }
		public string Laborname { get => laborname.Text; set => laborname.Text = value; }
		public string LaborStrasse { get => laborStrasse.Text; set => laborStrasse.Text = value; }
		public string LaborPostleitzahl { get => laborPostleitzahl.Text; set => laborPostleitzahl.Text = value; }
		public string LaborOrt { get => laborOrt.Text; set => laborOrt.Text = value; }
		public string DiagnosisField
		{
			get => ((FieldSelection)diagnosisField.SelectedItem).Value;
			set => Select<FieldSelection>(diagnosisField, x => x.Value == (value ?? ""));
		}

		protected TableLayoutPanel AddPage(string title)
		{
			var page = DialogLayout.NewTable(170);
			// A third column sized to its content is added to the table that NewTable returns.
			page.ColumnCount = 3;
			page.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			var tab = new TabPage(title) { AutoScroll = true };
			tab.Controls.Add(page);
			tabs.TabPages.Add(tab);
			return page;
		}

		protected static ComboBox AddCombo<T>(TableLayoutPanel page, string label, IEnumerable<T> items)
		{
			var combo = page.AddRow(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			combo.Items.AddRange(items.Cast<object>().ToArray());
			// Setting SelectedIndex to 0 throws ArgumentOutOfRangeException on an empty list, so
			// each item source needs at least one entry; in return every getter finds a selection.
			combo.SelectedIndex = 0;
			return combo;
		}

		/// <summary>
		/// Selects the first item that matches; without a match the selection stays as it is.
		/// </summary>
		protected static void Select<T>(ComboBox combo, Func<T, bool> match)
		{
			// OfType skips items of other types, and the first match wins when several items share
			// a value.
			var item = combo.Items.OfType<T>().FirstOrDefault(match);
			if (item != null)
			{
				combo.SelectedItem = item;
			}
		}

		private static NoticeControl Notice(string text)
			=> new NoticeControl { TooltipText = text, Icon = ToolTipIcon.Info, Size = new Size(20, 20) };
	}
}
