namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Represents the client id type.
    /// </summary>
    public enum RefreshLicenseClientIdType
    {
        V1,
        V2,

        /// <summary>
        /// The server chooses the client id type.
        /// </summary>
        Auto,

        /// <summary>
        /// The client id is derived from the machine name.
        /// </summary>
        MachineName
    }
}
