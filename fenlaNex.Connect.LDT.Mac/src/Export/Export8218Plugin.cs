/*
 * Opens the 8218 export configuration window without blocking, and a flag stops a second window
 * from opening while one is showing. After the controller reports that loading is done, the
 * plugin's current settings are written into it. Values go back into the plugin only when the
 * window closes with OK. The close handler also clears the flag and disposes the controller, so
 * ShowConfigureDialog returns before the user has finished and its result says only whether a
 * window was opened.
 */
namespace fenlaNex.Connect.LDT.Mac.Export
{
	using BL.Export;
	using Configuration;
	using System.ComponentModel.Composition;
	using System;

	/// <summary>
	/// Mac-spezifische Implementierung des Export8218Plugins.
	/// </summary>
	[Export(typeof(fenlaNex.Connect.Core.Export.IExportPlugin))]
	public class Export8218Plugin : BL.Export.Export8218Plugin
	{
		/// <summary>
		/// Gibt an, ob der Konfigurationsdialog gerade geöffnet ist.
		/// </summary>
		private bool inConfiguration;

		/// <summary>
		/// Zeigt den Konfigurationsdialog zur Einstellung von Ordnern und Dateien an.
		/// </summary>
		/// <returns>True, wenn der Dialog geöffnet wurde, sonst false.</returns>
		public override bool ShowConfigureDialog()
		{
			bool result;
			// While a window is open, the call creates nothing and returns false.
			if (!this.inConfiguration)
			{
				this.inConfiguration = true;

				// The controller receives the base class's settlement type information when it is
				// built, before any other settings are handed over.
				Ldt8218ExportWindowController controller = new Ldt8218ExportWindowController(base.SettlementTypeInformation);
				{
					// The handler is attached before the window is shown. Closing without OK
					// leaves every plugin setting as it was.
					controller.OnClose += delegate (object sender, EventArgs e)
						{
							if (controller.OkClicked)
							{
								this.OutputFolder = controller.ExportDirectory;
								this.OutputFileName = controller.ExportFileName;
								this.CharacterSet = controller.OutputCharacterSet;
								this.WriteBackFileOptions = controller.WriteBackFileOptions;
								this.KbvPruefnummer = controller.KbvPruefnummer;
								this.Lanr = controller.Lanr;
								this.Arztname = controller.Arztname;
								this.Arztnummer = controller.Arztnummer;
								this.Bsnr = controller.Bsnr;
								this.BsnrBezeichnung = controller.BsnrBezeichnung;
								this.BsnrStrasse = controller.BsnrStrasse;
								this.BsnrPostleitzahl = controller.BsnrPlz;
								this.BsnrOrt = controller.BsnrOrt;
								this.Labor = controller.Labor;
								this.Laborname = controller.LaborName;
								this.LaborStrasse = controller.LaborStrasse;
								this.LaborPostleitzahl = controller.LaborPlz;
								this.LaborOrt = controller.LaborOrt;
								this.DiagnosisField = controller.DiagnosisField;
								this.RequestField = controller.RequestField;
								this.FieldIndication8432 = controller.FieldIndication8432;
								this.FieldIndication8433 = controller.FieldIndication8433;
								this.FieldIndication9103 = controller.FieldIndication9103;
								// These lists are emptied and refilled from the controller, not
								// reassigned.
								this.StaticFields.Clear();
								this.StaticFields.AddRange(controller.StaticFields);
								this.SourceExportFields.Clear();
								this.SourceExportFields.AddRange(controller.MappedFields);
								this.SettlementTypeExtensionHandling = controller.SettlementTypeExtensionHandling;
							}

							// The flag is cleared whether or not OK was clicked, so the dialog can
							// be opened again afterwards.
							this.inConfiguration = false;
							controller.Dispose();
						};
					// Plugin values go into the controller only once it signals that loading is
					// done, so the window starts with the current settings.
					controller.OnLoadDone += delegate(object sender, EventArgs e)
						{
							controller.ExportDirectory = this.OutputFolder;
							controller.ExportFileName = this.OutputFileName;
							controller.OutputCharacterSet = this.CharacterSet;
							controller.WriteBackFileOptions = this.WriteBackFileOptions;
							controller.KbvPruefnummer = this.KbvPruefnummer;
							controller.Lanr = this.Lanr;
							controller.Arztname = this.Arztname;
							controller.Arztnummer = this.Arztnummer;
							controller.Bsnr = this.Bsnr;
							controller.BsnrBezeichnung = this.BsnrBezeichnung;
							controller.BsnrStrasse = this.BsnrStrasse;
							controller.BsnrPlz = this.BsnrPostleitzahl;
							controller.BsnrOrt = this.BsnrOrt;
							controller.Labor = this.Labor;
							controller.LaborName = this.Laborname;
							controller.LaborStrasse = this.LaborStrasse;
							controller.LaborPlz = this.LaborPostleitzahl;
							controller.LaborOrt = this.LaborOrt;
							controller.DiagnosisField = this.DiagnosisField;
							controller.RequestField = this.RequestField;
							controller.FieldIndication8432 = this.FieldIndication8432;
							controller.FieldIndication8433 = this.FieldIndication8433;
							controller.FieldIndication9103 = this.FieldIndication9103;
							controller.StaticFields = this.StaticFields;
							controller.MappedFields = this.SourceExportFields;
							controller.SettlementTypeExtensionHandling = this.SettlementTypeExtensionHandling;
						};
					// Showing the window does not wait for the user, so all results arrive later
					// through OnClose.
					controller.ShowWindow(controller.Window);
					controller.Window.MakeKeyAndOrderFront(controller.Window);
				}

				// True means only that a window was opened, not that the user accepted any
				// settings.
				result = true;
			}
			else
			{
				result = false;
			}

			return result;
		}
	}
}
