/*
 * Spacing widths; Medium is 20 and Narrow is 10, declared out of numeric order.
 */
namespace fenlaNex.Core.Common
{
    public enum Spacing
    {
        Standard = 0,
        Medium = 20,
        Narrow = 10
    }
}
