/*
 * Carries a session token, the username, and the old and new password as plain settable strings.
 */
namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to change password
    /// </summary>
    public class ChangePasswordRequest
    {
        public string Token { get; set; }
        public string Username { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
