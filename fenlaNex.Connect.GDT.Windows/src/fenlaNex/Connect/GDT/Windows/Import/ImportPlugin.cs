/*
 * Windows Forms front end for the GDT import plugin, exported through MEF as IImportPlugin. Its
 * configuration dialog is filled from the base settings, and the values are written back only when
 * the user confirms. Some of those settings sit on the nested ChangeDiagnosesSettings object and
 * are changed in place. A second dialog lets the user narrow a list of diagnoses, and the caller's
 * own list is updated with the choice.
 */
using fenlaNex.Connect.GDT.Windows.Import.Configuration;
using fenlaNex.Connect.GDT.Windows.Import.Diagnosen;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Import;
using System.ComponentModel.Composition;

namespace fenlaNex.Connect.GDT.Windows.Import
{
    /// <summary>
    /// MEF composition discovers the plugin through this export contract.
    /// </summary>
    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : GDT.BL.Import.ImportPlugin
    {
        public override bool ShowConfigureDialog()
        {
            // The encodings offered are the keys of the GDT encoding mapping table.
            using (ImportConfigurationForm frm = new ImportConfigurationForm
            {
                ImportType = base.ImportType,
                ImportPath = base.ImportPath,
                ImportFileExtensions = base.ImportFileExtensions,
                ErrorHandling = base.ErrorHandling,
                ErrorPath = base.ErrorPath,
                AvailableEncodings = GdtEncoding.GdtEncodingMappingTable.Keys.ToArray(),
                FieldFormat4110 = base.FieldFormat4110,
                FieldFormat3103 = base.FieldFormat3103,
                FieldFormat8512 = base.FieldFormat8512,
                ImportDmpIdentifier = base.ImportDmpIdentifier,
                AutoDetectHeilfuersorgeAsPanelPatient = base.AutoDetectHeilfuersorgeAsPanelPatient,
                KeepFileAfterRead = base.KeepFileAfterRead,
                CustomizeDiagnoses = base.ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter,
                UseFirstInducer = base.UseFirstInducer,
                FkDiagnosesLongName = base.ChangeDiagnosesSettings.FkDiagnosesLongName,
                FkDiagnosesIcd10Code = base.ChangeDiagnosesSettings.FkDiagnosesIcd10Code,
                DiagnosesAction = base.ChangeDiagnosesSettings.DiagnosesAction,
                SplitCommaSeparatedDiagnoses = base.ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses,
                ShowDiagnosesWindowInForeground = base.ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground
            })
            {
                // Assigned after the initializer, so AvailableEncodings is already set when the
                // current encoding is applied.
                frm.InputEncoding = base.InputEncoding;
                // Only OK copies values back; any other result leaves every setting unchanged and
                // returns false.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    base.ImportType = frm.ImportType;
                    base.ImportPath = frm.ImportPath;
                    base.ImportFileExtensions = frm.ImportFileExtensions;
                    base.ErrorHandling = frm.ErrorHandling;
                    base.ErrorPath = frm.ErrorPath;
                    base.InputEncoding = frm.InputEncoding;
                    base.FieldFormat4110 = frm.FieldFormat4110;
                    base.FieldFormat3103 = frm.FieldFormat3103;
                    base.FieldFormat8512 = frm.FieldFormat8512;
                    base.ImportDmpIdentifier = frm.ImportDmpIdentifier;
                    base.AutoDetectHeilfuersorgeAsPanelPatient = frm.AutoDetectHeilfuersorgeAsPanelPatient;
                    base.KeepFileAfterRead = frm.KeepFileAfterRead;
                    base.ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = frm.CustomizeDiagnoses;
                    base.UseFirstInducer = frm.UseFirstInducer;
                    base.ChangeDiagnosesSettings.FkDiagnosesLongName = frm.FkDiagnosesLongName;
                    base.ChangeDiagnosesSettings.FkDiagnosesIcd10Code = frm.FkDiagnosesIcd10Code;
                    base.ChangeDiagnosesSettings.DiagnosesAction = frm.DiagnosesAction;
                    base.ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = frm.SplitCommaSeparatedDiagnoses;
                    base.ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = frm.ShowDiagnosesWindowInForeground;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The list is both input and output. On OK it is refilled in place with the user's
        /// selection; for example, ["A", "B", "C"] with only "B" picked becomes ["B"]. On cancel it
        /// is left untouched and false is returned.
        /// </summary>
        protected override bool ShowDiagnosesSelectionForm(List<string> diagnoses)
        {
            // TopMost follows the setting so the dialog can stay above other windows.
            using (CustomizeDiagnosesForm frm = new CustomizeDiagnosesForm(diagnoses)
            {
                TopMost = ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground
            })
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    diagnoses.Clear();
                    diagnoses.AddRange(frm.SelectedDiagnoses);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
