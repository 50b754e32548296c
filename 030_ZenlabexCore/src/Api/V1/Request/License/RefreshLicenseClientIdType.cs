namespace Zenlabex.Core.Api.V1.Request.License
{
    /// <summary>
    /// Represents the client id type.
    /// </summary>
    public enum RefreshLicenseClientIdType
    {
        V1,
        V2
    }
}
