/*
 * Time units for core data, numbered from 1 for Second up to 8 for Year, so a larger value means a
 * longer unit.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.CoreData
{
    public enum EbmCoreDataTimeUnit
    {
        /// <summary>
        /// No member is zero, so an unset value matches no unit.
        /// </summary>
        [Display(Name = nameof(Resources.Second), ResourceType = typeof(Resources))]
        Second = 1,

        /// <summary>
        /// Most resource keys are plural, such as Minutes and Hours, while member names are
        /// singular; Second and Quarter use singular keys.
        /// </summary>
        [Display(Name = nameof(Resources.Minutes), ResourceType = typeof(Resources))]
        Minute = 2,

        [Display(Name = nameof(Resources.Hours), ResourceType = typeof(Resources))]
        Hour = 3,

        [Display(Name = nameof(Resources.Days), ResourceType = typeof(Resources))]
        Day = 4,

        [Display(Name = nameof(Resources.Weeks), ResourceType = typeof(Resources))]
        Week = 5,

        [Display(Name = nameof(Resources.Months), ResourceType = typeof(Resources))]
        Month = 6,

        [Display(Name = nameof(Resources.Quarter), ResourceType = typeof(Resources))]
        Quarter = 7,

        [Display(Name = nameof(Resources.Years), ResourceType = typeof(Resources))]
        Year = 8
    }
}
