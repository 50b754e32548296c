namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to move a result to archive
    /// </summary>
    public class MoveResultToArchiveRequest
    {
        /// <summary>
        /// Session token and the id of the result to archive.
        /// </summary>
        public string Token { get; set; }
        public int ResultId { get; set; }
    }
}
