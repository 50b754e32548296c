namespace Zenlabex.Core.Api.Base
{
    /// <summary>
    /// API error code.
    /// </summary>
    public enum ApiErrorCode
    {
        /// <summary>
        /// Success.
        /// </summary>
        Success,

        /// <summary>
        /// Invalid username and password.
        /// </summary>
        InvalidUsernameOrPassword,

        /// <summary>
        /// User locked.
        /// </summary>
        UserLocked,

        /// <summary>
        /// User password expired.
        /// </summary>
        UserPasswordExpired,

        /// <summary>
        /// Client locked.
        /// </summary>
        DeviceLocked,

        /// <summary>
        /// Anonymous user or user not allowed.
        /// </summary>
        UserNotAllowed,

        /// <summary>
        /// Unknown error.
        /// </summary>
        Unknown
    }
}
