using fenlaNex.Connect.App.Configuration;
using fenlaNex.Connect.App.DataHandler;
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Import;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlabex.Client.License;
using Zenlabex.Core;

namespace fenlaNex.Connect.App
{
    /// <summary>
    /// Everything behind the licence check: loads the plugins the licence allows, makes the ones named
    /// in the settings current, starts them and passes the data along the chain
    /// import → transform → export.
    /// </summary>
    public class PluginHost
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PluginHost));

        private readonly IExtendInsuranceDataRequester extendInsuranceDataRequester;

        public PluginHost(PluginInvoker invoker, IExtendInsuranceDataRequester extendInsuranceDataRequester)
        {
            Invoker = invoker;
            this.extendInsuranceDataRequester = extendInsuranceDataRequester;
        }

        public PluginInvoker Invoker { get; }

        /// <summary>The licence the plugins were loaded with; null before Start.</summary>
        public License License { get; private set; }

        /// <summary>
        /// Asks the licence server for the licence with the given id. A granted licence starts the
        /// plugins; a refused one is reported to the user and no plugin is loaded.
        /// </summary>
        public bool ActivateLicense(LicenseManager licenseManager, Uri server, Guid licenseId)
        {
            License license;
            try
            {
                license = licenseManager.AcquireNewLicenseFromRemote(server, licenseId);
            }
            catch (Exception ex)
            {
                Log.Warn($"Lizenz {licenseId} wurde von {server} nicht erteilt", ex);
                Invoker.ShowMessage($"Die Lizenz {licenseId} wurde nicht erteilt: {ex.Message}\nEs werden keine Plugins geladen.", PluginMessageType.Error);
                return false;
            }

            Start(license);
            return true;
        }

        /// <summary>
        /// Loads the plugins the licence allows, gives each its stored configuration and starts the
        /// current ones.
        /// </summary>
        public void Start(License license)
        {
            License = license;
            Invoker.AllowedComponents = license.Components?.ToArray() ?? new string[0];

            PluginLoader loader = new PluginLoader();
            loader.ImportDataReady += (sender, e) => ImportDataHandler.HandleImportData(e.Data, extendInsuranceDataRequester, AppData.CurrentTransformPlugin, Invoker, e.TransformerCommand);
            loader.TransformDataReady += (sender, e) => TransformDataHandler.HandleTransformData(AppData.CurrentTransformPlugin, AppData.CurrentExportPlugin, Invoker, e.Data);
            loader.LoadPluginsByLicense(license, Invoker);

            foreach (IPluginCommon plugin in AppData.AllPlugins)
            {
                try
                {
                    plugin.SetConfiguration(AppData.GetPluginConfiguration(plugin));
                }
                catch (NotSupportedException)
                {
                }
                catch (Exception ex)
                {
                    // One plugin that cannot take its settings must not keep the others or the window from running.
                    Log.Error($"Die Einstellungen des Plugins {plugin.Name} konnten nicht übernommen werden", ex);
                    Invoker.ShowMessage($"Die Einstellungen des Plugins {plugin.Name} konnten nicht übernommen werden: {ex.Message}", PluginMessageType.Error);
                }
            }

            SelectCurrentPlugins();
        }

        /// <summary>
        /// Makes the plugins named in the settings (by type name) current. Without a setting the import
        /// and export plugin is the Default one ("(kein)"); there is no Default transform plugin, so
        /// "(kein)" leaves it empty. Plugins no longer current are shut down, new ones started.
        /// </summary>
        public void SelectCurrentPlugins()
        {
            List<IPluginCommon> before = AppData.CurrentPlugins.ToList();

            AppData.CurrentImportPlugin = Find(AppData.ImportPlugins, ConfigurationKey.ImportPlugin) ?? AppData.ImportPlugins.OfType<DefaultImportPlugin>().FirstOrDefault();
            AppData.CurrentTransformPlugin = Find(AppData.TransformPlugins, ConfigurationKey.TransformPlugin);
            AppData.CurrentExportPlugin = Find(AppData.ExportPlugins, ConfigurationKey.ExportPlugin) ?? AppData.ExportPlugins.OfType<DefaultExportPlugin>().FirstOrDefault();
            string[] standalone = AppData.Get(ConfigurationKey.StandalonePlugins, string.Empty).Split(',');
            AppData.CurrentStandalonePlugins = AppData.StandalonePlugins.Where(x => standalone.Contains(x.GetType().FullName)).ToList();

            List<IPluginCommon> after = AppData.CurrentPlugins.ToList();
            foreach (IPluginCommon plugin in before.Except(after))
            {
                Log.Info($"Plugin {plugin.Name} wird beendet");
                plugin.Shutdown();
            }

            foreach (IPluginCommon plugin in after.Except(before))
            {
                StartPlugin(plugin);
            }
        }

        /// <summary>Starts the plugin; one that cannot start is logged and reported.</summary>
        public void StartPlugin(IPluginCommon plugin)
        {
            Log.Info($"Plugin {plugin.Name} wird gestartet");
            try
            {
                plugin.Start(Invoker);
            }
            catch (Exception ex)
            {
                // One plugin that cannot start must not keep the others or the window from running.
                Log.Error($"Plugin {plugin.Name} konnte nicht gestartet werden", ex);
                Invoker.ShowMessage($"Das Plugin {plugin.Name} konnte nicht gestartet werden: {ex.Message}", PluginMessageType.Error);
            }
        }

        private static T Find<T>(IEnumerable<T> plugins, string key) where T : IPluginCommon
        {
            string typeName = AppData.Get(key, string.Empty);
            return plugins.FirstOrDefault(x => x.GetType().FullName == typeName);
        }

        /// <summary>
        /// Shuts the current plugins down, disposes every plugin and saves the settings with each
        /// plugin's configuration.
        /// </summary>
        public void Shutdown()
        {
            foreach (IPluginCommon plugin in AppData.CurrentPlugins)
            {
                plugin.Shutdown();
            }

            foreach (IPluginCommon plugin in AppData.AllPlugins)
            {
                AppData.StorePluginConfiguration(plugin);
                plugin.Dispose();
            }

            AppData.Save();
        }
    }
}
