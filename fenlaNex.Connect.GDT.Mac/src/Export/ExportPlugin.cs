/*
 * This is the Mac front end of the GDT export plugin, exported through MEF as an IExportPlugin and
 * built on the shared business-logic plugin that holds its settings. ShowConfigureDialog opens a
 * configuration window and fills it from the current settings once it has loaded. Only if the user
 * confirms with OK are the edited values copied back. GetMenuItems offers one menu entry whose
 * availability depends on finding files ready for import in the configured export directory.
 * Choosing that entry parses those files and shows their orders in a modal overview window on the
 * main thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using AppKit;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Export;
using fenlaNex.Connect.GDT.BL.Export.Overview;
using fenlaNex.Connect.GDT.BL.Processing;
using fenlaNex.Connect.GDT.Mac.Export.Configuration;
using fenlaNex.Connect.GDT.Mac.Export.Overview;
using fenlaNex.Connect.Shared;

namespace fenlaNex.Connect.GDT.Mac.Export
{
    [Export(typeof(IExportPlugin))]
    public class ExportPlugin : BL.Export.ExportPlugin
    {
        /// <summary>
        /// Set while a configuration window is open, so a second call does not open another one;
        /// the close handler clears it whichever way the dialog ended.
        /// </summary>
        bool inConfiguration;

        public override bool ShowConfigureDialog()
        {
            if (!inConfiguration)
            {
                inConfiguration = true;
                var window = new ExportConfigurationWindowController(SettlementTypeInformation);
                {
                    // Both handlers are attached before the window is shown, so they are in place
                    // for its load and close events. On OK the window's values replace the plugin
                    // settings; any other close leaves the settings untouched.
                    window.OnClose += (sender, e) =>
                    {
                        if (window.OkClicked)
                        {
                            ExportFilePath = window.ExportFilePath;
                            ExportFileName = window.ExportFileName;
                            SenderId = window.SenderId;
                            ReceiverId = window.ReceiverId;
                            DeviceOrProcessSpecificField = window.DeviceOrProcessSpecificField;
                            OutputEncoding = window.OutputEncoding;
                            RequestExportType = window.RequestExportType;
                            CommentField = window.CommentField;
                            DiagnosisField = window.DiagnosisField;
                            OrderNoField = window.OrderNoField;
                            ExclusionNumberField = window.ExclusionNumberField;
                            RequestField = window.RequestField;
                            FindingField = window.FindingField;
                            FieldIndication6201 = window.FieldIndication6201;
                            FieldIndication6200 = window.FieldIndication6200;
                            FieldIndication8439 = window.FieldIndication8439;
                            FieldIndication8432 = window.FieldIndication8432;
                            FreeCategoryName = window.FreeCategoryName;
                            UnhandledGdtFieldsToIgnore = window.UnhandledGdtFieldsToIgnore;
                            OutputUnhandledFieldsFromImport = window.OutputUnhandledFieldsFromImport;

                            RecordType = String.Empty; // not used by GDT export

                            OrderNoPrefixText = window.OrderNoPrefixText;

                            // GDT output forces the non-LDT gender values and drops any LDT
                            // record-type mapping, whatever was stored before.
                            UseLdtGenderValues = false;
                            StaticLines.Clear();

                            TypeOfResultToRecordTypeMapping.Clear();
                            AdditionalOutputFieldForLdtRecordType = String.Empty; // not used by GDT export

                            // Clearing first makes the dialog's static fields replace the previous
                            // list rather than add to it; each key/value pair becomes one GdtLine
                            // with the key as its field.
                            StaticLines.Clear();
                            StaticLines.AddRange(window.StaticFields.Select(x => new GdtLine(x.Key, x.Value)));
                            SettlementTypeExtensionHandling = window.SettlementTypeExtensionHandling;
                        }

                        // This reset sits outside the OK branch, so cancelling or closing the
                        // window also lets the dialog be opened again.
                        inConfiguration = false;
                    };

                    // Pushes the stored settings into the loaded window, turning null text
                    // settings into empty strings and a null ignore list into an empty array; the
                    // order number prefix is passed as is.
                    window.OnLoadDone += (sender, e) =>
                    {
                        window.ExportFilePath = ExportFilePath ?? "";
                        window.ExportFileName = ExportFileName ?? "";
                        window.SenderId = SenderId ?? "";
                        window.ReceiverId = ReceiverId ?? "";
                        window.DeviceOrProcessSpecificField = DeviceOrProcessSpecificField ?? "";
                        window.AvailableEncodings = GdtEncoding.GdtEncodingMappingTable.Keys.ToArray();
                        window.OutputEncoding = OutputEncoding;
                        window.RequestExportType = RequestExportType;
                        window.CommentField = CommentField ?? "";
                        window.DiagnosisField = DiagnosisField ?? "";
                        window.OrderNoField = OrderNoField ?? "";
                        window.ExclusionNumberField = ExclusionNumberField ?? "";
                        window.RequestField = RequestField ?? "";
                        window.FindingField = FindingField ?? "";
                        window.FieldIndication6201 = FieldIndication6201;
                        window.FieldIndication6200 = FieldIndication6200;
                        window.FieldIndication8439 = FieldIndication8439;
                        window.FieldIndication8432 = FieldIndication8432;
                        window.FreeCategoryName = FreeCategoryName ?? "";
                        window.UnhandledGdtFieldsToIgnore = UnhandledGdtFieldsToIgnore ?? new string[] { };
                        window.OutputUnhandledFieldsFromImport = OutputUnhandledFieldsFromImport;
                        window.OrderNoPrefixText = OrderNoPrefixText;

                        // Static lines go back to the window as field/value pairs, the reverse of
                        // the conversion done on OK.
                        window.StaticFields = StaticLines.Select(gdtLine => new KeyValuePair<string, string>(gdtLine.Field, gdtLine.Value)).ToList();
                        window.SettlementTypeExtensionHandling = SettlementTypeExtensionHandling;
                    };

                    window.ShowWindow(window.Window);
                    window.Window.MakeKeyAndOrderFront(window.Window);
                }

                // True means a dialog was opened; false means one was already open and nothing
                // happened.
                return true;
            }
            return false;
        }

        public override IEnumerable<PluginMenuItem> GetMenuItems()
        {
            return new[] { new PluginMenuItem("Nicht importierte Aufträge anzeigen...", ShowNotImportedOrders, () =>
            {
                // The third argument returns true only if the export path is not blank, expands
                // with environment variables resolved to an existing directory, and
                // GetFilesReadyForImport finds at least one file there.
                var exportDirectory = String.IsNullOrWhiteSpace(ExportFilePath) ? null : EnvironmentVariablesHelper.ExpandEnvironmentVariables(ExportFilePath);
                if (exportDirectory != null && System.IO.Directory.Exists(exportDirectory))
                {
                    var gdtFiles = GetFilesReadyForImport(exportDirectory);
                    return gdtFiles.Length > 0;
                }

                return false;
            }) };
        }

        void ShowNotImportedOrders()
        {
            // When no file parses into an entry, nothing is shown; otherwise the window is built
            // on the main thread through PluginInvoker, and the call is skipped if that is null.
            Dictionary<string, PatientOrderInformation> parsedGdtFiles = GetParsedGdtFiles();
            if (parsedGdtFiles.Count > 0) {
                PluginInvoker?.InvokeOnMainThread(() => {
                    using (var window = new OrdersOverviewWindowController())
                    {
                        // Stopping the modal session on close lets RunModalForWindow return, after
                        // which the using block disposes the controller. SetData comes before the
                        // first access to Window, which loads the nib whose AwakeFromNib reads the
                        // data.
                        window.OnClose += (s, e) => NSApplication.SharedApplication.StopModal();
                        window.SetData(parsedGdtFiles.Select(x => x.Value).ToList());

                        NSApplication.SharedApplication.RunModalForWindow(window.Window);
                    }
                });
            }
        }
    }
}
