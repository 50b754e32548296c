/*
 * Connects the macOS (AppKit) user interface to the shared LDT import plugin, exported through MEF
 * as an IImportPlugin. The configuration window is filled from the plugin's current settings when
 * it finishes loading, and its values are copied back on close only if OK was clicked. The
 * diagnoses selection window shows a list of diagnoses, either modal or non-modal depending on a
 * setting, and on OK replaces the list's contents with the user's selection. Two bool flags keep a
 * second window of each kind from opening while one is already showing.
 */
namespace fenlaNex.Connect.LDT.Mac.Import
{
    using System.ComponentModel.Composition;
    using fenlaNex.Connect.Core.Import;
    using fenlaNex.Connect.Core.Mac.Forms.Diagnosis;
    using fenlaNex.Connect.LDT.BL.Import;
    using fenlaNex.Connect.LDT.Mac.Import.Configuration;
    using AppKit;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Foundation;

    /// <summary>
    /// LDT import plugin.
    /// </summary>
    [Export(typeof(IImportPlugin))]
    public class ImportPlugin : BL.Import.ImportPlugin
    {
        /// <summary>
        /// Guard flag against concurrent configuration windows.
        /// </summary>
        private bool inConfiguration;

        /// <summary>
        /// Flag for thread synchronization for contextual diagnoses window.
        /// </summary>
        private bool diagnosesWindowShowing;

        /// <summary>
        /// Show configuration dialog.
        /// </summary>
        /// <returns>True if the dialog was opened.</returns>
        public override bool ShowConfigureDialog()
        {
            var result = false;
            // If a configuration window is already open, no second one is created and the method
            // returns false.
            if (!this.inConfiguration)
            {
                // This flag is cleared only in the OnClose handler, so another window can open
                // only after the current one has closed.
                this.inConfiguration = true;
                LdtImportConfigurationWindowController w = new LdtImportConfigurationWindowController();
                {
                    // Settings are copied back only when OK was clicked. Any other close leaves
                    // the plugin's settings unchanged but still releases the guard.
                    w.OnClose += (object sender, EventArgs e) =>
                    {
                        if (w.OkClicked)
                        {
                            this.ImportType = w.ImportType;
                            this.ImportPath = w.ImportPath;
                            this.ImportFileExtensions = w.ImportFileExtensions;
                            this.ErrorHandling = w.ErrorHandling;
                            this.ErrorPath = w.ErrorPath;
                            this.InputEncoding = w.InputEncoding;

                            this.AutoDetectHeilfuersorgeAsPanelPatient = w.AutoDetectHeilfuersorgeAsPanelPatient;
                            this.UseFirstInducer = w.UseFirstInducer;
                            this.UseShortDateFormatForInsuranceStartEnd = w.UseShortDateFormatForInsuranceStartEnd;

                            // The window's CustomizeDiagnoses value is stored as
                            // ApplyChangeDiagnosisFilter. OnLoadDone maps it back the same way.
                            this.ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter = w.CustomizeDiagnoses;
                            this.ChangeDiagnosesSettings.DiagnosesAction = w.DiagnosesAction;
                            this.ChangeDiagnosesSettings.FkDiagnosesLongName = w.FkDiagnosesLongName;
                            this.ChangeDiagnosesSettings.FkDiagnosesIcd10Code = w.FkDiagnosesIcd10Code;
                            this.ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses = w.SplitCommaSeparatedDiagnoses;
                            this.ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground = w.ShowDiagnosesWindowInForeground;
                        }

                        // Runs on every close, whether or not OK was clicked.
                        this.inConfiguration = false;
                    };

                    // Pushes the plugin's current values into the window so it opens showing the
                    // active configuration. Both handlers are attached before the window is shown.
                    w.OnLoadDone += (object sender, EventArgs e) =>
                    {
                        w.ImportType = this.ImportType;
                        w.ImportPath = this.ImportPath;
                        w.ImportFileExtensions = this.ImportFileExtensions;
                        // The selectable encodings are taken from the LDT encoding table and set
                        // just before the current input encoding.
                        w.AvailableEncodings = LdtEncoding.LdtEncodingTable.ToArray();
                        w.InputEncoding = this.InputEncoding;
                        w.ErrorHandling = this.ErrorHandling;
                        w.ErrorPath = this.ErrorPath;

                        w.AutoDetectHeilfuersorgeAsPanelPatient = this.AutoDetectHeilfuersorgeAsPanelPatient;
                        w.UseFirstInducer = this.UseFirstInducer;
                        w.UseShortDateFormatForInsuranceStartEnd = this.UseShortDateFormatForInsuranceStartEnd;

                        w.CustomizeDiagnoses = this.ChangeDiagnosesSettings.ApplyChangeDiagnosisFilter;
                        w.DiagnosesAction = this.ChangeDiagnosesSettings.DiagnosesAction;
                        w.FkDiagnosesLongName = this.ChangeDiagnosesSettings.FkDiagnosesLongName;
                        w.FkDiagnosesIcd10Code = this.ChangeDiagnosesSettings.FkDiagnosesIcd10Code;
                        w.SplitCommaSeparatedDiagnoses = this.ChangeDiagnosesSettings.SplitCommaSeparatedDiagnoses;
                        w.ShowDiagnosesWindowInForeground = this.ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground;
                    };

                    w.ShowWindow(w.Window);
                    w.Window.MakeKeyAndOrderFront(w.Window);
                }

                // True only reports that a window was opened. The settings themselves change
                // later, in OnClose.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Shows the diagnoses list and allows selection of diagnoses.
        /// </summary>
        /// <returns>True if the selection was confirmed by the user.</returns>
        /// <param name="diagnoses">Diagnoses.</param>
        protected override bool ShowDiagnosesSelectionForm(List<string> diagnoses)
        {
            var result = false;
            // If a diagnoses window is already showing, the call returns false and leaves the list
            // untouched.
            if (!this.diagnosesWindowShowing)
            {
                this.diagnosesWindowShowing = true;
                // In the modal branch, RunModalForWindow blocks until StopModal is called in the
                // Closing handler. As a result, the result flag is already set when the using
                // block disposes the controller.
                using (CustomizeDiagnosesWindowController diagnosesWindow = new CustomizeDiagnosesWindowController())
                {
                    diagnosesWindow.Closing += (_, __) =>
                    {
                        if (diagnosesWindow.OkClicked)
                        {
                            // The same list is both input and output. For example, if the window
                            // was given [A, B, C] and the user confirms B, the list becomes [B].
                            diagnoses.Clear();
                            diagnoses.AddRange(diagnosesWindow.SelectedDiagnoses);
                            result = true;
                        }

                        this.diagnosesWindowShowing = false;

                        // Ends the modal loop started by RunModalForWindow. It is called on every
                        // close, in either branch.
                        NSApplication.SharedApplication.StopModal();
                    };

                    // The window receives the caller's list itself as its available diagnoses once
                    // it has loaded.
                    diagnosesWindow.Loaded += (_, __) => diagnosesWindow.AvailableDiagnoses = diagnoses;

                    if (this.ChangeDiagnosesSettings.ShowDiagnosesWindowInForeground)
                    {
                        NSApplication.SharedApplication.RunModalForWindow(((NSWindowController)diagnosesWindow).Window);
                    }
                    else
                    {
                        // In this branch the method returns true only if the Closing handler has
                        // already run with OK by the time it returns; otherwise it returns false.
                        diagnosesWindow.ShowDialogNonModal();
                    }
                }
            }

            return result;
        }
    }
}
