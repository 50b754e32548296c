namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// class for requesting the get newest result
    /// </summary>
    public class GetNewestResultRequest
    {
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the days in past.
        /// </summary>
        /// <value>
        /// The days in past.
        /// </value>
        public int DaysInPast { get; set; }

        /// <summary>
        /// Gets or sets the query.
        /// </summary>
        /// <value>
        /// The query.
        /// </value>
        public string Query { get; set; }

        /// <summary>
        /// Gets or sets the index of the start.
        /// </summary>
        /// <value>
        /// The index of the start.
        /// </value>
        public int? StartIndex { get; set; }

        /// <summary>
        /// Gets or sets the result count.
        /// </summary>
        /// <value>
        /// The result count.
        /// </value>
        public int? ResultCount { get; set; }
    }
}
