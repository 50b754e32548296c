namespace fenlaNex.Core.Service.V1.ContainerManagement
{
    public class ListFilterByReference
    {
        /// <summary>
        /// Ids starts as null, and Behavior defaults to Match.
        /// </summary>
        public int[] Ids { get; set; } = null;

        public FilterByReferenceBehaviorMode Behavior { get; set; } = FilterByReferenceBehaviorMode.Match;
    }
}
