/*
 * Central set of string keys under which the app's settings are stored and looked up, grouped by
 * concern: active plugins, data display, account type, updates, insurance data, notices, practice
 * identifiers, logging, autostart and proxy. Most values come from nameof, so each key equals its
 * constant's name, and renaming such a constant also changes the key string.
 */
namespace fenlaNex.Connect.App.Configuration
{
    public class ConfigurationKey
    {
        public const string ImportPlugin = nameof(ImportPlugin);
        public const string TransformPlugin = nameof(TransformPlugin);
        public const string ExportPlugin = nameof(ExportPlugin);
        public const string StandalonePlugins = nameof(StandalonePlugins);

        public const string AlwaysShowDataBeforeTransfer = nameof(AlwaysShowDataBeforeTransfer);

        public const string AccountTypeHandling = nameof(AccountTypeHandling);
        public const string AccountType = nameof(AccountType);

        public const string UpdateMode = nameof(UpdateMode);
        /// <summary>
        /// Unlike its neighbours this key is a literal, so its string stays "UpdatePath" whatever
        /// the constant is called; renaming the constant keeps the key, while editing the literal
        /// changes it.
        /// </summary>
        public const string UpdateDownloadPath = "UpdatePath";
        public const string UpdateModeInformationWindowIntervalMinutes = nameof(UpdateModeInformationWindowIntervalMinutes);

        public const string ExtendInsuranceDataMode = nameof(ExtendInsuranceDataMode);

        public const string InformAboutImportData = nameof(InformAboutImportData);
        public const string InformAboutTransformData = nameof(InformAboutTransformData);

        public const string LANR = nameof(LANR);
        public const string BSNR = nameof(BSNR);

        public const string CheckForUpdateOnStartup = nameof(CheckForUpdateOnStartup);

        public const string LogLevel = nameof(LogLevel);

        public const string AutoStart = nameof(AutoStart);

        public const string ProxyType = nameof(ProxyType);
        public const string ProxyAddress = nameof(ProxyAddress);
        public const string ProxyPort = nameof(ProxyPort);
        public const string ProxyNeedAuthentication = nameof(ProxyNeedAuthentication);
        public const string ProxyUsername = nameof(ProxyUsername);
        public const string ProxyPassword = nameof(ProxyPassword);
        public const string ProxyBypassLocal = nameof(ProxyBypassLocal);
    }
}
