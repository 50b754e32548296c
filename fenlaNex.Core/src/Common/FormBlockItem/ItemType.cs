using System;

namespace fenlaNex.Core.Common.FormBlockItem
{
    /// <summary>
    /// RequestProfile is Request | Profile = 3. InterlaboratoryProfile is 5, which equals
    /// DashboardFavorite | Request, so it cannot be tested by bit alone; compare it with ==.
    /// </summary>
    [Flags]
    public enum ItemType
    {
        Undefined = 0,
        Request = 1,
        Profile = 2,
        RequestProfile = Request | Profile,

        /// <summary>
        /// Favorites or FavoriteDashboard in FE
        /// </summary>
        DashboardFavorite = 4,

        /// <summary>
        /// AdditionalProfiles or InterlaboratoryProfiles in FE
        /// </summary>
        InterlaboratoryProfile = 5
    }
}
