/*
 * Bit flags for result searches, each criterion paired with its negation, e.g. New | NonUrgent = 4
 * | 128 = 132.
 */
using System;

namespace fenlaNex.Core.Api.V2.Request
{
    [Flags]
    public enum ResultSearchType
    {
        None = 0,
        Favorite = 1,
        NonFavorite = 2,
        New = 4,
        NonNew = 8,
        Pathological = 16,
        NonPathological = 32,
        Urgent = 64,
        NonUrgent = 128,
        Archived = 256,
        NonArchived = 512,
        HighPathological = 1024,
    }
}
