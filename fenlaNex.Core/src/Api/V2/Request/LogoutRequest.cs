namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to log out
    /// </summary>
    public class LogoutRequest
    {
        /// <summary>
        /// Session token of the session to end.
        /// </summary>
        public string Token { get; set; }
    }
}
