/*
 * Enumerates order entry mask versions 1 to 3 with no zero member; all three use the same VersionX
 * resource key, so Display yields one shared label for every version.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    public enum OrderEntryMaskVersion
    {
        [Display(Name = nameof(Resources.VersionX), ResourceType = typeof(Resources))]
        Version1 = 1,

        [Display(Name = nameof(Resources.VersionX), ResourceType = typeof(Resources))]
        Version2 = 2,

        [Display(Name = nameof(Resources.VersionX), ResourceType = typeof(Resources))]
        Version3 = 3
    }
}
