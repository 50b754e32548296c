namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to result details
    /// </summary>
    public class GetResultDetailRequest
    {
        /// <summary>
        /// Session token and the id of the result whose details are requested.
        /// </summary>
        public string Token { get; set; }
        public int ResultId { get; set; }

        /// <summary>
        /// Flag whether the result should be marked as viewed
        /// </summary>
        public bool? MarkAsViewed { get; set; }

        /// <summary>
        /// The number of previous results
        /// </summary>
        public int? PreviousResultsCount { get; set; }
    }
}
