namespace Zenlabex.Core.Api.V1.Response.Update
{
    /// <summary>
    /// Represents information about a version file.
    /// </summary>
    public class VersionFile
    {
        /// <summary>
        /// File type.
        /// </summary>
        public VersionFileType FileType { get; set; }

        /// <summary>
        /// Download url.
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// Name of file.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public ulong Size { get; set; }
    }
}
