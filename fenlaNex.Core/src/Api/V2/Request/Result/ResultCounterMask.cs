using System;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// The bitmask has different results, depending on the setting flags:
    /// </summary>
    /// <remarks>
    /// <example>
    ///     If Unread results count needed, the preceding session results should be reduced
    /// </example>
    /// </remarks>
    [Flags]
    public enum ResultCounterMask
    {
        None = 0,

        /// <remarks>
        /// This will include the marked or unmarked results
        /// </remarks>
        CountOfAllResults = 1,

        /// <remarks>
        /// This will result in marked or unmarked result count
        /// </remarks>
        CountOfUnreadResults = 2,

        /// <remarks>
        /// This will result in Pathological Count
        /// </remarks>
        CountOfPathologicalResults = 4,

        /// <remarks>
        /// This will result in Urgent Count 
        /// </remarks>
        CountOfUrgentResults = 8,

        /// <remarks>
        /// This will result in Favorite Count
        /// </remarks>
        CountOfFavoriteResults = 16,

        /// <remarks>
        /// This will result in Archive Count and there should be no other than this bit enabled.
        /// </remarks>
        CountOfArchiveResult = 32
    }
}
