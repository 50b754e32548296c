/*
 * Provides the Windows Forms side of a GDT export plugin on top of the shared export plugin base
 * class, published to MEF hosts as an IExportPlugin. ShowConfigureDialog copies every setting into
 * a modal configuration form and writes the edited values back to the plugin only when the user
 * confirms with OK. GetMenuItems offers a single menu entry with a condition that checks the
 * expanded export directory for files ready for import. Its action, ShowNotImportedOrders, parses
 * those files and shows them in an overview dialog marshalled to the main thread.
 */
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Export;
using fenlaNex.Connect.GDT.Windows.Export.Configuration;
using fenlaNex.Connect.GDT.Windows.Export.Overview;
using fenlaNex.Connect.Shared;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.GDT.Windows.Export
{
    /// <summary>
    /// The MEF Export attribute makes this class discoverable by a composition container under the
    /// IExportPlugin contract.
    /// </summary>
    [Export(typeof(IExportPlugin))]
    public class ExportPlugin : BL.Export.ExportPlugin
    {
        /// <summary>
        /// Returns true only after an OK result has copied all values back. Cancel or close returns
        /// false, and the plugin keeps its old settings because edits live only in the form until
        /// then.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            // StaticLines are reduced to field/value pairs for the form. Their special-meaning
            // type is dropped here and set again when saving.
            using (var configForm = new ExportConfigurationForm(this.SettlementTypeInformation)
            {
                ExportFilePath = this.ExportFilePath,
                ExportFileName = this.ExportFileName,
                SenderId = this.SenderId,
                ReceiverId = this.ReceiverId,
                DeviceOrProcessSpecificField = this.DeviceOrProcessSpecificField,
                AvailableEncodings = GdtEncoding.GdtEncodingMappingTable.Keys.ToArray(),
                RequestExportType = this.RequestExportType,
                CommentField = this.CommentField,
                WriteBackFileOption = this.WriteBackFileOption,
                DiagnosisField = this.DiagnosisField,
                OrderNoField = this.OrderNoField,
                ExclusionNumberField = this.ExclusionNumberField,
                RequestField = this.RequestField,
                FindingField = this.FindingField,
                FieldIndication6201 = this.FieldIndication6201,
                FieldIndication6200 = this.FieldIndication6200,
                FieldIndication8439 = this.FieldIndication8439,
                FieldIndication8432 = this.FieldIndication8432,
                FieldIndication6335 = this.FieldIndication6335,
                FreeCategoryName = this.FreeCategoryName,
                UnhandledGdtFieldsToIgnore = this.UnhandledGdtFieldsToIgnore,
                OutputUnhandledFieldsFromImport = this.OutputUnhandledFieldsFromImport,
                RecordType = this.RecordType,
                OrderNoPrefixText = this.OrderNoPrefixText,
                UseLdtGenderFormat = this.UseLdtGenderValues,
                StaticFields = this.StaticLines
                    .Select(gdtLine => new KeyValuePair<string, string>(gdtLine.Field, gdtLine.Value)).ToList(),
                AdditionalOutputFieldForLdtRecordType = this.AdditionalOutputFieldForLdtRecordType,
                SettlementTypeExtensionHandling = this.SettlementTypeExtensionHandling,
            })
            {
                // Assigned after the initializer, so AvailableEncodings is already filled when the
                // encoding is set.
                configForm.OutputEncoding = this.OutputEncoding;

                // The form's mapping is emptied and refilled entry by entry, since the collection
                // is used through its property rather than replaced.
                configForm.TypeOfResultToRecordTypeMapping.Clear();

                foreach (var keyValuePair in this.TypeOfResultToRecordTypeMapping)
                {
                    configForm.TypeOfResultToRecordTypeMapping.Add(keyValuePair.Key, keyValuePair.Value);
                }

                // Blocks until the form closes; nothing below runs while the dialog is open.
                var dialogResult = configForm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    this.ExportFilePath = configForm.ExportFilePath;
                    this.ExportFileName = configForm.ExportFileName;
                    this.SenderId = configForm.SenderId;
                    this.ReceiverId = configForm.ReceiverId;
                    this.DeviceOrProcessSpecificField = configForm.DeviceOrProcessSpecificField;
                    this.OutputEncoding = configForm.OutputEncoding;
                    this.RequestExportType = configForm.RequestExportType;
                    this.CommentField = configForm.CommentField;
                    this.WriteBackFileOption = configForm.WriteBackFileOption;
                    this.DiagnosisField = configForm.DiagnosisField;
                    this.OrderNoField = configForm.OrderNoField;
                    this.ExclusionNumberField = configForm.ExclusionNumberField;
                    this.RequestField = configForm.RequestField;
                    this.FindingField = configForm.FindingField;
                    this.FieldIndication6201 = configForm.FieldIndication6201;
                    this.FieldIndication6200 = configForm.FieldIndication6200;
                    this.FieldIndication8439 = configForm.FieldIndication8439;
                    this.FieldIndication8432 = configForm.FieldIndication8432;
                    this.FieldIndication6335 = configForm.FieldIndication6335;
                    this.FreeCategoryName = configForm.FreeCategoryName;
                    this.UnhandledGdtFieldsToIgnore = configForm.UnhandledGdtFieldsToIgnore;
                    this.OutputUnhandledFieldsFromImport = configForm.OutputUnhandledFieldsFromImport;
                    this.RecordType = configForm.RecordType;
                    this.OrderNoPrefixText = configForm.OrderNoPrefixText;
                    this.UseLdtGenderValues = configForm.UseLdtGenderFormat;

                    // The plugin's static lines are rebuilt from the form's pairs. A pair ("F",
                    // "V") becomes a GdtLine with field F and value V, tagged
                    // InternalFieldWhichCanBeSetViaConfigurationDialog.
                    this.StaticLines.Clear();

                    this.StaticLines.AddRange(
                        configForm.StaticFields.Select(
                            x => new BL.Processing.GdtLine(x.Key, x.Value,
                                BL.Processing.GdtLineSpecialMeaningType
                                    .InternalFieldWhichCanBeSetViaConfigurationDialog)));

                    // Clearing before copying means mappings deleted in the dialog also disappear
                    // from the plugin.
                    this.TypeOfResultToRecordTypeMapping.Clear();

                    foreach (var keyValuePair in configForm.TypeOfResultToRecordTypeMapping)
                    {
                        this.TypeOfResultToRecordTypeMapping.Add(keyValuePair.Key, keyValuePair.Value);
                    }

                    this.AdditionalOutputFieldForLdtRecordType =
                        configForm.AdditionalOutputFieldForLdtRecordType;

                    this.SettlementTypeExtensionHandling = configForm.SettlementTypeExtensionHandling;

                    return true;
                }
            }

            // Reached for every dialog result other than OK.
            return false;
        }

        /// <summary>
        /// The lambda passed with the entry reports whether the entry applies. It is true only when
        /// the export path is set, its directory exists and at least one file is ready for import.
        /// </summary>
        public override IEnumerable<PluginMenuItem> GetMenuItems()
        {
            return new[]
            {
                new PluginMenuItem("Nicht importierte Aufträge anzeigen...", this.ShowNotImportedOrders,
                    () =>
                    {
                        // An empty or whitespace path becomes null so the directory check below is
                        // skipped. Otherwise the path is expanded before use.
                        string expandedExportFilePath = string.IsNullOrWhiteSpace(this.ExportFilePath) ? null : this.ExportFilePath.ExpandEnvironmentVariables();

                        var directoryExists = expandedExportFilePath != null && Directory.Exists(expandedExportFilePath);

                        // The && short-circuit keeps GetFilesReadyForImport from running on a
                        // missing directory.
                        return directoryExists && this.GetFilesReadyForImport(expandedExportFilePath).Length > 0;
                    })
            };
        }

        /// <summary>
        /// Parsing happens on the calling thread, and only the dialog is sent to the main thread.
        /// If no files were parsed or PluginInvoker is null, nothing is shown.
        /// </summary>
        private void ShowNotImportedOrders()
        {
            var parsedGdtFiles = this.GetParsedGdtFiles();

            if (parsedGdtFiles.Count > 0)
            {
                PluginInvoker?.InvokeOnMainThread(() =>
                {
                    using (var ordersOverview = new OrdersOverview())
                    {
                        // Only the Value of each parsed entry is handed to the overview, so the
                        // keys are dropped.
                        ordersOverview.SetData(parsedGdtFiles.Select(x => x.Value).ToArray());
                        ordersOverview.ShowDialog();
                    }
                });
            }
        }
    }
}
