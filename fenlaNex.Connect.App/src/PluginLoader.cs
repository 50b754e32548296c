/*
 * Discovers plugins with MEF in the working directory and keeps only those the plugin invoker
 * allows under the license. It registers them by kind in the shared AppData lists: import,
 * transform, export and standalone. Data-ready events from import and transform plugins are
 * relayed through this class's own ImportDataReady and TransformDataReady events, so the host
 * subscribes here once rather than to each plugin. Every import event also triggers a blocking
 * upload of usage statistics that lists all loaded plugins and marks which ones are current.
 */
using Zenlabex.Client;
using Zenlabex.Core;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.Core.Transform;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Net.Http;

namespace fenlaNex.Connect.App
{
    public class PluginLoader
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PluginLoader));

        /// <summary>
        /// Raised with the original plugin as sender whenever any registered import plugin reports
        /// data.
        /// </summary>
        public event EventHandler<ImportDataReadyEventArgs> ImportDataReady;

        public event EventHandler<TransformDataReadyEventArgs> TransformDataReady;

        public void LoadPluginsByLicense(License license, IPluginInvoker pluginInvoker)
        {
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            if (pluginInvoker == null)
            {
                throw new ArgumentNullException(nameof(pluginInvoker));
            }

            // Only assemblies in the working directory whose names match fenlaNex.Connect.*.dll
            // are scanned, so a plugin under any other name or folder is never found.
            DirectoryCatalog dir_catalog = new DirectoryCatalog(".", "fenlaNex.Connect.*.dll");
            CompositionContainer container = new CompositionContainer(dir_catalog);

            // Import plugins

            IEnumerable<IImportPlugin> import_plugins = container.GetExportedValues<IImportPlugin>();

            foreach (IImportPlugin plugin in import_plugins)
            {
                // Rejected plugins are only logged; they are neither subscribed to nor added, so
                // they never deliver or receive data.
                if (!pluginInvoker.IsComponentAllowed(plugin))
                {
                    Log.InfoFormat("[Import plugin] {0} ({1}) not allowed due to license restrictions!", plugin.Name, plugin.GetType());
                    continue;
                }

                Log.InfoFormat("[Import plugin] {0} ({1})", plugin.Name, plugin.GetType());

                // With an ordinary event, handlers run in subscription order, so the statistics
                // upload finishes before the host hears about the data, and a slow server delays
                // the import by that long.
                plugin.ImportDataReady += (_, __) => TransmitStatisticsToZenlabex(license);
                plugin.ImportDataReady += OnImportDataReady;

                AppData.ImportPlugins.Add(plugin);
            }

            // Transform plugins

            IEnumerable<ITransformPlugin> transform_plugins = container.GetExportedValues<ITransformPlugin>();

            foreach (ITransformPlugin plugin in transform_plugins)
            {
                if (!pluginInvoker.IsComponentAllowed(plugin))
                {
                    Log.InfoFormat("[Transform plugin] {0} ({1}) not allowed due to license restrictions!", plugin.Name, plugin.GetType());
                    continue;
                }

                Log.InfoFormat("[Transform plugin] {0} ({1})", plugin.Name, plugin.GetType());

                // Transform plugins only get the relay; their events send no statistics.
                plugin.TransformDataReady += OnTransformDataReady;

                AppData.TransformPlugins.Add(plugin);
            }

            // Export plugins

            IEnumerable<IExportPlugin> export_plugins = container.GetExportedValues<IExportPlugin>();
            
            // Export and standalone plugins get no event wiring here; they are only made available
            // in AppData.
            foreach (IExportPlugin plugin in export_plugins)
            {
                if (!pluginInvoker.IsComponentAllowed(plugin))
                {
                    Log.InfoFormat("[Export plugin] {0} ({1}) not allowed due to license restrictions!", plugin.Name, plugin.GetType());
                    continue;
                }

                Log.InfoFormat("[Export plugin] {0} ({1})", plugin.Name, plugin.GetType());

                AppData.ExportPlugins.Add(plugin);
            }

            // Standalone plugins

            IEnumerable<IStandalonePlugin> standalone_plugins = container.GetExportedValues<IStandalonePlugin>();

            foreach (IStandalonePlugin plugin in standalone_plugins)
            {
                if (!pluginInvoker.IsComponentAllowed(plugin))
                {
                    Log.InfoFormat("[Standalone plugin] {0} ({1}) not allowed due to license restrictions!", plugin.Name, plugin.GetType());
                    continue;
                }

                Log.Info($"[Standalone plugin] {plugin.Name} ({plugin.GetType()})");

                AppData.StandalonePlugins.Add(plugin);
            }

            Log.Info("All plugins loaded");
        }

        /// <summary>
        /// Reports to the license's publisher which plugins are installed and which are in use;
        /// nothing is sent when the license has no publisher URL.
        /// </summary>
        protected virtual void TransmitStatisticsToZenlabex(License license)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(license?.PublisherUrl))
                {
                    LicenseClient client = new LicenseClient();
                    client.BaseUrl = license.PublisherUrl;
                    List<Zenlabex.Client.UploadStatisticComponent> components = new List<Zenlabex.Client.UploadStatisticComponent>();

                    foreach (IImportPlugin plugin in AppData.ImportPlugins)
                    {
                        // State compares full type names rather than instances; if the current
                        // plugin of a kind is null, the resulting exception ends the whole upload
                        // in the catch below.
                        components.Add(new Zenlabex.Client.UploadStatisticComponent
                        {
                            Key = plugin.GetType().FullName,
                            DisplayName = plugin.Name,
                            State = AppData.CurrentImportPlugin.GetType().FullName.Equals(plugin.GetType().FullName, StringComparison.Ordinal) ? UploadStatisticComponentState.Use : UploadStatisticComponentState.NotUse
                        });
                    }

                    foreach (ITransformPlugin plugin in AppData.TransformPlugins)
                    {
                        components.Add(new Zenlabex.Client.UploadStatisticComponent
                        {
                            Key = plugin.GetType().FullName,
                            DisplayName = plugin.Name,
                            State = AppData.CurrentTransformPlugin.GetType().FullName.Equals(plugin.GetType().FullName, StringComparison.Ordinal) ? UploadStatisticComponentState.Use : UploadStatisticComponentState.NotUse
                        });
                    }

                    foreach (IExportPlugin plugin in AppData.ExportPlugins)
                    {
                        components.Add(new Zenlabex.Client.UploadStatisticComponent
                        {
                            Key = plugin.GetType().FullName,
                            DisplayName = plugin.Name,
                            State = AppData.CurrentExportPlugin.GetType().FullName.Equals(plugin.GetType().FullName, StringComparison.Ordinal) ? UploadStatisticComponentState.Use : UploadStatisticComponentState.NotUse
                        });
                    }

                    // Several standalone plugins can be current at once, so use is checked against
                    // the whole current list.
                    foreach (IStandalonePlugin plugin in AppData.StandalonePlugins)
                    {
                        components.Add(new Zenlabex.Client.UploadStatisticComponent
                        {
                            Key = plugin.GetType().FullName,
                            DisplayName = plugin.Name,
                            State = AppData.CurrentStandalonePlugins.Any(x => x.GetType().FullName.Equals(plugin.GetType().FullName, StringComparison.Ordinal)) ? UploadStatisticComponentState.Use : UploadStatisticComponentState.NotUse
                        });
                    }

                    // Blocks the calling thread, here the import plugin's event thread, until the
                    // upload completes.
                    client.UploadStatisticDataAsync(license.LicenseId, new Zenlabex.Client.UploadStatisticDataRequest { Components = components }).GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including network errors, is logged at Info level and swallowed, so
                // the statistics upload never interrupts the data flow.
                Log.Info("Fehler beim Übertragen der Statistiken", ex);
            }
        }

        /// <summary>
        /// Both relays pass the plugin's sender and arguments on unchanged; with no subscriber
        /// nothing is raised.
        /// </summary>
        protected void OnImportDataReady(object sender, ImportDataReadyEventArgs args)
        {
            ImportDataReady?.Invoke(sender, args);
        }

        private void OnTransformDataReady(object sender, TransformDataReadyEventArgs args)
        {
            TransformDataReady?.Invoke(sender, args);
        }
    }
}
