/*
 * Data for UpdateManager's per-file download events: target path, entry index and total entry
 * count.
 */
using System;

namespace Zenlabex.Client.Update
{
    public class DownloadingFileEventArgs : EventArgs
    {
        public string Path { get; set; }
        public int TotalFilesCount { get; set; }
        public int CurrentFileIndex { get; set; }
    }
}
