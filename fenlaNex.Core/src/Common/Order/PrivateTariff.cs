/*
 * Enumerates private tariffs, with Unknown as 0 and therefore the default, each labelled via
 * Display from Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable InconsistentNaming
    // ReSharper disable UnusedMember.Global
    public enum PrivateTariff
    {
        [Display(Name = nameof(Resources.Unknown), ResourceType = typeof(Resources))]
        Unknown = 0,

        [Display(Name = nameof(Resources.Private), ResourceType = typeof(Resources))]
        Private = 1,

        [Display(Name = nameof(Resources.Post), ResourceType = typeof(Resources))]
        Post = 2,

        /// <summary>
        /// KVB keeps its capitals in both the member and the resource key, and the key must match
        /// this spelling for nameof to compile.
        /// </summary>
        [Display(Name = nameof(Resources.KVB), ResourceType = typeof(Resources))]
        KVB = 3
    }
    // ReSharper restore UnusedMember.Global
    // ReSharper restore InconsistentNaming
}
