namespace Zenlabex.Core.Api.V1.Response.Update
{
    /// <summary>
    /// Represents the body of a "get version details" response.
    /// </summary>
    public class GetVersionDetailsResponseBody
    {
        /// <summary>
        /// Response type.
        /// </summary>
        public CheckForNewVersionResponseType ResponseType { get; set; }

        /// <summary>
        /// Version.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Files of the version.
        /// </summary>
        public VersionFile[] Files { get; set; }
    }
}
