/*
 * Pairs a value of struct type T with a Behavior that starts as Ignore.
 */
namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByEnum<T> where T: struct
    {
        public T Value { get; set; }
        public FilterByEnumBehaviorMode Behavior { get; set; } = FilterByEnumBehaviorMode.Ignore;
    }
}
