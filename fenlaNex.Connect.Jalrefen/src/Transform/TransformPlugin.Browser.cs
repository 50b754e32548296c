using BrowserInfo = fenlaNex.Connect.Jalrefen.Transform.Browser;

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public partial class TransformPlugin
    {
        /// <summary>
        /// False without a message when the CHANNEL page is to stay closed
        /// (TransferWithoutMainWindow); false with a message when the configured browser is not
        /// installed. An empty Browser setting means the system's default browser.
        /// </summary>
        private bool ShouldLaunchBrowser(out string errorMessage)
        {
            errorMessage = null;
            if ((ExtendedPatientInformation & ExtendedPatientInformationMask.TransferWithoutMainWindow) == ExtendedPatientInformationMask.TransferWithoutMainWindow)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(Browser) && BrowserInfo.GetBrowser(Browser) == null)
            {
                errorMessage = $"Der eingestellte Browser '{Browser}' wurde nicht gefunden. Bitte prüfen Sie die Konfiguration von '{Name}'.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the URL in the configured browser, or through the system's default handler
        /// (Process.Start). With StartBrowserOnlyOnce an Internet Explorer reuses the CHANNEL tab of
        /// the same customer and user.
        /// </summary>
        private void LaunchBrowser(string url)
        {
            var browser = BrowserInfo.GetBrowser(Browser ?? "") ?? new BrowserInfo("", "Standardbrowser", "");
            browser.HandleUrl(url, (AdditionalSettings & AdditionalSettingsMask.StartBrowserOnlyOnce) == AdditionalSettingsMask.StartBrowserOnlyOnce);
        }
    }
}
