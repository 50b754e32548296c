using System.Linq;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.LaboratoryOrder;

namespace fenlaNex.Core.Service.V1.LaboratoryOrder
{
    /// <summary>
    /// This type creates a filter that can be applied to <see cref="GetListRequest"/> and
    /// therefor restricts the amount of returned values from that service.
    /// The filtering can be done with different values, enumerations and even whole lists
    /// of referenced keys. 
    /// In order to tell <code>fenlaNex</code> what values should applied in
    /// filtering this type collects several subtypes implementing <see cref="IListFilter"/>.
    /// These subtypes provide a mighty management system for these filter and therefor allow
    /// easiest filter management.
    /// </summary>
    public class ListFilter
    {
        /// <summary>
        /// Filter to apply with orders.
        /// Contains the IDs of a set of <see cref="fenlaNex.Core.Common.LaboratoryOrder.LaboratoryOrder"/>
        /// instances that should affect the filtering process and the variation of filtering for those values.
        /// </summary>
        public ListFilterByReference Orders { get; set; } = new ListFilterByReference();

        /// <summary>
        /// Filter to apply with the order numbers.
        /// Contains the actual order number applied and the variation of how to
        /// interpret this value in the filering process.
        /// </summary>
        public ListFilterByValue OrderNo { get; set; } = new ListFilterByValue();

        /// <summary>
        /// Starts with the Ignore behaviour, so state plays no part unless a client sets it.
        /// </summary>
        public ListFilterByEnum<LaboratoryOrderFilterState> State { get; set; } = new ListFilterByEnum<LaboratoryOrderFilterState>();
    }

    /// <summary>
    /// Provides means to filter a list by actual values.
    /// </summary>
    public class ListFilterByValue
    {
        /// <summary>
        /// The string value that shuold be used in filtering.
        /// </summary>
        public string Value { get; set; } = null;

        /// <summary>
        /// Specifies the behaviour of the filtering, that is which values are included.
        /// Exactly described by <see cref="FilterByValueBehaviorMode"/>.
        /// </summary>
        public FilterByValueBehaviorMode Behavior { get; set; } = FilterByValueBehaviorMode.Contain;
    }

    /// <summary>
    /// Provides means to filter a list by referenced keys.
    /// </summary>
    public class ListFilterByReference
    {
        /// <summary>
        /// IDs of the referenced entities that should be affected in
        /// the filtering process.
        /// </summary>
        public int[] Ids { get; set; } = null;

        /// <summary>
        /// Specifies the behaviour of the filtering, that is which referenced keys are included.
        /// Exactly described by <see cref="FilterByReferenceBehaviorMode"/>.
        /// </summary>
        public FilterByReferenceBehaviorMode Behavior { get; set; } = FilterByReferenceBehaviorMode.Match;
    }

    /// <summary>
    /// Provides means to filter a list by enums.
    /// </summary>
    public class ListFilterByEnum<T> where T : struct
    {
        /// <summary>
        /// The actual value used in the filter. 
        /// Note that a matching against a value has to occur especially
        /// as sets of enumeration could be affected by this filter,
        /// not just one specified enumeration value.
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// Specifies the behaviour of the filtering, that is which values are included.
        /// Exactly described by <see cref="FilterByEnumBehaviorMode"/>.
        /// </summary>
        public FilterByEnumBehaviorMode Behavior { get; set; } = FilterByEnumBehaviorMode.Ignore;
    }
}
