namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// An enumeration that defines all possible behaviors that indicate how a by reference filter should be applied.
    /// </summary>
    public enum FilterByReferenceBehaviorMode
    {
        /// <summary>
        /// Filters for objects that match the entered reference.
        /// </summary>
        Match = 0, 
        /// <summary>
        /// Filters for objects that do not match the entered reference.
        /// </summary>
        NotMatch = 1, 
    }
}
