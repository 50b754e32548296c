namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Defines the available refresh license request type.
    /// </summary>
    public enum RefreshLicenseRequestType
    {
        /// <summary>
        /// Forces a new license regardless of the given license.
        /// </summary>
        ForceNew,

        /// <summary>
        /// Refresh the when not expired, otherwise will be a new license requested.
        /// </summary>
        RefreshExisting
    }
}
