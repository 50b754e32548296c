namespace Zenlabex.Core.Api.V1.Request.Update
{
    /// <summary>
    /// Represents get version file request.
    /// </summary>
    public class GetVersionFileRequestBody: GetVersionDetailsRequestBody
    {
        /// <summary>
        /// File type.
        /// </summary>
        public Response.Update.VersionFileType FileType { get; set; }

        /// <summary>
        /// Path of file.
        /// </summary>
        public string Path { get; set; }
    }
}
