/*
 * A new paging object asks for page 1 with 25 results, an empty SortColumn and descending order.
 */
namespace fenlaNex.Core.Service.V1.Order
{
    public class ListFilterByPaging
    {
        public int Page { get; set; } = 1;
        public int ResultsPerPage { get; set; } = 25;
        public string SortColumn { get; set; } = "";
        public bool SortAscending { get; set; } = false;
    }
}
