namespace fenlaNex.Core.Api.Base
{
    /// <summary>
    /// The error code of an api message.
    /// </summary>
    public enum ApiErrorCode
    {
        /// <summary>
        /// Everything worked as expected
        /// </summary>
        Success,

        /// <summary>
        /// The user name and/or password are wrong
        /// </summary>
        InvalidUsernameOrPassword,

        /// <summary>
        /// The user is locked, because he tried to log in 3 times (if configured) with a wrong username and/or password.
        /// </summary>
        UserLocked,

        /// <summary>
        /// The users password has expired
        /// </summary>
        UserPasswordExpired,

        /// <summary>
        /// The device is locked, because the user account tried to log in with a wrong username and/or password
        /// </summary>
        DeviceLocked,

        /// <summary>
        /// The user is not allowed to log in
        /// </summary>
        UserNotAllowed,

        /// <summary>
        /// There was a unknown error, maybe look at the error message.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user request second factor authenfication
        /// </summary>
        RequiresSecondFactor,
    }
}
