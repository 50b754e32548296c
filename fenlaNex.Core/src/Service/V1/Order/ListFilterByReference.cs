/*
 * Filters by arrays of ids, multiple-order GUIDs or order GUIDs, all null until set. Behavior
 * starts as Match.
 */
namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByReference
    {
        public int[] Ids { get; set; } = null;
        public string[] MultipleOrderGuids { get; set; } = null;
        public string[] OrderGuids { get; set; } = null;
        public FilterByReferenceBehaviorMode Behavior { get; set; } = FilterByReferenceBehaviorMode.Match;
    }
}
