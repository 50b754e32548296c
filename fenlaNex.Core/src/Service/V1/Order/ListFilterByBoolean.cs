/*
 * Wraps one boolean filter, whose Behavior starts as FilterByBooleanBehaviorMode.Ignore.
 */
namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByBoolean
    {
        public FilterByBooleanBehaviorMode Behavior { get; set; } = FilterByBooleanBehaviorMode.Ignore;
    }
}
