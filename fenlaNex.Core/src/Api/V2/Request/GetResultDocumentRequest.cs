namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to get a result document
    /// </summary>
    public class GetResultDocumentRequest
    {
        /// <summary>
        /// Session token and the id of the document to fetch.
        /// </summary>
        public string Token { get; set; }
        public int DocumentId { get; set; }
    }
}
