/*
 * Checks the license's update source for a newer version and acts on the configured update mode:
 * it either just tells the user or downloads the files into the update folder. Each check first
 * removes a leftover download folder named after the running version, then asks an UpdateManager
 * built from the freshly loaded license. During a download a lock file holding the target version
 * sits in the folder. Access and I/O errors are logged and ignored, because another instance may
 * be downloading at the same time. After a completed download in the information-window mode,
 * ShowUpdateInformationWindow is raised.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Zenlabex.Client.License;
using Zenlabex.Client.Update;
using Zenlabex.Core;
using fenlaNex.Connect.Core;
using log4net;

namespace fenlaNex.Connect.App.Update
{
    public class UpdateDownloader
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(UpdateDownloader));

        private readonly LicenseManager licenseManager;
        private readonly IPluginInvoker pluginInvoker;

        public event EventHandler ShowUpdateInformationWindow;

        /// <summary>
        /// Both versions are set only when a newer version was found; otherwise they keep their
        /// previous values.
        /// </summary>
        public string CurrentVersion { get; private set; }

        public string AvailableVersion { get; private set; }

        public UpdateDownloader(LicenseManager licenseManager, IPluginInvoker pluginInvoker)
        {
            this.licenseManager = licenseManager ?? throw new ArgumentNullException(nameof(licenseManager));
            this.pluginInvoker = pluginInvoker ?? throw new ArgumentNullException(nameof(pluginInvoker));
        }

        public void ProcessUpdateMode(UpdateMode updateMode)
        {
            License license = licenseManager.LoadLicense();
            // A new UpdateManager per call means the download event handlers attached below never
            // pile up across checks.
            UpdateManager updateManager = new UpdateManager(license);

            // alten Download-Ordner löschen;
            string currentDownloadDir = Path.Combine(Environment.ExpandEnvironmentVariables(AppData.UpdateDownloadFolder), updateManager.CurrentVersion);
            // Deleting is best effort: a failure is logged and the check continues.
            if (!string.IsNullOrWhiteSpace(currentDownloadDir) && Directory.Exists(currentDownloadDir))
            {
                try
                {
                    Directory.Delete(currentDownloadDir, true);
                }
                catch (Exception exception)
                {
                    Log.Error($"Fehler beim Löschen des Update-Verzeichnisses '{currentDownloadDir}'", exception);
                }
            }

            bool newVersionAvailable = updateManager.CheckForNewVersion();
            if (newVersionAvailable)
            {
                CurrentVersion = updateManager.CurrentVersion;
                AvailableVersion = updateManager.AvailableVersion;

                // Any other mode value only records the two versions.
                switch (updateMode)
                {
                    case UpdateMode.Information:
                        // The notice is marshalled to the main thread through the invoker, so the
                        // check itself can run on any thread.
                        pluginInvoker.InvokeOnMainThread(() =>
                        {
                            string message = $"Das Update auf Version {updateManager.AvailableVersion} steht zum Download bereit.";
                            pluginInvoker.ShowMessage(message, PluginMessageType.Information);
                        });
                        break;

                    case UpdateMode.Download:
                    case UpdateMode.DownloadAndInformationWindow:
                        DownloadUpdate(updateManager, updateMode);
                        break;
                }
            }
        }

        protected virtual void OnShowUpdateInformationWindow()
        {
            ShowUpdateInformationWindow?.Invoke(this, EventArgs.Empty);
        }

        private void DownloadUpdate(UpdateManager updateManager, UpdateMode updateMode)
        {
            string downloadFolder = Environment.ExpandEnvironmentVariables(AppData.UpdateDownloadFolder);
            if (!Directory.Exists(downloadFolder))
            {
                Log.Debug($"Verzeichnis für Update-Download-Dateien wird angelegt: {downloadFolder}");
                Directory.CreateDirectory(downloadFolder);
            }

            // The lock file is created only once the manager announces the file list, so a
            // download that fails earlier leaves no lock behind.
            string lockFilePath = Path.Combine(downloadFolder, "update.lock");
            FileStream lockFile = null;

            try
            {
                updateManager.BeforeDownloadingFiles += (_, files) =>
                {
                    // FileMode.Create truncates an existing lock, and FileShare.Delete allows
                    // others only to delete it; if another process holds the file open, opening
                    // fails with an IOException.
                    lockFile = new FileStream(lockFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Delete);
                    byte[] content = Encoding.GetEncoding("ISO-8859-15").GetBytes(updateManager.AvailableVersion);
                    lockFile.Write(content, 0, content.Length);

                    Log.Debug("[Update] Dateien zum Download:");
                    foreach (UpdateFileInfo file in files)
                    {
                        string path = Path.Combine(downloadFolder, file.Name);
                        Log.Debug($"[Update] {file.Name.Trim(Path.DirectorySeparatorChar)} ({file.Size} bytes) - {(File.Exists(path) ? "Existiert" : "Neu")}");
                    }

                    Log.Debug("[Update] ---");
                };
                // CurrentFileIndex is zero-based, so the first of 3 files logs as "1 von 3".
                updateManager.DownloadingFile += (_, file) => Log.Debug($"[Update] Download Datei {file.CurrentFileIndex + 1} von {file.TotalFilesCount} nach {file.Path}");
                updateManager.DownloadedFile += (_, file) => Log.Debug($"[Update] Download abgeschlossen von Datei {file.Path}");
                updateManager.AfterDownloadingFiles += (_, files) =>
                {
                    Log.Debug("[Update] Dateien heruntergeladen.");

                    // updateMode is captured from the call, so the window event fires only in
                    // DownloadAndInformationWindow mode, after all files have arrived.
                    if (updateMode == UpdateMode.DownloadAndInformationWindow)
                    {
                        OnShowUpdateInformationWindow();
                    }
                };

                updateManager.DownloadVersion(updateManager.AvailableVersion, downloadFolder);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                // Only access and I/O errors are absorbed; any other exception still runs the
                // cleanup below and then leaves the method.
                Log.Warn($"{ex.GetType()} beim Download der Update-Dateien. Fehler wird ignoriert, da eventuell schon von einer anderen Instanz ein Download durchgeführt wird.", ex);
            }
            finally
            {
                // The stream is disposed before the delete; the lock file is removed only if this
                // call created it, and a failed delete is ignored.
                if (lockFile != null)
                {
                    lockFile.Dispose();
                    try
                    {
                        File.Delete(lockFilePath);
                    }
                    catch
                    {
                        // Ignorieren
                    }
                }
            }
        }
    }
}
