using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request
{
    /// <summary>
    /// Request to search for results.
    /// </summary>
    public class SearchResultsRequest
    {
        /// <summary>
        /// <c>Token</c> recieved when logging in / registering
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// The search query
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// The begin of the timespan in which to search. Default is no restriction.
        /// In combination with search mode: by insert(uses intake-date for filtering) or by order (uses order-date for filtering)
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// The end of the timespan in which to search. Default is no restriction.
        /// In combination with search mode: by insert(uses intake-date for filtering) or by order (uses order-date for filtering)
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The search mode. Default to <c>ResultSearchType.Default</c>
        /// </summary>
        public ResultSearchType SearchType { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public ResultSearchOrderType Order { get; set; }

        /// <summary>
        /// The start index of a paged response.
        /// </summary>
        public int? StartIndex { get; set; }

        /// <summary>
        /// The amount items to use for paging.
        /// </summary>
        public int? ResultCount { get; set; }

        /// <summary>
        /// The filter to apply.
        /// </summary>
        public IEnumerable<ResultFilter> Filter { get; set; }
    }
}
