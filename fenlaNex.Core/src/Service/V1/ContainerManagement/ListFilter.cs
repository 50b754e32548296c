/*
 * Groups filters on barcodes, senders and taking date. Each property starts as a fresh empty
 * filter, so it is not null unless set to null.
 */
using System.ComponentModel.DataAnnotations;

namespace fenlaNex.Core.Service.V1.ContainerManagement
{
    public class ListFilter
    {
        public ListFilterByReference Barcodes { get; set; } = new ListFilterByReference();

        public ListFilterByReference Senders { get; set; } = new ListFilterByReference();

        public ListFilterByDateRange TakingDate { get; set; } = new ListFilterByDateRange();
    }
}
