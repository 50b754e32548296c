namespace fenlaNex.Core.Common.Widget
{
    /// <summary>
    /// An enumeration of all available widgets.
    /// </summary>
    public enum WidgetType
    {
        /// <summary>
        /// None is declared first, so it is the default value (0).
        /// </summary>
        None,         
        ResultFilter,
    }
}
