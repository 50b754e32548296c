namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// Same pairing as in the laboratory order version: even values test and odd values negate,
    /// with Contain = 0 as the default. Both enums use the same numbers.
    /// </summary>
    public enum FilterByValueBehaviorMode
    {
        /// <summary>
        /// Filters for objects that contain the specified value.
        /// </summary>
        Contain = 0,

        /// <summary>
        /// Filters for objects that do not contain the specified value.
        /// </summary>
        NotContain = 1,

        /// <summary>
        /// Filters for objects that equal to the specified value.
        /// </summary>
        Equal = 2,

        /// <summary>
        /// Filters for objects that do not equal to the specified value.
        /// </summary>
        NotEqual = 3,

        /// <summary>
        /// Filters for objects that start with the specified value.
        /// </summary>
        StartWith = 4,

        /// <summary>
        /// Filters for objects that do not start with the specified value.
        /// </summary>
        NotStartWith = 5,

        /// <summary>
        /// Filters for objects that end with the specified value.
        /// </summary>
        EndWith = 6,

        /// <summary>
        /// Filters for objects that do not end with the specified value.
        /// </summary>
        NotEndWith = 7
    }
}
