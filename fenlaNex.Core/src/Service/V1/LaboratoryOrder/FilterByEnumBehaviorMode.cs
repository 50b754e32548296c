namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// An enumeration that defines all possible behaviors that indicate how a by enum filter should be applied.
    /// </summary>
    public enum FilterByEnumBehaviorMode
    {
        /// <summary>
        /// This value indicates, that by enum filtering should be ignored.
        /// </summary>
        Ignore = 0, 

        /// <summary>
        /// Filters for objects that match the selected enum value.
        /// </summary>
        Match = 1,

        /// <summary>
        /// Filters for objects that do not match the selected enum value.
        /// </summary>
        NotMatch = 2,
    }
}
