/*
 * Enumerates cancellation states 0 to 2, where NotCancelled (0) is also the default of an unset
 * field; each state has a Display label from Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    public enum KindOfCancellation
    {
        [Display(Name = nameof(Resources.NotCancelled), ResourceType = typeof(Resources))]
        NotCancelled = 0,

        [Display(Name = nameof(Resources.PartialCancellation), ResourceType = typeof(Resources))]
        PartialCancellation = 1,

        [Display(Name = nameof(Resources.CompleteCancellation), ResourceType = typeof(Resources))]
        CompleteCancellation = 2
    }
}
