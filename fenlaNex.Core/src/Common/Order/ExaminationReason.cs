/*
 * Enumerates examination reasons numbered 1 to 11, each labelled via Display with a Resources key
 * made of the ExaminationReason_ prefix and the member name.
 */
using System.ComponentModel.DataAnnotations;
using fenlaNex.Web;

namespace fenlaNex.Core.Common.Order
{
    // ReSharper disable UnusedMember.Global
    public enum ExaminationReason
    {
        /// <summary>
        /// Numbering starts at 1 with no zero member, so an unassigned field of this type holds 0,
        /// which names no reason and has no Display label; code reading such a value must handle
        /// that case.
        /// </summary>
        [Display(Name = nameof(Resources.ExaminationReason_Precaution), ResourceType = typeof(Resources))]
        Precaution = 1,

        [Display(Name = nameof(Resources.ExaminationReason_FollowUp), ResourceType = typeof(Resources))]
        FollowUp = 2,

        [Display(Name = nameof(Resources.ExaminationReason_ConditionPre), ResourceType = typeof(Resources))]
        ConditionPre = 3,

        [Display(Name = nameof(Resources.ExaminationReason_ConditionPost), ResourceType = typeof(Resources))]
        ConditionPost = 4,

        [Display(Name = nameof(Resources.ExaminationReason_Eliminiation), ResourceType = typeof(Resources))]
        Eliminiation = 5,

        [Display(Name = nameof(Resources.ExaminationReason_Confirmation), ResourceType = typeof(Resources))]
        Confirmation = 6,

        [Display(Name = nameof(Resources.ExaminationReason_SpecificSearching), ResourceType = typeof(Resources))]
        SpecificSearching = 7,

        [Display(Name = nameof(Resources.ExaminationReason_UnspecificSearching), ResourceType = typeof(Resources))]
        UnspecificSearching = 8,

        [Display(Name = nameof(Resources.ExaminationReason_ResultChecking), ResourceType = typeof(Resources))]
        ResultChecking = 9,

        [Display(Name = nameof(Resources.ExaminationReason_FinalChecking), ResourceType = typeof(Resources))]
        FinalChecking = 10,

        /// <summary>
        /// The trailing comma after the last member is legal C# and lets new members be appended
        /// without editing this line.
        /// </summary>
        [Display(Name = nameof(Resources.ExaminationReason_VaccinationControl), ResourceType = typeof(Resources))]
        VaccinationControl = 11,
    }
    // ReSharper restore UnusedMember.Global
}
