/*
 * Checks a license's publisher server for a newer release and downloads a chosen release's files
 * into a local folder. CheckForNewVersion records AvailableVersion and its notes for the caller.
 * DownloadVersion empties the target folder, asks the server for the release's file list and
 * recreates that tree on disk, raising events before the files, around each file and after them.
 * Every call builds a fresh V1RemoteFramework from License.PublisherUrl, so no connection object
 * is kept between calls.
 */
using System;
using System.Linq;
using System.Net;
using Zenlabex.Client.Framework.V1;
using Zenlabex.Client.License.Errors;
using Zenlabex.Core;
using Zenlabex.Core.Api.V1.Response.Update;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

namespace Zenlabex.Client.Update
{
    public class UpdateManager
    {
        /// <summary>
        /// Installed version, read once at construction and sent by CheckForNewVersion.
        /// </summary>
        public string CurrentVersion { get; private set; }
        /// <summary>
        /// Set only by CheckForNewVersion: the offered version when one is available, null when
        /// none. A throwing call leaves the previous value in place.
        /// </summary>
        public string AvailableVersion { get; private set; }
        public string NotesForAvailableVersion { get; private set; }
        public Zenlabex.Core.License License { get; private set; }

        public event EventHandler<UpdateFileInfo[]> BeforeDownloadingFiles;
        public event DownloadingFileEventHandler DownloadingFile;
        public event DownloadingFileEventHandler DownloadedFile;
        public event EventHandler<UpdateFileInfo[]> AfterDownloadingFiles;
        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;

        public UpdateManager(Zenlabex.Core.License license)
        {
            this.License = license;
            this.AvailableVersion = null;
            // Uses the entry assembly or, when there is none, the assembly that called this
            // constructor, and reads the version info from its file on disk.
            var currentAssemblyVersion = FileVersionInfo.GetVersionInfo((System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetCallingAssembly()).Location);
            // Prefers the product version string and falls back to the file version when the
            // product version is null.
            this.CurrentVersion = currentAssemblyVersion.ProductVersion ?? currentAssemblyVersion.FileVersion;
        }

        public bool CheckForNewVersion()
        {
            var v1RemoteFramework = new V1RemoteFramework(new Uri(License.PublisherUrl));
            var response =
                v1RemoteFramework.Update.CheckForNewVersion(
                    License.PublicKey,
                    License.ClientId,
                    License.UserId,
                    License.LicenseId,
                    License.CustomerKey,
                    CurrentVersion);
            // Only the two informational results return; the other two listed types throw, and any
            // value outside the four cases reaches the throw after the switch.
            switch (response.ResponseType)
            {
                case CheckForNewVersionResponseType.NewVersionAvailable:
                    this.AvailableVersion = response.AvailableVersion;
                    this.NotesForAvailableVersion = response.Notes;
                    return true;

                case CheckForNewVersionResponseType.NoNewVersionAvailable:
                    this.AvailableVersion = null;
                    this.NotesForAvailableVersion = null;
                    return false;

                case CheckForNewVersionResponseType.LicenseNotFound:
                    throw new LicenseNotFoundException();

                case CheckForNewVersionResponseType.Unknown:
                    throw new InvalidOperationException("Unknown error while trying to get information about new software version.");


            }
            throw new InvalidOperationException(String.Format("Unknown response type from Update.CheckForNewVersion. Got: {0}", response.ResponseType));
        }

        public void DownloadVersion(string version, string downloadPath)
        {
            if (version == null)
                throw new ArgumentNullException("version");

            // An existing folder is emptied, not deleted: its files and all subdirectories with
            // their contents are removed. Anything already there is lost even if the request below
            // then fails.
            if (!Directory.Exists(downloadPath))
                Directory.CreateDirectory(downloadPath);
            else
                ClearDirectory(downloadPath);

            var v1RemoteFramework = new V1RemoteFramework(new Uri(License.PublisherUrl));
            var filesResponse =
                v1RemoteFramework.Update.GetVersionDetails(
                    License.PublicKey,
                    License.ClientId,
                    License.UserId,
                    License.LicenseId,
                    License.CustomerKey,
                    version);

            // Handlers see every entry of the reply, folders included, before anything is written.
            OnBeforeDownloadingFiles(filesResponse.Files);

            var filesFinished = new List<VersionFile>();

            // i counts all entries, folders included, so the index and total passed to the file
            // events do too. For entries [Folder \bin, File \bin\a.dll], DownloadingFile gets
            // index 1 of 2.
            for (int i = 0; i < filesResponse.Files.Length; i++)
            {
                var file = filesResponse.Files[i];
                if (file.FileType == VersionFileType.Folder)
                {
                    // The leading backslash is trimmed so Path.Combine does not treat the name as
                    // rooted: \bin becomes bin under downloadPath. Nothing here creates a file's
                    // parent folder, so a file outside downloadPath's top level needs a Folder
                    // entry for its folder earlier in the list.
                    Directory.CreateDirectory(CombineInsideFolder(downloadPath, file.Filename.TrimStart('\\')));
                }
                else if (file.FileType == VersionFileType.File)
                {
                    var outputPath = CombineInsideFolder(downloadPath, file.Filename.TrimStart('\\'));
                    OnDownloadingFile(i, filesResponse.Files.Length, outputPath);
                    // Each file gets a new WebClient, and DownloadFile blocks until the file is
                    // written. Any progress event the client raises is passed on through
                    // DownloadProgressChanged. An exception here stops the loop, leaves files
                    // already written in place and skips AfterDownloadingFiles.
                    using (var client = new WebClient())
                    {
                        client.DownloadProgressChanged += (_, e) => OnDownloadProgressChanged(e);
                        client.DownloadFile(filesResponse.Files[i].DownloadUrl, outputPath);
                    }
                    OnDownloadedFile(i, filesResponse.Files.Length, outputPath);
                }
                // Entries of any other FileType are neither created nor downloaded, but they are
                // still counted as finished and reported afterwards.
                filesFinished.Add(file);
            }

            OnAfterDownloadingFiles(filesFinished.ToArray());

            filesFinished = null;
        }

        private void OnDownloadProgressChanged(DownloadProgressChangedEventArgs args)
        {
            var handler = DownloadProgressChanged;
            if (handler != null)
                handler(this, args);
        }

        private void OnDownloadingFile(int currentFileIndex, int totalFilesCount, string path)
        {
            var handler = DownloadingFile;
            if (handler != null)
                handler(this, new DownloadingFileEventArgs()
                {
                    CurrentFileIndex = currentFileIndex,
                    TotalFilesCount = totalFilesCount,
                    Path = path,
                });
        }

        private void OnDownloadedFile(int currentFileIndex, int totalFilesCount, string path)
        {
            var handler = DownloadedFile;
            if (handler != null)
                handler(this, new DownloadingFileEventArgs()
                {
                    CurrentFileIndex = currentFileIndex,
                    TotalFilesCount = totalFilesCount,
                    Path = path,
                });
        }

        private void OnBeforeDownloadingFiles(VersionFile[] filesToDownload)
        {
            var handler = BeforeDownloadingFiles;
            if (handler != null)
            {
                // The projection to UpdateFileInfo happens only when someone is subscribed, and
                // each raise builds a new array.
                var updateFilesInfo = filesToDownload.Select(x => new UpdateFileInfo(x.Filename, x.Size)).ToArray();
                handler(this, updateFilesInfo);
                updateFilesInfo = null;
            }
        }

        private void OnAfterDownloadingFiles(VersionFile[] filesDownloaded)
        {
            var handler = AfterDownloadingFiles;
            if (handler != null)
            {
                var updateFilesInfo = filesDownloaded.Select(x => new UpdateFileInfo(x.Filename, x.Size)).ToArray();
                handler(this, updateFilesInfo);
                updateFilesInfo = null;
            }
        }

        /// <summary>
        /// Rejects any name that would resolve outside folder. Both paths are made absolute and
        /// stripped of trailing separators; the result must then equal folder or start with folder
        /// plus a separator, compared case-insensitively. With folder C:\dl, ..\x.dll gives
        /// C:\x.dll and throws. A rooted D:\x.dll replaces folder in Path.Combine and also throws.
        /// C:\dl2\x fails because the separator stops a bare prefix match. The unresolved combined
        /// path is returned.
        /// </summary>
        private static string CombineInsideFolder(string folder, string relativePath)
        {
            var combined = Path.Combine(folder, relativePath);
            var folderFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var combinedFull = Path.GetFullPath(combined).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!string.Equals(combinedFull, folderFull, StringComparison.OrdinalIgnoreCase) &&
                !combinedFull.StartsWith(folderFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(String.Format("File name '{0}' points outside of the download folder.", relativePath));
            return combined;
        }

        /// <summary>
        /// Deletes top-level files, then each subdirectory recursively; the directory itself stays.
        /// </summary>
        private void ClearDirectory(string path)
        {
            var directory = new DirectoryInfo(path);
            foreach (var file in directory.GetFiles())
                file.Delete();
            foreach (var subDirectory in directory.GetDirectories())
                subDirectory.Delete(true);
        }
    }
}
