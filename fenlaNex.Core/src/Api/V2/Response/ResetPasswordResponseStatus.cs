/*
 * Outcome of a password reset; Successful is zero and each other value names a failure cause.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public enum ResetPasswordResponseStatus
    {
        Successful = 0,
        UserEmailConfigurationNotFound = 1,
        AccountInvalid = 2,
        EmailAddressInvalid = 3,
        EmailCouldNotBeSent = 4
    }
}
