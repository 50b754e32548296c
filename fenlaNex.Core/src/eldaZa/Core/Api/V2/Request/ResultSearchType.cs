using System;

namespace eldaZa.Core.Api.V2.Request
{
    /// <summary>
    /// An enumeration of all available result filters.
    /// </summary>
    [Flags]
    public enum ResultSearchType
    {
        /// <summary>
        /// Returns the full result collection. No filters are applied.
        /// </summary>
        None = 0,

        /// <summary>
        /// Marks the favorite results to be filtered for.
        /// </summary>
        Favorite = 1,

        /// <summary>
        /// Marks all results to be filtered for that were not marked as favorite.
        /// </summary>
        NonFavorite = 2,

        /// <summary>
        /// Marks the new results to be filtered for.
        /// </summary>
        New = 4,

        /// <summary>
        /// Marks all results to be filtered for that were not marked as new.
        /// </summary>
        NonNew = 8,

        /// <summary>
        /// Marks the pathological results to be filtered for.
        /// </summary>
        Pathological = 16,

        /// <summary>
        /// Marks all results to be filtered for that were not marked as pathological.
        /// </summary>
        NonPathological = 32,

        /// <summary>
        /// Marks the urgent results to be filtered for.
        /// </summary>
        Urgent = 64,

        /// <summary>
        /// Marks all results to be filtered for that were not marked as urgent.
        /// </summary>
        NonUrgent = 128,

        /// <summary>
        /// Marks the archived results to be filtered for.
        /// </summary>
        Archived = 256,

        /// <summary>
        /// Marks all results to be filtered for that were not marked as archived.
        /// </summary>
        NonArchived = 512,
    }
}
