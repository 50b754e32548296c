/*
 * When a freetext material applies to an order, labelled through Resources.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Laboratory
{
    public enum FreetextMaterialUsage
    {
        /// <summary>
        /// Never is zero, so an unset setting reads as Never.
        /// </summary>
        [Display(Name = nameof(Resources.Never), ResourceType = typeof(Resources))]
        Never = 0,

        [Display(Name = nameof(Resources.PureFreetextOrders), ResourceType = typeof(Resources))]
        ForPureFreetextOrders = 1,

        [Display(Name = nameof(Resources.AllOrdersWithFreetext), ResourceType = typeof(Resources))]
        AllOrdersWithFreetext = 2
    }
}
