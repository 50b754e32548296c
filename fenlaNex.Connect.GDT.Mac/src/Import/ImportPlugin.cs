/*
 * Exports a macOS GDT import plugin through MEF that supplies the AppKit dialogs the shared base
 * class asks for. ShowConfigureDialog opens the configuration window without blocking. Once the
 * window reports it has loaded, the current settings are copied into it. When it closes, they are
 * copied back only if OK was clicked. ShowDiagnosesSelectionForm lets the user narrow a list of
 * diagnoses in place, modally or not depending on a stored setting. Two flags stop a second window
 * of either kind from opening until the first one's close handler clears them.
 */
using AppKit;
using fenlaNex.Connect.Core.Mac.Forms.Diagnosis;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Import;
using fenlaNex.Connect.GDT.Mac.Import.Configuration;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace fenlaNex.Connect.GDT.Mac.Import
{
    [Export(typeof(Core.Import.IImportPlugin))]
    public class ImportPlugin : GDT.BL.Import.ImportPlugin
    {
        #region Properties

        /// <summary>
        /// Set while the configuration window is open and cleared only in its OnClose handler;
        /// calls in between return false instead of opening another window.
        /// </summary>
        private bool inConfiguration = false;

        /// <summary>
        /// Guard for the diagnoses selection window, cleared only in its Closing handler.
        /// </summary>
        private bool diagnosesWindowShowing = false;

        #endregion Properties

        #region Methods

        public override bool ShowConfigureDialog()
        {
            if (!inConfiguration)
            {
                inConfiguration = true;

                ImportConfigurationWindowController window = new ImportConfigurationWindowController();
                {
                    // Settings are written back only when OK was clicked, so cancelling leaves
                    // every plugin value unchanged; the guard flag is cleared either way.
                    window.OnClose += (sender, args) =>
                    {
                        if (window.OkClicked)
                        {
                            ImportType = window.ImportType;
                            ImportPath = window.ImportPath;
                            ImportFileExtensions = window.ImportFileExtensions;
                            ErrorHandling = window.ErrorHandling;
                            ErrorPath = window.ErrorPath;
                            InputEncoding = window.InputEncoding;
                            FieldFormat4110 = window.FieldFormat4110;
                            FieldFormat3103 = window.FieldFormat3103;
                            ImportDmpIdentifier = window.ImportDmpIdentifier;
                            AutoDetectHeilfuersorgeAsPanelPatient = window.AutoDetectHeilfuersorgeAsPanelPatient;
                            UseFirstInducer = window.UseFirstInducer;
                            KeepFileAfterRead = window.KeepFileAfterRead;
                            // Diagnoze
                            ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = window.CustomizeDiagnoses;
                            ChangeDiagnosesSettings.DiagnosesAction = window.DiagnosesAction;
                            ChangeDiagnosesSettings.FkDiagnosesLongName = window.FkDiagnosesLongName;
                            ChangeDiagnosesSettings.FkDiagnosesIcd10Code = window.FkDiagnosesIcd10Code;
                            ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = window.SplitCommaSeparatedDiagnoses;
                            ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = window.ShowDiagnosesWindowInForeground;
                        }
                        inConfiguration = false;
                    };

                    // The window is filled only once it signals load done. AvailableEncodings is
                    // set before InputEncoding and offers the keys of the GDT encoding mapping
                    // table as the choices.
                    window.OnLoadDone += (sender, args) =>
                    {
                        window.ImportType = ImportType;
                        window.ImportPath = ImportPath;
                        window.ImportFileExtensions = ImportFileExtensions;
                        window.AvailableEncodings = GdtEncoding.GdtEncodingMappingTable.Keys.ToArray();
                        window.InputEncoding = InputEncoding;
                        window.ErrorHandling = ErrorHandling;
                        window.ErrorPath = ErrorPath;
                        window.FieldFormat4110 = FieldFormat4110;
                        window.FieldFormat3103 = FieldFormat3103;
                        window.ImportDmpIdentifier = ImportDmpIdentifier;
                        window.AutoDetectHeilfuersorgeAsPanelPatient = AutoDetectHeilfuersorgeAsPanelPatient;
                        window.UseFirstInducer = UseFirstInducer;
                        window.KeepFileAfterRead = KeepFileAfterRead;
                        window.CustomizeDiagnoses = ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter;
                        window.DiagnosesAction = ChangeDiagnosesSettings.DiagnosesAction;
                        window.FkDiagnosesLongName = ChangeDiagnosesSettings.FkDiagnosesLongName;
                        window.FkDiagnosesIcd10Code = ChangeDiagnosesSettings.FkDiagnosesIcd10Code;
                        window.SplitCommaSeparatedDiagnoses = ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses;
                        window.ShowDiagnosesWindowInForeground = ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground;
                    };

                    // Showing does not block, so true is returned at once and new settings arrive
                    // later through OnClose.
                    window.ShowWindow(window.Window);
                    window.Window.MakeKeyAndOrderFront(window.Window);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only if the Closing handler saw OK before this method returns. In that case
        /// the caller's list is changed in place to hold the selection.
        /// </summary>
        protected override bool ShowDiagnosesSelectionForm(List<string> diagnoses)
        {
            bool result = false;

            if (!diagnosesWindowShowing)
            {
                diagnosesWindowShowing = true;

                using (CustomizeDiagnosesWindowController window = new CustomizeDiagnosesWindowController())
                {
                    window.Closing += (sender, args) =>
                    {
                        if (window.OkClicked)
                        {
                            // The list is cleared and refilled rather than replaced, so the
                            // caller's own list object receives the selection.
                            diagnoses.Clear();
                            diagnoses.AddRange(window.SelectedDiagnoses);
                            result = true;
                        }
                        diagnosesWindowShowing = false;
                        // Ends the modal session begun by RunModalForWindow, which lets that call
                        // return.
                        NSApplication.SharedApplication.StopModal();
                    };

                    // The caller's list object itself is handed to the window as the available
                    // choices.
                    window.Loaded += (sender, args) => window.AvailableDiagnoses = diagnoses;
                    
                    // The foreground setting from the configuration dialog picks between a
                    // blocking modal run and a non-modal display.
                    if (ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground)
                    {
                        NSApplication.SharedApplication.RunModalForWindow(window.Window);
                    }
                    else
                    {
                        window.ShowDialogNonModal();
                    }
                }
            }


            // False when a diagnoses window is already showing or OK was not confirmed in time.
            return result;
        }

        #endregion Methods
    }
}
