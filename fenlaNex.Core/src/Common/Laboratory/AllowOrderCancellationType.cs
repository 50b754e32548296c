/*
 * Levels of order cancellation allowed, labelled through Resources.
 */
using fenlaNex.Web;
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Common.Laboratory
{
    /// <summary>
    /// This defines what cancellation possibilities exist for which account and account type.
    /// </summary>
    public enum AllowOrderCancellationType
    {
        [Display(Name = nameof(Resources.NotAllowed), ResourceType = typeof(Resources))]
        NotAllowed = 0,

        /// <summary>
        /// RequestsAllowed shows as OnlyRequests, and OrderAllowed as OnlyOrders.
        /// </summary>
        [Display(Name = nameof(Resources.OnlyRequests), ResourceType = typeof(Resources))]
        RequestsAllowed = 1,

        [Display(Name = nameof(Resources.OnlyOrders), ResourceType = typeof(Resources))]
        OrderAllowed = 2,

        /// <summary>
        /// OrderAndRequestAllowed is 3, numerically the bitwise OR of 1 and 2, though the enum is
        /// not marked Flags.
        /// </summary>
        [Display(Name = nameof(Resources.OrdersAndRequests), ResourceType = typeof(Resources))]
        OrderAndRequestAllowed = 3,

    }
}
