using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Request
{
    /// <summary>
    /// Searches one laboratory's tests by term, with an optional include or exclude filter on test
    /// ids.
    /// </summary>
    public class GetListForLaboratoryBySearchCriteriaRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
        public SearchBehavior Behavior { get; set; }
        /// <summary>
        /// Sorting behavior used when <see cref="SearchTerm"/> is null.
        /// </summary>
        /// <remarks>
        /// Memo: This sorting does not work for search terms starting
        /// with a specific term followed by dash or double colon.
        /// </remarks>
        public enum SearchBehavior
        {
            None,
            Contains,
            Exact,
            StartsWith,
            EndsWith,
        }
        /// <summary>
        /// Used together with RequestIdBehavior: Include keeps only these tests, Exclude drops
        /// them.
        /// </summary>
        public int[] RequestIds { get; set; }
        public RequestBehavior RequestIdBehavior { get; set; }

        public enum RequestBehavior
        {
            /// <summary>
            /// Include is 0, so an unset RequestIdBehavior means include.
            /// </summary>
            Include,
            Exclude
        }

        /// <summary>
        /// Careful: fenlaNex supports parsing of the SearchTerm
        /// so it renders to the right results,
        /// if the search term starts with a specific term followed by dash or double colon.
        /// </summary>
        /// <remarks>
        /// Memo: Parsing does not affect the search behavior.
        /// </remarks>
        public SearchSpecialPurposeFlag SpecialPurpose { get; set; }

        /// <summary>
        /// Special Purpose has allows to granulate the search and filter results.
        /// </summary>
        [Flags]
        public enum SearchSpecialPurposeFlag
        {
            /// <summary>
            /// Flags may be combined, for example 0x01 | 0x02 = 3 sets both options.
            /// </summary>
            None = 0x00,

            /// <summary>
            /// Although a search term can start with RE-
            /// to search for prefixes of the requests name,
            /// this flag allows to exclude requests which are not orderable
            /// even if they match the search term.
            /// </summary>
            OnlyRequestableRequests = 0x01,

            /// <summary>
            /// Adds tests that would otherwise be left out of search results.
            /// </summary>
            IncludeNonSearchableRequests = 0x02,
        }

        /// <remarks>
        /// Memo: Can be empty.
        /// </remarks>
        public string SearchTerm { get; set; }
    }
}
