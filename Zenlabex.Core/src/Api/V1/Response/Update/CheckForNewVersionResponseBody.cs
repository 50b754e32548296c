using System;

namespace Zenlabex.Core.Api.V1.Response.Update
{
    /// <summary>
    /// Represents the body of a check for new version response.
    /// </summary>
    public class CheckForNewVersionResponseBody
    {
        /// <summary>
        /// Response type.
        /// </summary>
        public CheckForNewVersionResponseType ResponseType { get; set; }

        /// <summary>
        /// Available version.
        /// </summary>
        public string AvailableVersion { get; set; }

        /// <summary>
        /// Release notes.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Upload date and time of new available version.
        /// </summary>
        public DateTime UploadDateTime { get; set; }
    }
}
