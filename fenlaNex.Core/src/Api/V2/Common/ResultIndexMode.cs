/*
 * Selects a result list view; All is zero and GetResultCounter's default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum ResultIndexMode
    {
        All = 0,
        Favorites = 1,
        New = 2,
        Pathological = 3,
        Urgent = 4,
        Archived = 5,
        HighPathological = 6
    }
}
