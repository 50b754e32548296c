/*
 * Enumerates price determination types None (0, the default), RequestPrice (1) and EbmPrice (2),
 * each shown via a Resources key prefixed PriceDeterminationType.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Request
{
    public enum PriceDeterminationType
    {
        [Display(Name = nameof(Resources.PriceDeterminationTypeNone), ResourceType = typeof(Resources))]
        None = 0,

        [Display(Name = nameof(Resources.PriceDeterminationTypeRequestPrice), ResourceType = typeof(Resources))]
        RequestPrice = 1,

        [Display(Name = nameof(Resources.PriceDeterminationTypeEbmPrice), ResourceType = typeof(Resources))]
        EbmPrice = 2
    }
}
