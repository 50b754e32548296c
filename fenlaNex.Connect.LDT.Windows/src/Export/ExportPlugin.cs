/*
 * Lets a user edit this LDT export plugin's settings in a modal Windows Forms dialog, while export
 * behaviour comes from the base class. ShowConfigureDialog copies the output, header, doctor, site
 * and laboratory settings into a new configuration form and shows it. It writes the values back
 * only when the user confirms with OK. It returns true when settings were taken over and false
 * otherwise.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;

using log4net;

using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.LDT.BL.Export;
using fenlaNex.Connect.LDT.Export.Configuration;

namespace fenlaNex.Connect.LDT.Export
{
	/// <summary>
	/// The MEF export attribute registers the class as an IExportPlugin for discovery by a
	/// composition container.
	/// </summary>
	[Export(typeof(IExportPlugin))]
	public class ExportPlugin : BL.Export.ExportPlugin
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(ExportPlugin));

		public override bool ShowConfigureDialog()
		{
			using (var frm = new ExportConfigurationForm())
			{
				// The form starts from the current settings, so confirming without edits writes
				// the same values back.
				frm.OutputFolder = OutputFolder;
				frm.OutputFileName = OutputFileName;
				frm.CharacterSet = CharacterSet;
				frm.Befundtyp = Befundtyp;
				frm.Ergebnistext = Ergebnistext;
				frm.Ergebniswert = Ergebniswert;
				frm.KbvPruefnummer = KbvPruefnummer;
				frm.Lanr = Lanr;
				frm.Arztname = Arztname;
				frm.Arztnummer = Arztnummer;
				frm.Bsnr = Bsnr;
				frm.BsnrBezeichnung = BsnrBezeichnung;
				frm.BsnrStrasse = BsnrStrasse;
				frm.BsnrPostleitzahl = BsnrPostleitzahl;
				frm.BsnrOrt = BsnrOrt;
				frm.Labor = Labor;
				frm.Laborname = Laborname;
				frm.LaborStrasse = LaborStrasse;
				frm.LaborPostleitzahl = LaborPostleitzahl;
				frm.LaborOrt = LaborOrt;
				frm.DiagnosisField = DiagnosisField;
				frm.TestStatusField = TestStatusField;
				// The plugin's OrderNoFields maps to the form's OrderNoField, and the assignment
				// back at the end reverses this mapping.
				frm.OrderNoField = OrderNoFields;
				frm.MediaInformation = MediaInformation;
				frm.WriteBackFileOptions = WriteBackFileOptions;

				// Any result other than OK leaves the plugin's settings untouched and returns
				// false.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Every value, including OrderNoFields and MediaInformation, is assigned back
					// directly, with no clear-and-refill step.
					OutputFolder = frm.OutputFolder;
					OutputFileName = frm.OutputFileName;
					CharacterSet = frm.CharacterSet;
					Befundtyp = frm.Befundtyp;
					Ergebnistext = frm.Ergebnistext;
					Ergebniswert = frm.Ergebniswert;
					KbvPruefnummer = frm.KbvPruefnummer;
					Lanr = frm.Lanr;
					Arztname = frm.Arztname;
					Arztnummer = frm.Arztnummer;
					Bsnr = frm.Bsnr;
					BsnrBezeichnung = frm.BsnrBezeichnung;
					BsnrStrasse = frm.BsnrStrasse;
					BsnrPostleitzahl = frm.BsnrPostleitzahl;
					BsnrOrt = frm.BsnrOrt;
					Labor = frm.Labor;
					Laborname = frm.Laborname;
					LaborStrasse = frm.LaborStrasse;
					LaborPostleitzahl = frm.LaborPostleitzahl;
					LaborOrt = frm.LaborOrt;
					DiagnosisField = frm.DiagnosisField;
					TestStatusField = frm.TestStatusField;
					OrderNoFields = frm.OrderNoField;
					MediaInformation = frm.MediaInformation;
					WriteBackFileOptions = frm.WriteBackFileOptions;

					return true;
				}
				return false;
			}
		}
	}
}
