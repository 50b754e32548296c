namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to reset password
    /// </summary>
    public class ResetPasswordRequest
    {
        /// <summary>
        /// The account to reset, identified by its username and email address.
        /// </summary>
        public string Username { get; set; }
        public string EmailAddress { get; set; }
    }
}
