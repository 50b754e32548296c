using System;

namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// A bitmask for various order filters.
    /// </summary>
    [Flags]
    public enum FilterOrderStatusMask  
    {
        /// <summary>
        /// Filter all states.
        /// </summary>
        All = 0,
        /// <summary>
        /// Open orders.
        /// </summary>
        Open = 1,
        /// <summary>
        /// Scheduled orders.
        /// </summary>
        Scheduled = 2,
        /// <summary>
        /// Approved orders.
        /// </summary>
        Approved = 4,
        /// <summary>
        /// Sent orders.
        /// </summary>
        Sent = 8,
        /// <summary>
        /// Done orders.
        /// </summary>
        Done = 16,
        /// <summary>
        /// Trashed orders.
        /// </summary>
        Trash = 32,
        /// <summary>
        /// Archived orders.
        /// </summary>
        Archived = 64
    }
}
