/*
 * Lets a user edit this 8218 export plugin's settings in a modal Windows Forms dialog, on top of
 * the export behaviour inherited from the base class. ShowConfigureDialog copies every setting
 * into a new configuration form, shows it, and writes the form's values back only when the user
 * confirms with OK. The form is built from SettlementTypeInformation and is disposed on both exit
 * paths. The boolean result tells the caller whether the settings changed.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;

using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.LDT.BL.Export;
using fenlaNex.Connect.LDT.Export.Configuration;

namespace fenlaNex.Connect.LDT.Export
{
	/// <summary>
	/// The MEF export attribute registers the class as an IExportPlugin, so a composition container
	/// can discover it.
	/// </summary>
	[Export(typeof(IExportPlugin))]
	public class Export8218Plugin : BL.Export.Export8218Plugin
	{
		public override bool ShowConfigureDialog()
		{
			using (var frm = new Export8218ConfigurationForm(SettlementTypeInformation))
			{
				// Pre-filling the form lets the dialog open with the plugin's current settings
				// instead of blanks.
				frm.OutputFolder = OutputFolder;
				frm.OutputFileName = OutputFileName;
				frm.CharacterSet = CharacterSet;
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
				frm.WriteBackFileOptions = WriteBackFileOptions;
				frm.RequestField = RequestField;
				frm.FieldIndication8432 = FieldIndication8432;
				frm.FieldIndication8433 = FieldIndication8433;
				frm.FieldIndication9103 = FieldIndication9103;
				frm.StaticFields = StaticFields;
				frm.SourceExportFields = SourceExportFields;
				frm.SettlementTypeExtensionHandling = SettlementTypeExtensionHandling;

				// Only OK commits changes; Cancel or closing the window returns false and leaves
				// every setting as it was.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					OutputFolder = frm.OutputFolder;
					OutputFileName = frm.OutputFileName;
					CharacterSet = frm.CharacterSet;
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
					WriteBackFileOptions = frm.WriteBackFileOptions;
					RequestField = frm.RequestField;
					FieldIndication8432 = frm.FieldIndication8432;
					FieldIndication8433 = frm.FieldIndication8433;
					FieldIndication9103 = frm.FieldIndication9103;
					// Both lists are cleared and refilled in place, not reassigned, so the plugin
					// keeps its own list objects and only their contents come from the form.
					StaticFields.Clear();
					StaticFields.AddRange(frm.StaticFields);
					SourceExportFields.Clear();
					SourceExportFields.AddRange(frm.SourceExportFields);
					SettlementTypeExtensionHandling = frm.SettlementTypeExtensionHandling;

					return true;
				}
				return false;
			}
		}
	}
}
