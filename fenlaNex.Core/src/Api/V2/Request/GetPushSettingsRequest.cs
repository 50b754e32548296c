namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request the push settings
    /// </summary>
    public class GetPushSettingsRequest
    {
        /// <summary>
        /// Login token to authenticate user
        /// </summary>
        public string Token { get; set; }
    }
}
