using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Request to get all result counter
    /// </summary>
    public class GetResultCounterRequest
    {
        /// <summary>
        /// Session token of the caller.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Selects which counters to return.
        /// </summary>
        public ResultCounterMask ResultCounterMask { get; set; }

        /// <summary>
        /// Index mode used for counting.
        /// </summary>
        public ResultIndexMode Mode { get; set; }

        /// <summary>
        /// Optional bounds of the time span. Null means no bound.
        /// </summary>
        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Restricts counting to a single patient.
        /// </summary>
        public int? PatientId { get; set; }

        /// <summary>
        /// Restricts counting to several patients.
        /// </summary>
        public int[] PatientIds { get; set; }

        /// <summary>
        /// The search query
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// The area to filter by
        /// </summary>
        public ResultListArea Area { get; set; }
        /// <summary>
        /// The filter to apply.
        /// </summary>
        public IEnumerable<ResultFilter> Filter { get; set; }
    }
}
