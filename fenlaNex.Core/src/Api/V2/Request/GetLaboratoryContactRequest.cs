namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to a list of Laboratory-Contact.
    /// </summary>
    public class GetLaboratoryContactRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// The Id of the laboratory
        /// </summary>
        public int LaboratoryId { get; set; }
    }
}
