/*
 * Outcome of a password change, where zero means Successful and each nonzero value names a
 * rejection reason.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public enum ChangePasswordResponseStatus
    {
        Successful = 0,
        OldPasswordInvalid = 1,
        NewPasswordInvalid = 2,
        AccountInvalid = 3,
        PasswordReused = 4,
        PasswordNotMeetingPolicy = 5,
    }
}
