using System.Collections.Generic;

namespace fenlaNex.Core.Service.V1.Order
{
    /// <summary>
    /// List filter definition
    /// </summary>
    public class ListFilter
    {
        public string InternalNote { get; set; }
        /// <summary>
        /// Each reference filter starts as an empty instance, so callers can set its fields without
        /// a null check.
        /// </summary>
        public ListFilterByReference Orders { get; set; } = new ListFilterByReference();
        public ListFilterByReference Doctors { get; set; } = new ListFilterByReference();
        public ListFilterByReference Senders { get; set; } = new ListFilterByReference();
        public ListFilterByReference Clients { get; set; } = new ListFilterByReference();
        public ListFilterByReference Patients { get; set; } = new ListFilterByReference();
        /// <summary>
        /// List is filtered by this parameter for patient name, birthday and firstname (all results of query (AND join) must be found in one of the patient options (OR join))
        /// </summary>
        public string PatientQuery { get; set; } = null;
        /// <summary>
        /// Address filters default to an empty string rather than null, while PatientQuery defaults
        /// to null.
        /// </summary>
        public string PatientStreet { get; set; } = "";
        public string PatientNumber { get; set; } = "";
        public string PatientZip { get; set; } = "";
        public string PatientCity { get; set; } = "";
        /// <summary>
        /// List is filtered by this parameter for order created date (use DateZero format in order to avoid any timezone calculations)
        /// </summary>
        public ListFilterByDateRange Created { get; set; } = new ListFilterByDateRange();
        /// <summary>
        /// List is filtered by this parameter for order result date (use DateZero format in order to avoid any timezone calculations)
        /// </summary>
        public ListFilterByDateRange FinishedOn { get; set; } = new ListFilterByDateRange();
        public ListFilterByBoolean Emergency { get; set; } = new ListFilterByBoolean();
        /// <summary>
        /// Returns orders, which have at least one uncompleted digital order pattern.
        /// </summary>
        public ListFilterByBoolean OnlyUnsignedDigitalPatterns { get; set; } = new ListFilterByBoolean();
        public ListFilterByBoolean Hurried { get; set; } = new ListFilterByBoolean();
        /// <summary>
        /// List is filtered by this parameter for taking date of samples (use DateZero format in order to avoid any timezone calculations)
        /// </summary>
        public ListFilterByDateRange TakingDate { get; set; } = new ListFilterByDateRange();
        /// <summary>
        /// Defaults to All, so no order is excluded by status unless the caller narrows the mask.
        /// </summary>
        public FilterOrderStatusMask OrderStatus { get; set; } = FilterOrderStatusMask.All;
        public ListFilterByEnum<OrderFilterState> State { get; set; } = new ListFilterByEnum<OrderFilterState>();
        /// <summary>
        /// Unknown is the default; the shown code does not say whether Unknown means no filtering
        /// by origin.
        /// </summary>
        public fenlaNex.Core.Common.Order.CreationOrigin CreationOrigin { get; set; } = fenlaNex.Core.Common.Order.CreationOrigin.Unknown;
        public string DepartmentQuery { get; set; } = "";
        /// <summary>
        /// Null by default, unlike the other filters, so a caller that wants paging must create
        /// this object itself.
        /// </summary>
        public ListFilterByPaging Paging { get; set; } = null;
        /// <summary>
        /// Null by default, while VisitNumber starts as an empty instance; code reading the filter
        /// must handle both.
        /// </summary>
        public ListFilterByValue ProcessIdentifier { get; set; } = null;
        public ListFilterByValue VisitNumber { get; set; } = new ListFilterByValue();
    }
}
