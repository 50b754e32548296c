/*
 * Settings dialog that edits a MainSettings copy in a PropertyGrid. The copy reads AppData when it
 * is created. Clicking OK runs Apply, which writes every value back into AppData in memory, and
 * the caller saves the file. Cancel drops the copy, and AppData stays as it was.
 */
using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.App.Logging;
using fenlaNex.Connect.App.Proxy;
using fenlaNex.Connect.App.Update;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// The program's own settings; OK writes them to AppData.
    /// </summary>
    public class SettingsForm : DialogForm
    {
        public SettingsForm()
            : base("Einstellungen", "Einstellungen von fenlaNex Connect:")
        {
            Size = new Size(560, 560);
            MainSettings settings = new MainSettings();
            AddContent(new PropertyGrid { SelectedObject = settings, ToolbarVisible = false });
            // The Click handler runs before ShowDialog returns OK, so the caller finds AppData
            // already updated.
            OkButton.Click += (sender, e) => settings.Apply();
        }
    }

    /// <summary>
    /// A copy of the settings that the dialog edits.
    /// </summary>
    public class MainSettings
    {
        /// <summary>
        /// Each initializer reads AppData when the object is created, so every new dialog starts
        /// from the current values.
        /// </summary>
        [Category("Meldungen"), DisplayName("Bei Importdaten informieren")]
        public bool InformAboutImportData { get; set; } = AppData.InformAboutImportData;

        [Category("Meldungen"), DisplayName("Bei Transformdaten informieren")]
        public bool InformAboutTransformData { get; set; } = AppData.InformAboutTransformData;

        [Category("Kassenstatus"), DisplayName("Behandlung des Kassenstatus")]
        public AccountTypeHandlingMode AccountTypeHandling { get; set; } = AppData.AccountTypeHandling;

        [Category("Kassenstatus"), DisplayName("Kassenstatus (Ersatzwert)")]
        public OrderPrepareAccountType AccountType { get; set; } = AppData.AccountType;

        [Category("Kassenstatus"), DisplayName("Versicherungsdaten ergänzen")]
        public ExtendInsuranceDataMode ExtendInsuranceDataMode { get; set; } = AppData.ExtendInsuranceDataMode;

        [Category("Praxis"), DisplayName("LANR")]
        public string LANR { get; set; } = AppData.LANR;

        [Category("Praxis"), DisplayName("BSNR")]
        public string BSNR { get; set; } = AppData.BSNR;

        [Category("Update"), DisplayName("Update-Modus")]
        public UpdateMode UpdateMode { get; set; } = AppData.UpdateMode;

        [Category("Update"), DisplayName("Beim Start nach Updates suchen")]
        public bool CheckForUpdateOnStartup { get; set; } = AppData.CheckForUpdateOnStartup;

        [Category("Update"), DisplayName("Download-Ordner")]
        public string UpdateDownloadFolder { get; set; } = AppData.UpdateDownloadFolder;

        [Category("Update"), DisplayName("Update-Fenster erneut zeigen nach (Minuten)")]
        public int UpdateModeInformationWindowIntervalMinutes { get; set; } = AppData.UpdateModeInformationWindowIntervalMinutes;

        /// <summary>
        /// The converter turns the grid field into a drop-down limited to the LogLevels names; a
        /// null value keeps the level of the log4net configuration.
        /// </summary>
        [Category("Protokoll"), DisplayName("Log-Level"), TypeConverter(typeof(LogLevelConverter))]
        public string LogLevel { get; set; } = AppData.LogLevel;

        [Category("Proxy"), DisplayName("Art des Proxys")]
        public ProxyType ProxyType { get; set; } = AppData.ProxyType;

        /// <summary>
        /// Each proxy initializer reads CustomProxySettings on its own, which builds a new
        /// ProxySettings every time.
        /// </summary>
        [Category("Proxy"), DisplayName("Adresse")]
        public string ProxyAddress { get; set; } = AppData.CustomProxySettings.Address;

        [Category("Proxy"), DisplayName("Port")]
        public int ProxyPort { get; set; } = AppData.CustomProxySettings.Port;

        [Category("Proxy"), DisplayName("Lokale Adressen umgehen")]
        public bool ProxyBypassLocal { get; set; } = AppData.CustomProxySettings.BypassLocal;

        [Category("Proxy"), DisplayName("Anmeldung nötig")]
        public bool ProxyNeedAuthentication { get; set; } = AppData.CustomProxySettings.NeedAuthentication;

        [Category("Proxy"), DisplayName("Benutzername")]
        public string ProxyUsername { get; set; } = AppData.CustomProxySettings.Username;

        /// <summary>
        /// PasswordPropertyText makes the grid show the value masked.
        /// </summary>
        [Category("Proxy"), DisplayName("Passwort"), PasswordPropertyText(true)]
        public string ProxyPassword { get; set; } = AppData.CustomProxySettings.Password;

        /// <summary>
        /// Writes every field, changed or not; the six proxy values go through the
        /// CustomProxySettings setter as one object.
        /// </summary>
        public void Apply()
        {
            AppData.InformAboutImportData = InformAboutImportData;
            AppData.InformAboutTransformData = InformAboutTransformData;
            AppData.AccountTypeHandling = AccountTypeHandling;
            AppData.AccountType = AccountType;
            AppData.ExtendInsuranceDataMode = ExtendInsuranceDataMode;
            AppData.LANR = LANR;
            AppData.BSNR = BSNR;
            AppData.UpdateMode = UpdateMode;
            AppData.CheckForUpdateOnStartup = CheckForUpdateOnStartup;
            AppData.UpdateDownloadFolder = UpdateDownloadFolder;
            AppData.UpdateModeInformationWindowIntervalMinutes = UpdateModeInformationWindowIntervalMinutes;
            AppData.LogLevel = LogLevel;
            AppData.ProxyType = ProxyType;
            AppData.CustomProxySettings = new ProxySettings(ProxyAddress, ProxyPort, ProxyBypassLocal, ProxyNeedAuthentication, ProxyUsername, ProxyPassword);
        }
    }

    /// <summary>Offers the log4net level names of LogLevels.</summary>
    public class LogLevelConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

        /// <summary>
        /// Exclusive standard values make the grid offer only the listed names, so no free text can
        /// be typed.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

        /// <summary>
        /// The list is taken from the keys of LogLevels.Levels each time the grid asks for it.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(LogLevels.Levels.Keys.ToList());
    }
}
