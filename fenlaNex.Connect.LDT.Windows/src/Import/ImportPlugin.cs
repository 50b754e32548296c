/*
 * Windows front end of the LDT import plugin, exported through MEF as an IImportPlugin and built
 * on the shared BL ImportPlugin, whose settings it edits. ShowConfigureDialog copies the import
 * settings, including the nested ChangeDiagnosesSettings, into ImportConfigurationForm, shows that
 * form modally and writes the values back only when the user confirms with OK.
 * ShowDiagnosesSelectionForm overrides a base-class hook: it lets the user choose from a list of
 * diagnoses in CustomizeDiagnosesForm and reports the choice by rewriting that same list.
 */
#region Using

using System.ComponentModel.Composition;
using System.Windows.Forms;

using fenlaNex.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.LDT.BL.Import;

using log4net;
using fenlaNex.Connect.LDT.Import.Configuration;
using fenlaNex.Connect.LDT.Windows.Import.Diagnoses;
using System.Collections.Generic;

#endregion

namespace fenlaNex.Connect.LDT.Import
{
    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : BL.Import.ImportPlugin
    {
        private ILog Log = LogManager.GetLogger(typeof(ImportPlugin));


        public override bool ShowConfigureDialog()
        {
            using (var form = new ImportConfigurationForm())
            {
                // The form is filled before ShowDialog so that the user edits the current values.
                // Cancelling or closing the dialog leaves the plugin's properties unchanged,
                // because nothing is copied back in that case.
                form.ImportType = ImportType;
                form.ImportPath = ImportPath;
                form.ImportFileExtensions = ImportFileExtensions;
                form.ErrorHandling = ErrorHandling;
                form.ErrorPath = ErrorPath;
                form.AvailableEncodings = AvailableEncodings;
                form.AutoDetectHeilfuersorgeAsPanelPatient = AutoDetectHeilfuersorgeAsPanelPatient;
                form.UseFirstInducer = UseFirstInducer;
                form.UseShortDateFormatForInsuranceStartEnd = UseShortDateFormatForInsuranceStartEnd;
                form.CustomizeDiagnoses = ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter;
                form.DiagnosesAction = ChangeDiagnosesSettings.DiagnosesAction;
                form.FkDiagnosesLongName = ChangeDiagnosesSettings.FkDiagnosesLongName;
                form.FkDiagnosesIcd10Code = ChangeDiagnosesSettings.FkDiagnosesIcd10Code;
                form.SplitCommaSeparatedDiagnoses = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses;
                form.ShowDiagnosesWindowInForeground = ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground;

                form.InputEncoding = InputEncoding;                    
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // This block mirrors the loading block above. A setting added to only one of
                    // the two blocks will either not be shown or not be saved.
                    ImportType = form.ImportType;
                    ImportPath = form.ImportPath;
                    ImportFileExtensions = form.ImportFileExtensions;
                    ErrorHandling = form.ErrorHandling;
                    ErrorPath = form.ErrorPath;
                    InputEncoding = form.InputEncoding;
                    AutoDetectHeilfuersorgeAsPanelPatient = form.AutoDetectHeilfuersorgeAsPanelPatient;
                    UseFirstInducer = form.UseFirstInducer;
                    UseShortDateFormatForInsuranceStartEnd = form.UseShortDateFormatForInsuranceStartEnd;
                    ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = form.CustomizeDiagnoses;
                    ChangeDiagnosesSettings.DiagnosesAction = form.DiagnosesAction;
                    ChangeDiagnosesSettings.FkDiagnosesLongName = form.FkDiagnosesLongName;
                    ChangeDiagnosesSettings.FkDiagnosesIcd10Code = form.FkDiagnosesIcd10Code;
                    ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = form.SplitCommaSeparatedDiagnoses;
                    ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = form.ShowDiagnosesWindowInForeground;

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true with the list replaced by the user's selection, or false with the list left
        /// as it was.
        /// </summary>
        protected override bool ShowDiagnosesSelectionForm(List<string> diagnoses)
        {
            var form = new CustomizeDiagnosesForm(diagnoses);
            // TopMost is set before ShowDialog so that the configured foreground option applies as
            // soon as the window opens.
            form.TopMost = ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground;
            using (form)
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The caller's list is changed in place, so the caller sees the result through
                    // the same reference. SelectedDiagnoses returns a new list built from the list
                    // box, so clearing the list first does not empty it. The result may be empty
                    // when the user chose "Ohne Diagnose".
                    diagnoses.Clear();
                    diagnoses.AddRange(form.SelectedDiagnoses);
                    return true;
                }
                return false;
            }
        }        
    }
}
