/*
 * Sort direction for result searches; None is the zero default.
 */
namespace fenlaNex.Core.Api.V2.Request
{
    public enum ResultSearchOrderType
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
    }
}
