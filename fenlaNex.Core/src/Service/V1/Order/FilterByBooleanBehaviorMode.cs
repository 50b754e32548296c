namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// An enumeration that defines all possible behaviors that indicate how a by boolean filter should be applied.
    /// </summary>
    public enum FilterByBooleanBehaviorMode
    {
        /// <summary>
        /// This value indicates, that by boolean filtering should be ignored.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Filters for objects with enabled boolean.
        /// </summary>
        Set = 1,

        /// <summary>
        /// Filters for objects with disabled boolean.
        /// </summary>
        NotSet = 2,
    }
}
