namespace eldaZa.Core.Api.V2.Request
{
    /// <summary>
    /// An enumeration of all available order modes for the result filter request.
    /// </summary>
    public enum ResultSearchOrderType
    {
        /// <summary>
        /// No sorting is used.
        /// </summary>
        None,

        /// <summary>
        /// Ascending sorting is used.
        /// </summary>
        Ascending,
        
        /// <summary>
        /// Descending sorting is used
        /// </summary>
        Descending
    }
}
