namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to check that a session token is still valid.
    /// </summary>
    public class PingRequest
    {
        /// <summary>
        /// Session token to check.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [skip second factor].
        /// </summary>
        /// <value>
        /// <c>true</c> if [skip second factor]; otherwise, <c>false</c>.
        /// </value>
        public bool SkipSecondFactor { get; set; }
    }
}
