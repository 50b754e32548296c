namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to get a list of Laboratory-Contact.
    /// </summary>
    public class GetLaboratoriesRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }
    }
}
