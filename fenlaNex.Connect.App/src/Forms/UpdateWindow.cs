using System.Diagnostics;
using System.Windows.Forms;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// Tells that an update was downloaded and where its files are; it can open that folder.
    /// </summary>
    public class UpdateWindow : DialogForm
    {
        public UpdateWindow(string currentVersion, string availableVersion, string downloadFolder)
            : base("Update verfügbar", $"Version {availableVersion} wurde heruntergeladen (installiert ist {currentVersion}). Bitte beenden Sie das Programm und führen Sie das Update aus dem folgenden Ordner aus:", "Ordner öffnen")
        {
            AddContent(new TextBox { Text = downloadFolder, ReadOnly = true, Multiline = true });
            OkButton.Click += (sender, e) => Process.Start(downloadFolder);
        }
    }
}
