/*
 * Enumerates device trust expiration options spaced by 10 (0, 10, 20), with Never (0) as the
 * default; values in between, such as 5, match no member.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.User
{
    public enum DeviceTrustExpiration
    {
        [Display(Name = nameof(Resources.Never), ResourceType = typeof(Resources))]
        Never = 0,

        [Display(Name = nameof(Resources.Weekly), ResourceType = typeof(Resources))]
        Weekly = 10,

        [Display(Name = nameof(Resources.Daily), ResourceType = typeof(Resources))]
        Daily = 20
    }
}
