namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// An enumeration with all available filter states for laboratory orders.
    /// </summary>
    public enum LaboratoryOrderFilterState
    {
        /// <summary>
        /// Open laboratory orders.
        /// </summary>
        Open = 0,

        /// <summary>
        /// Sent laboratory orders.
        /// </summary>
        Sent = 1,

        /// <summary>
        /// Received laboratory orders.
        /// </summary>
        Received = 2,

        /// <summary>
        /// Errored laboratory orders.
        /// </summary>
        Errored = 3,
    }
}
