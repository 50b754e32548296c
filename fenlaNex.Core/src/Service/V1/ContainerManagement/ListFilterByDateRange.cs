using System;

namespace fenlaNex.Core.Service.V1.ContainerManagement
{
    public class ListFilterByDateRange
    {
        /// <summary>
        /// Both bounds are nullable, so either side may be left open.
        /// </summary>
        public DateTime? Minimum { get; set; }

        public DateTime? Maximum { get; set; }
    }
}
