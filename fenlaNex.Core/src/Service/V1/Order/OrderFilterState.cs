namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// An enumeration with all available filter states for orders.
    /// </summary>
    public enum OrderFilterState
    {
        /// <summary>
        /// Open orders.
        /// </summary>
        Open = 0,

        /// <summary>
        /// Sent orders.
        /// </summary>
        Sent = 1,

        /// <summary>
        /// Done orders.
        /// </summary>
        Done = 2,
    }
}
