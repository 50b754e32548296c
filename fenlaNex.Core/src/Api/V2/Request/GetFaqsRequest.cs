namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to a list of FAQs.
    /// </summary>
    public class GetFaqsRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }
    }
}
