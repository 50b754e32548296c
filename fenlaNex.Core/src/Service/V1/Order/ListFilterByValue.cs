/*
 * Holds a text Value, null by default, with a Behavior that starts as Contain.
 */
namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByValue
    {
        public string Value { get; set; } = null;
        public FilterByValueBehaviorMode Behavior { get; set; } = FilterByValueBehaviorMode.Contain;
    }
}
