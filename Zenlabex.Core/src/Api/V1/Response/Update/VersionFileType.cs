namespace Zenlabex.Core.Api.V1.Response.Update
{
    /// <summary>
    /// Represents the available file types.
    /// </summary>
    public enum VersionFileType
    {
        /// <summary>
        /// Represents a simple file.
        /// </summary>
        File,

        /// <summary>
        /// Represent a folder in a zip archive.
        /// </summary>
        Folder
    }
}
