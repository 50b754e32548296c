/*
 * Holds the program's shared state in static members: the loaded plugin lists, the current plugin
 * choice and two string dictionaries of settings. The typed properties read and write the "Main"
 * dictionary through Get and Set, which turn every value into an invariant-culture string and
 * parse it back on each read. Load replaces both dictionaries from the JSON file when it exists,
 * and Save writes both back. Plugin settings reach the file only through StorePluginConfiguration
 * and are read back with GetPluginConfiguration. Setters change memory only, so a caller must call
 * Save to keep a change.
 */
using fenlaNex.Connect.App.Configuration;
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.App.Proxy;
using fenlaNex.Connect.App.Update;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Standalone;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace fenlaNex.Connect.App
{
    /// <summary>
    /// The program's state: the plugins the licence allows, the current ones, and the settings. The
    /// settings are one plain JSON file per user: the values by ConfigurationKey under "Main", and
    /// each plugin's GetConfiguration() dictionary by the plugin's type name under "Plugin".
    /// </summary>
    public static class AppData
    {
        /// <summary>
        /// The list instances are fixed because the properties are get-only; callers fill them with
        /// Add rather than replacing them.
        /// </summary>
        public static List<IImportPlugin> ImportPlugins { get; } = new List<IImportPlugin>();
        public static List<ITransformPlugin> TransformPlugins { get; } = new List<ITransformPlugin>();
        public static List<IExportPlugin> ExportPlugins { get; } = new List<IExportPlugin>();
        public static List<IStandalonePlugin> StandalonePlugins { get; } = new List<IStandalonePlugin>();

        /// <summary>
        /// Null means no plugin of this kind is chosen; CurrentPlugins drops nulls, so callers
        /// iterating it never see them.
        /// </summary>
        public static IImportPlugin CurrentImportPlugin { get; set; }
        public static ITransformPlugin CurrentTransformPlugin { get; set; }
        public static IExportPlugin CurrentExportPlugin { get; set; }
        /// <summary>
        /// Starts as an empty list so that CurrentPlugins, Contains and the status text can
        /// enumerate it before any selection is made.
        /// </summary>
        public static IEnumerable<IStandalonePlugin> CurrentStandalonePlugins { get; set; } = new List<IStandalonePlugin>();

        /// <summary>Every loaded plugin.</summary>
        public static IEnumerable<IPluginCommon> AllPlugins => ImportPlugins.Cast<IPluginCommon>().Concat(TransformPlugins).Concat(ExportPlugins).Concat(StandalonePlugins);

        /// <summary>The current plugins, the ones that are started.</summary>
        public static IEnumerable<IPluginCommon> CurrentPlugins => new IPluginCommon[] { CurrentImportPlugin, CurrentTransformPlugin, CurrentExportPlugin }.Concat(CurrentStandalonePlugins).Where(x => x != null);

        /// <summary>
        /// Load assigns a new dictionary here, so a reference taken before Load keeps pointing at
        /// the old values.
        /// </summary>
        public static Dictionary<string, string> Main { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by the plugin's Type.FullName, so the same entry is found again after a restart as
        /// long as the type is not renamed or moved.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Plugin { get; private set; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Rebuilt on every access from the roaming application data folder and the assembly
        /// company name, for example ...\AppData\Roaming\&lt;company&gt;\settings.json.
        /// </summary>
        public static string SettingsFilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AssemblyAttributeProvider.ClientName, "settings.json");

        /// <summary>
        /// Each typed getter reads Main anew and falls back to its default while the key is absent;
        /// the default is not written into Main until the setter is called.
        /// </summary>
        public static bool InformAboutImportData { get => Get(ConfigurationKey.InformAboutImportData, true); set => Set(ConfigurationKey.InformAboutImportData, value); }
        public static bool InformAboutTransformData { get => Get(ConfigurationKey.InformAboutTransformData, true); set => Set(ConfigurationKey.InformAboutTransformData, value); }
        public static AccountTypeHandlingMode AccountTypeHandling { get => Get(ConfigurationKey.AccountTypeHandling, AccountTypeHandlingMode.Keep); set => Set(ConfigurationKey.AccountTypeHandling, value); }
        public static OrderPrepareAccountType AccountType { get => Get(ConfigurationKey.AccountType, OrderPrepareAccountType.Unknown); set => Set(ConfigurationKey.AccountType, value); }
        public static ExtendInsuranceDataMode ExtendInsuranceDataMode { get => Get(ConfigurationKey.ExtendInsuranceDataMode, ExtendInsuranceDataMode.OnlyIfDataMissing); set => Set(ConfigurationKey.ExtendInsuranceDataMode, value); }
        public static UpdateMode UpdateMode { get => Get(ConfigurationKey.UpdateMode, UpdateMode.Information); set => Set(ConfigurationKey.UpdateMode, value); }
        /// <summary>
        /// The default folder is computed on each read while no value is stored.
        /// </summary>
        public static string UpdateDownloadFolder { get => Get(ConfigurationKey.UpdateDownloadPath, UpdateHelper.GetDefaultUpdateDownloadFolder()); set => Set(ConfigurationKey.UpdateDownloadPath, value); }
        /// <summary>
        /// Stored in minutes; MainWindow multiplies by 60000 and treats values below 1 as 1.
        /// </summary>
        public static int UpdateModeInformationWindowIntervalMinutes { get => Get(ConfigurationKey.UpdateModeInformationWindowIntervalMinutes, 60); set => Set(ConfigurationKey.UpdateModeInformationWindowIntervalMinutes, value); }
        public static bool CheckForUpdateOnStartup { get => Get(ConfigurationKey.CheckForUpdateOnStartup, true); set => Set(ConfigurationKey.CheckForUpdateOnStartup, value); }
        /// <summary>A name of LogLevels.Levels; null keeps the level of the log4net configuration.</summary>
        public static string LogLevel { get => Get<string>(ConfigurationKey.LogLevel, null); set => Set(ConfigurationKey.LogLevel, value); }
        public static string LANR { get => Get(ConfigurationKey.LANR, string.Empty); set => Set(ConfigurationKey.LANR, value); }
        public static string BSNR { get => Get(ConfigurationKey.BSNR, string.Empty); set => Set(ConfigurationKey.BSNR, value); }
        /// <summary>
        /// Enum settings are stored by name, for example "System", and parsed back by name in Get.
        /// </summary>
        public static ProxyType ProxyType { get => Get(ConfigurationKey.ProxyType, ProxyType.System); set => Set(ConfigurationKey.ProxyType, value); }

        /// <summary>
        /// Spread over six separate keys: the getter builds a new ProxySettings from them on every
        /// read, with port 8080 when nothing is stored, and the setter writes each field back.
        /// </summary>
        public static ProxySettings CustomProxySettings
        {
            get => new ProxySettings(Get(ConfigurationKey.ProxyAddress, string.Empty), Get(ConfigurationKey.ProxyPort, 8080), Get(ConfigurationKey.ProxyBypassLocal, true),
                Get(ConfigurationKey.ProxyNeedAuthentication, false), Get(ConfigurationKey.ProxyUsername, string.Empty), Get(ConfigurationKey.ProxyPassword, string.Empty));
            set
            {
                Set(ConfigurationKey.ProxyAddress, value.Address);
                Set(ConfigurationKey.ProxyPort, value.Port);
                Set(ConfigurationKey.ProxyBypassLocal, value.BypassLocal);
                Set(ConfigurationKey.ProxyNeedAuthentication, value.NeedAuthentication);
                Set(ConfigurationKey.ProxyUsername, value.Username);
                Set(ConfigurationKey.ProxyPassword, value.Password);
            }
        }

        /// <summary>
        /// Returns the default when the key is missing or its value is null; enums go through
        /// Enum.Parse by name and other types through Convert.ChangeType with the invariant
        /// culture, so "60" becomes 60 and "True" becomes true. Text that doesn't parse makes these
        /// calls throw, and the exception reaches the caller.
        /// </summary>
        public static T Get<T>(string key, T defaultValue)
        {
            if (!Main.TryGetValue(key, out string value) || value == null)
            {
                return defaultValue;
            }

            return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert.ToString with the invariant culture writes bools as "True"/"False", enums by
        /// name and numbers without group separators, matching what Get parses; a null value
        /// becomes an empty string.
        /// </summary>
        public static void Set(string key, object value)
        {
            Main[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The stored configuration of the plugin without its null values, empty if there is none.</summary>
        public static IDictionary<string, string> GetPluginConfiguration(IPluginCommon plugin)
        {
            // Returns a new dictionary each time, so a caller changing it doesn't touch the stored
            // entry; an unknown plugin gets an empty one.
            return Plugin.TryGetValue(plugin.GetType().FullName, out Dictionary<string, string> configuration) ? configuration.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value) : new Dictionary<string, string>();
        }

        /// <summary>Keeps the plugin's GetConfiguration() for the next Save; a plugin without configuration is left out.</summary>
        public static void StorePluginConfiguration(IPluginCommon plugin)
        {
            // A plugin signals that it has no configuration by throwing NotSupportedException; in
            // that case, or when it returns null, any earlier entry for it stays unchanged.
            try
            {
                IDictionary<string, string> configuration = plugin.GetConfiguration();
                if (configuration != null)
                {
                    // Copied so that later changes to the plugin's own dictionary reach the file
                    // only when this method is called again.
                    Plugin[plugin.GetType().FullName] = new Dictionary<string, string>(configuration);
                }
            }
            catch (NotSupportedException)
            {
            }
        }

        /// <summary>
        /// Without a file the current dictionaries are kept. A file holding JSON null or missing a
        /// section yields empty dictionaries, while malformed JSON makes DeserializeObject throw to
        /// the caller.
        /// </summary>
        public static void Load()
        {
            if (File.Exists(SettingsFilePath))
            {
                SettingsFile file = JsonConvert.DeserializeObject<SettingsFile>(File.ReadAllText(SettingsFilePath));
                Main = file?.Main ?? new Dictionary<string, string>();
                Plugin = file?.Plugin ?? new Dictionary<string, Dictionary<string, string>>();
            }
        }

        /// <summary>
        /// Creates the folder if needed (a no-op when it exists) and overwrites the whole file with
        /// both dictionaries.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
            File.WriteAllText(SettingsFilePath, JsonConvert.SerializeObject(new SettingsFile { Main = Main, Plugin = Plugin }, Formatting.Indented));
        }

        /// <summary>
        /// The JSON shape of the file: {"Main": {key: value}, "Plugin": {typeName: {key: value}}}.
        /// </summary>
        private class SettingsFile
        {
            public Dictionary<string, string> Main { get; set; }
            public Dictionary<string, Dictionary<string, string>> Plugin { get; set; }
        }
    }
}
