namespace Zenlabex.Core.Api.V1.Response.License
{
    /// <summary>
    /// Defines the available license error codes.
    /// </summary>
    public enum LicenseErrorCodeType
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        Unknown,

        /// <summary>
        /// Success; license provided.
        /// </summary>
        Success,

        /// <summary>
        /// Still valid.
        /// </summary>
        StillValid,

        /// <summary>
        /// Product not found.
        /// </summary>
        ProductNotFound,

        /// <summary>
        /// License not found.
        /// </summary>
        LicenseNotFound,

        /// <summary>
        /// License not for product key.
        /// </summary>
        LicenseNotForProduct,

        /// <summary>
        /// License locked.
        /// </summary>
        LicenseLocked,

        /// <summary>
        /// License already in use.
        /// </summary>
        LicenseAlreadyInUse,

        /// <summary>
        /// License expired.
        /// </summary>
        LicenseExpired,

        /// <summary>
        /// License not for product version range.
        /// </summary>
        LicenseNotForProductVersionRange,

        /// <summary>
        /// New activations not allowed due to license settings.
        /// </summary>
        NewActivationsNotAllowed,
    }
}
