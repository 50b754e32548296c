/*
 * Builds the default update download folder as an unexpanded %ProgramData% path, below the client
 * name and the entry assembly's product name, ending in Update; callers must expand the variable,
 * as UpdateDownloader does.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using fenlaNex.Connect.Core;
using log4net;

namespace fenlaNex.Connect.App.Update
{
    public class UpdateHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(UpdateHelper));

        public static string GetDefaultUpdateDownloadFolder()
        {
            string result = @"%ProgramData%";
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                result = Path.Combine(result, AssemblyAttributeProvider.ClientName, versionInfo.ProductName, "Update");
            }
            catch (FileNotFoundException ex)
            {
                // If the entry assembly file cannot be found, fixed vendor and product folder
                // names are used instead and a warning is logged; other exceptions are not caught
                // here.
                result = Path.Combine(result, "Sample Vendor Ltd", "fenlaNex Connect", "Update");
                Log.Warn($"Fehler beim Ermitteln des Start-Pfades der aktuell ausgeführten Anwendung. Update-Download-Pfad wird auf '{result}' festgelegt.", ex);
            }
            return result;
        }
    }
}
